/*
 * Hosts a designed form inside a borderless window. CPreviewParentForm hands itself, a parent handle
 * and a shared selection list to a CRectTrack. AddTemplate then routes the host's mouse events to
 * that tracker.
 */
using System; 
using System.Drawing; 
using System.Runtime.InteropServices; 
using System.Windows.Forms; 
using Track;

namespace ResNET
{
	public class CPreviewParentForm : Form
	{ 
		#region Code to retrieve the Mouse Position.

		[ DllImport("User32", CharSet=CharSet.Auto) ] 
				public static extern int GetCursorPos(ref Point lParam); 

		#endregion Code to retrieve the Mouse Position.
 
		private System.ComponentModel.Container components = null; 
		private CRectTrack m_rectTrack = null;
		/// <summary>
		/// Passed by ref to the tracker, so the tracker and this form share one selection list.
		/// </summary>
		private System.Collections.SortedList m_SelectedControls = new System.Collections.SortedList();

		public CPreviewParentForm(int iParentHandle)
		{
			InitializeComponent();
			// Built after InitializeComponent so the tracker receives a fully configured form.
			m_rectTrack = new CRectTrack(this, iParentHandle, ref m_SelectedControls, false, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(768, 384);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
		}

		/// <summary>
		/// Adds the template as a child and shows it before wiring the host's MouseUp, MouseDown
		/// and MouseMove to the tracker.
		/// </summary>
		public void AddTemplate(CPreviewForm pFormTemplate)
		{
			this.Controls.Add(pFormTemplate);
			pFormTemplate.Show();
			this.MouseUp += new MouseEventHandler(m_rectTrack.ParentMouseUp);
			this.MouseDown += new MouseEventHandler(m_rectTrack.ParentMouseDown);
			this.MouseMove += new MouseEventHandler(m_rectTrack.ParentMouseMove);
		}
	}
}
