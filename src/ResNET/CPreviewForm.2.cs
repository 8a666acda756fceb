/*
 * Hosts a designed form inside a borderless window and builds a standalone test window from a list
 * of control descriptions. CPreviewParentForm hands itself, a parent handle and a shared selection
 * list to a CRectTrack. AddTemplate then routes the host's mouse events to that tracker.
 * CPreviewTestForm.SetEngine asks the engine to create each described control under its
 * already-built parent. It orders the top-level controls by tab order and leaves the window hidden
 * for the caller to show.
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

	public class CPreviewTestForm : Form 
	{
		#region Constants.

		private const string SET_ENGINE_MESSAGE = "CPreviewForm.SetEngine - "; 

		private const int CONTROL_TYPE_PICTUREBOX = 20;
		private const int CONTROL_TYPE_TABPAGE = 10;

		#endregion Constants.

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.Container components = null; 

		#region Methods.

		public CPreviewTestForm()
		{
			InitializeComponent(); 
		}

		/// <summary>
		/// Items are created in array order, so an item's parent must come earlier to be found in
		/// Parents; an unknown parent falls back to this form.
		/// </summary>
		public void SetEngine(CResNET engine, SItems[] control)
		{
			// CONTROLS ARE CREATED HERE. //
			System.Collections.SortedList SortedTest = new System.Collections.SortedList();
			System.Collections.SortedList Parents = new System.Collections.SortedList();
			
			System.Windows.Forms.Control pControl;
			System.Collections.ArrayList createdControls = new System.Collections.ArrayList();

			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

			try
			{
				int i;

				for(i=0; i < control.GetLength(0); i++ )
				{
					SItems m_sItems = control[i];

					pControl = this;

					// A null or empty parent name places the control directly on this form.
					if( m_sItems.szParent != null && m_sItems.szParent != "")
					{
						int index = Parents.IndexOfKey(m_sItems.szParent);
                             
						if(index >= 0)
						{
							pControl = (System.Windows.Forms.Control)Parents[Parents.GetKey(index)]; 

							if( pControl == null)
							{
								pControl = this;
							}
						}
					}

					System.Windows.Forms.Control tempControl = null;

					// Picture boxes get the placeholder image from the CPreviewForm resources,
					// framed and centred.
					if( m_sItems.m_SControl.iConrolType == CONTROL_TYPE_PICTUREBOX)
					{
						tempControl = engine.CreateObject(m_sItems, pControl, false);

						if(tempControl != null)
						{							
							System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPreviewForm));

							((PictureBox)tempControl).Image = (System.Drawing.Bitmap)resources.GetObject("pictureBox1.Image");
							((PictureBox)tempControl).BorderStyle = BorderStyle.FixedSingle;
							((PictureBox)tempControl).SizeMode = PictureBoxSizeMode.CenterImage;
						}

					}
					else
					{
						tempControl = engine.CreateObject(m_sItems, pControl, false);
					}

					// A tab page flagged with iActive 1 becomes its TabControl's selected tab.
					if( tempControl != null && m_sItems.m_SControl.iConrolType == CONTROL_TYPE_TABPAGE && m_sItems.iActive == 1)
					{
						((TabControl)tempControl.Parent).SelectedTab = (TabPage)tempControl; 
					}
					// Keyed by ID name so later items can name this control as their parent.
					Parents.Add(m_sItems.szIDName, tempControl);
					createdControls.Add(tempControl);

					// Only controls placed directly on this form take part in tab ordering.
					if( tempControl != null )
					{
						if(tempControl.Parent == this)
						{
							// A negative tab order takes the count of controls already sorted;
							// with two sorted, it becomes 2.
							if(m_sItems.iTabOrder < 0)
							{
								m_sItems.iTabOrder = SortedTest.Count; 
							}				

							// SortedList rejects a duplicate key, so a clashing tab order is
							// replaced by the one after the highest; with keys 1 and 2 present, a
							// second 1 becomes 3.
							try
							{
								SortedTest.Add(m_sItems.iTabOrder, tempControl);
							}
							catch(System.Exception)
							{
								m_sItems.iTabOrder = (int) SortedTest.GetKey(SortedTest.Count - 1) + 1;
								SortedTest.Add(m_sItems.iTabOrder, tempControl);
							}

						}
					}
				}

				int j;
				// Top-level controls are added in ascending tab-order key.
				for(j=0; j < SortedTest.Count; j++)
				{					
					this.Controls.Add((System.Windows.Forms.Control)SortedTest[SortedTest.GetKey(j)]);
					this.UpdateZOrder(); 
				}

				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			}
			catch(System.Exception e)
			{					
				// Any failure is reported with its source as the caption, and the form is still
				// hidden afterwards.
				MessageBox.Show(e.Message, e.Source);
			}

			this.Hide();


		} 

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Methods.

		#region Code generated by the Form designer.

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPreviewTestForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (System.Drawing.Bitmap)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// CPreviewTestForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pictureBox1});
			this.KeyPreview = true;
			this.Name = "CPreviewTestForm";
			this.Text = "CPreviewTestForm";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CPreviewTestForm_KeyDown);
			this.FontChanged += new System.EventHandler(this.CPreviewTestForm_FontChanged);
			this.ResumeLayout(false);

		} 
		
		#endregion Code generated by the Form designer.
		
		#region Event Handling.

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so Escape closes the window whichever child
		/// has focus.
		/// </summary>
		private void CPreviewTestForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				this.Close(); 
			}
		}

		private void CPreviewTestForm_FontChanged(object sender, System.EventArgs e)
		{
		
		}


		#endregion Event Handling.
	}
}
