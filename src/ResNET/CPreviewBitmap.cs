/*
 * Shows one image in a borderless popup form. ResizeDialog makes the window the same size as the
 * image. A right mouse-up on either the picture or the form sends WM_CONTEXTMENU to the window
 * handle passed to the constructor, with the click coordinates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ResNET
{
	// base Form
	public class CPreviewBitmap : System.Windows.Forms.Form
	{
		//(first) when right button click, send parent message
		private const	int WM_CONTEXTMENU = 0x7B;
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		private System.Windows.Forms.PictureBox pictureBoxBitmap;
		private Image imageBitmap							= null;
		private int m_nParentHandle							= 0;
	
		private System.ComponentModel.Container components = null;

		// Constructor
		public CPreviewBitmap( int nParentHandle, Image im )
		{
			m_nParentHandle	= nParentHandle;
			imageBitmap	= im;
			InitializeComponent();
			pictureBoxBitmap.Image			= imageBitmap;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components!=null ) components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent() 
		{
			this.pictureBoxBitmap						= new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// Create BitMap
			this.pictureBoxBitmap.Dock					= System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxBitmap.Location				= new System.Drawing.Point(0, 0);
			this.pictureBoxBitmap.Name					= "pictureBoxBitmap";
			this.pictureBoxBitmap.Size					= new System.Drawing.Size(292, 266);
			this.pictureBoxBitmap.SizeMode				= System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxBitmap.TabIndex				= 0;
			this.pictureBoxBitmap.TabStop				= false;
			// event register
			this.pictureBoxBitmap.MouseUp				+= new System.Windows.Forms.MouseEventHandler(CPreviewBitmap_MouseUp);
			// Form
			this.AutoScaleBaseSize						= new System.Drawing.Size(5, 13);
			this.BackColor								= System.Drawing.SystemColors.Window;
			this.ClientSize								= new System.Drawing.Size(64, 48);
			this.Controls.Add(this.pictureBoxBitmap);
			this.FormBorderStyle						= System.Windows.Forms.FormBorderStyle.None;
			this.Name									= "CPreviewBitmap";
			this.StartPosition							= System.Windows.Forms.FormStartPosition.Manual;
			this.Text									= "CPreviewBitmap";
			this.MouseUp								+= new System.Windows.Forms.MouseEventHandler(CPreviewBitmap_MouseUp);
			this.ResumeLayout(false);
		}

		// resize of dialog
		public void ResizeDialog()
		{
			// The image must not be null. With no border, the window size equals the client size,
			// so the picture fits exactly.
			Size size								= new Size( imageBitmap.Width, imageBitmap.Height );
			this.Size								= size;
			this.Refresh();
		}

		// mouse event
		private void CPreviewBitmap_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( (int)(e.Button) == (int)MouseButtons.Right )
			{
				// right button event
				if( m_nParentHandle > 0 )
				{
					// X is passed as wParam and Y as lParam, measured relative to whichever
					// control raised the event.
					SendMessage( new IntPtr( m_nParentHandle ), WM_CONTEXTMENU, e.X, e.Y );
				}
			}
		}
	}
}
