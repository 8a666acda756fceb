/*
 * Shows a dialog's controls as live Windows Forms controls, lets the user lay them out, and
 * reports changes to a host window. SetEngine must run first: it builds the controls from an
 * SItems array, fills the lookup lists and wires mouse, paint and change events to the shared
 * CRectTrack tracker, but only when m_iParentHandle is non-zero. The host then drives the form
 * through UpdateControl, SetControlAlignment, KeyControlMove and SetPreview. It reads results back
 * through GetUpdateControlInfo, which also drains the font-change queue that control_fontChanged
 * fills before it messages the host. SetMinDialogSize and OnResize keep the form large enough to
 * hold every top-level control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using Track;

namespace ResNET
{
	public class CPreviewForm : System.Windows.Forms.Form
	{
		private PictureBox pictureBox1;
		/// <summary>
		/// Sent to the window in m_iParentHandle, always with lParam 0.
		/// </summary>
		private const int WM_NETCONTROLSELECTED = 0x0400 + 1; //WM_USER+1;
		public ResourceManager resources; 

		/// <summary>
		/// Host window handle; 0 means standalone, and then SetEngine wires no tracking or paint
		/// events and the caption commands in WndProc pass through.
		/// </summary>
		public int m_iParentHandle; 

		/// <summary>
		/// Shared tracker that owns selection, grid and move state; most public methods do nothing
		/// while it is null.
		/// </summary>
		private CRectTrack m_rectTrack;
		/// <summary>
		/// Created control keyed by the item's szIDName, rebuilt by every SetEngine call.
		/// </summary>
		private SortedList m_sortControl;
		/// <summary>
		/// Database ID of each item keyed by szIDName; read by GetControlID.
		/// </summary>
		private SortedList m_sortControlID;
		private SortedList m_sortParentControls;
		private SortedList m_SelectedControls;
		/// <summary>
		/// Toolbar button ID mapped to the control that was its parent when created; UpdateControl
		/// searches that control's Buttons by Tag.
		/// </summary>
		private SortedList m_sortToolBarButtons;
		/// <summary>
		/// Controls whose parent is not the form itself; they are the only ones scanned for
		/// accelerators and disposed by the finalizer.
		/// </summary>
		private SortedList m_sllControls;
		/// <summary>
		/// Controls whose font changed and have not yet been reported through GetUpdateControlInfo.
		/// </summary>
		private SortedList m_newFontControl;  
		private ArrayList m_alAccelerators; 
		private SortedList m_slAcceleratorControlNames; 
		private ArrayList m_alDuplicateAccelerators; 
		/// <summary>
		/// Every created control keyed by Control.Name rather than szIDName; the font measuring
		/// methods look controls up here.
		/// </summary>
		private SortedList m_slAllCntrols;  
		/// <summary>
		/// Smallest outer size OnResize allows, recomputed by SetMinDialogSize.
		/// </summary>
		private Size m_sMinDialogSize;
		public bool m_bSendMessageEndStatusFont; 
		private const string SET_ENGINE_MESSAGE = "CPreviewForm.SetEngine - ";
		private bool m_bShowDuplicateAccelerators;
		/// <summary>
		/// Set by Update when control text is written, so the next ShowDuplicateAccelerators call
		/// rescans even if its flag has not changed.
		/// </summary>
		private bool m_bTextUpdate;
		private bool m_bCanChangeDialogBox;

		[DllImport("user32.dll",	CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd,
			uint msg, uint wParam, uint lParam);

		[DllImport("User32",	CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd,
			uint msg, uint wParam, ref Point lParam);

		[DllImport("User32",	CharSet = CharSet.Auto)]
		public static extern bool SetCursorPos(int X, int Y);

		private SItems[] sItems;
		private System.ComponentModel.Container components;

		public CPreviewForm(int iParentHandle, CPreviewParentForm parent, bool bSourcePreview, bool bCanChangeDialogBox)
		{
			InitializeComponent();
			m_slAllCntrols = new SortedList();
			m_sortParentControls = new SortedList();
			m_sllControls = new SortedList();
			m_sortToolBarButtons = new SortedList();
			m_newFontControl = new SortedList();
			m_SelectedControls = new SortedList();
			m_alAccelerators = new ArrayList();
			m_slAcceleratorControlNames = new SortedList();
			m_alDuplicateAccelerators = new ArrayList();
			m_iParentHandle = iParentHandle;
			m_bCanChangeDialogBox = bCanChangeDialogBox;
			// A child of the parent form, not a window of its own.
			TopLevel = false;
			m_rectTrack = new CRectTrack(this, iParentHandle, ref m_SelectedControls, bSourcePreview, bCanChangeDialogBox);
		}

		/// <summary>
		/// Disposes the nested controls from the last key down.
		/// </summary>
		~CPreviewForm()
		{
			
			for (int i=m_sllControls.Count - 1; i >= 0; i--)
			{  
				((Control)m_sllControls[m_sllControls.GetKey(i)]).Dispose();
			}
		}

		protected override void  Dispose(bool disposing)
		{
			Trace.Write("\n\rDisposing cotnrol");
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// pictureBox1 stays hidden. Its image is reused by SetEngine for picture controls, and
		/// SetEngine then removes it from Controls.
		/// </summary>
		private void InitializeComponent() { 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPreviewForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// CPreviewForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pictureBox1});
			this.KeyPreview = true;
			this.Name = "CPreviewForm";
			this.ShowInTaskbar = false;
			this.Text = "PreviewForm";
			this.SizeChanged += new System.EventHandler(this.CPreviewForm_SizeChanged);
			this.FontChanged += new System.EventHandler(this.CPreviewForm_FontChanged);
			this.Activated += new System.EventHandler(this.CPreviewForm_Activated);
			this.ResumeLayout(false);

		}  

		/// <summary>
		/// Items must list parents before children: a parent is looked up among controls already
		/// created, and an unknown or empty parent falls back to the form. Returns false after
		/// showing a message box if any step throws.
		/// </summary>
		public bool SetEngine(CResNET engine, SItems[] control, bool bCanChange)
		{   
			SortedList aControls = new SortedList();
			SortedList sortControlFromDialog = new SortedList();
			Control cControl = null;
			// Clears the lists so a second call starts from an empty set.
			m_slAllCntrols.Clear();
			m_sllControls.Clear();
			m_sortToolBarButtons.Clear();

			m_sortControl = new SortedList();
			m_sortControlID = new SortedList();   
			m_sortParentControls.Clear();

			try
			{
				for(int i=0;i<control.GetLength(0);i++)
				{
					SItems item = control[i];
					Trace.Write(item.szIDName +"\n");  

					try
					{
						cControl = this;
						if(item.szParent != null && item.szParent != "")
						{
							int pos = sortControlFromDialog.IndexOfKey(item.szParent);

							if (pos >= 0)
							{
								cControl = (Control)sortControlFromDialog[sortControlFromDialog.GetKey(pos)];

								if(cControl == null) 
								{
									cControl = this;
								}
							}
						}

						Control newControl = null; 
						// Picture controls get the image from pictureBox1, a single border and
						// stretching, so an empty picture still shows its bounds.
						if(item.m_SControl.iConrolType == (int)typControl.PICTURE)
						{
							newControl = engine.CreateObject(item, cControl, true);

							if(newControl != null)
							{
								ResourceManager r = new ResourceManager(typeof(CPreviewForm));
								((PictureBox)newControl).Image = ((System.Drawing.Bitmap)(r.GetObject("pictureBox1.Image")));
								((PictureBox)newControl).BorderStyle = BorderStyle.FixedSingle;
								((PictureBox)newControl).SizeMode = PictureBoxSizeMode.StretchImage;
							}
						}  
						else
						{
							newControl = engine.CreateObject(item, cControl, true);
						}

						if(newControl != null)
						{
							// Preview controls must not take focus from the tracker; Tab
							// navigation is done by KeyControlMove instead.
							newControl.TabStop = false;   
							sortControlFromDialog.Add(item.szIDName, newControl);   
							m_sortControl.Add(item.szIDName, newControl);  
							m_slAllCntrols.Add(newControl.Name, newControl);

							// Top-level controls are held back and added in tab order below.
							// Nested ones were already placed in their parent by CreateObject.
							if(newControl.Parent == this)
							{   
								// A negative tab order takes the next free slot, e.g. with two
								// controls queued it becomes 2.
								if(item.iTabOrder < 0)
								{
									item.iTabOrder = aControls.Count;
								}

								// SortedList.Add throws on a duplicate key, so a clashing tab
								// order is replaced by the one after the highest. For example,
								// orders 0,0 become 0,1, and orders 1,1 become 1,2.
								try  
								{
									aControls.Add(item.iTabOrder, newControl);
								}
								catch(Exception )
								{
									item.iTabOrder = (int) aControls.GetKey(aControls.Count - 1) + 1;
									aControls.Add(item.iTabOrder, newControl);
								}
							} 
							else
							{
								m_sllControls.Add(newControl.Name, newControl);
								newControl.Paint += new PaintEventHandler(ControlPaint);
							}   
						}
						else if(item.m_SControl.iConrolType == (int)typControl.TOOLBARBUTTON)
						{
							// No control is created for a toolbar button; the button's ID is
							// recorded against its parent so UpdateControl can find it later.
							m_sortToolBarButtons.Add(item.szIDName, cControl);
						}
						else
						{ 
							// Any other item with no control ends the loop, and every later item
							// is dropped.
							break;
						}

						m_sortControlID.Add(item.szIDName, item.iControlDatabaseID); 
					} 
					catch(Exception e) 
					{
						MessageBox.Show(e.Message + " (" + item.szIDName +") (" + item.ertType.ToString() + ") (" +  item.m_SControl.iConrolType + ")");
						return false;
					}
				}   

				// Keeps only the items whose controls were created, so sItems and the tracker's
				// copy both match the controls built.
				if(m_slAllCntrols.Count < control.Length)
				{
					control = Array.FindAll(control, delegate(SItems sItem) { return m_sortControl.ContainsKey(sItem.szIDName); });
				}

				sItems = new SItems[control.Length];
				control.CopyTo(sItems,0);
				m_rectTrack.sItems = new SItems[control.Length];
				control.CopyTo(m_rectTrack.sItems,0);
				m_rectTrack.m_bCanChangeDialogBox = bCanChange;

				// Adding in ascending tab-order key sets the form's child order from the tab
				// order.
				for(int i=0;i<aControls.Count;i++)
				{
					Controls.Add ((Control)aControls[aControls.GetKey(i)]);  
					this.UpdateZOrder ();
				}

				if(!this.pictureBox1.Visible)
				{
					this.Controls.Remove(this.pictureBox1);
				}

				// Events are wired only for a hosted preview; a standalone preview stays static.
				if (m_iParentHandle > 0)
				{
					for(int i=0;i<m_slAllCntrols.Count;i++)
					{
						Control c = (Control)m_slAllCntrols[m_slAllCntrols.GetKey(i)];
						if(c != this)
						{
							c.MouseUp+=new MouseEventHandler(m_rectTrack.MouseUp);
							c.MouseDown+=new MouseEventHandler(m_rectTrack.MouseDown);
							c.SizeChanged+=new System.EventHandler(control_sizeChanged);
							c.FontChanged+=new System.EventHandler(control_fontChanged);

							// The type is compared by full name, so subclasses of these containers
							// take the last branch. Containers get grid painting, and every branch
							// except ToolBar gets drag moves only when editing is allowed and the
							// tracker is not in source preview.
							if(c.GetType().ToString() == "System.Windows.Forms.GroupBox" || c.GetType().ToString() == "System.Windows.Forms.TabPage" || c.GetType().ToString() == "System.Windows.Forms.Panel") 
							{  
								m_sortParentControls.Add(c.Name, c);
								c.Paint+=new PaintEventHandler(ParentPaint);
								if(!m_rectTrack.IsSourcePreview() && m_bCanChangeDialogBox)
								{
									c.MouseMove+=new MouseEventHandler(m_rectTrack.MouseMove); 
								}
							} 
							else if(c.GetType().ToString() == "System.Windows.Forms.TabControl") 
							{
								m_sortParentControls.Add(c.Name, c);
								if(!m_rectTrack.IsSourcePreview() && m_bCanChangeDialogBox)
								{
									c.MouseMove+=new MouseEventHandler(m_rectTrack.MouseMove); 
								}
							}
							else if(c.GetType().ToString() == "System.Windows.Forms.ToolBar")
							{
								((ToolBar)c).ButtonClick += new ToolBarButtonClickEventHandler(m_rectTrack.ToolBarButtonClick);
							}
							else
							{
								if(!m_rectTrack.IsSourcePreview() && m_bCanChangeDialogBox)
								{
									c.MouseMove+=new MouseEventHandler(m_rectTrack.MouseMove);  
								}
							}   
						} 
					} 

					this.MouseUp+=new System.Windows.Forms.MouseEventHandler(m_rectTrack.MouseUp);
					this.MouseDown+=new System.Windows.Forms.MouseEventHandler(m_rectTrack.MouseDown);
					this.Paint+=new PaintEventHandler(ParentPaint);
					if(!m_rectTrack.IsSourcePreview() && m_bCanChangeDialogBox)
					{
						// The form itself uses ParentMouseMove instead of MouseMove, so dragging
						// on the background behaves differently from dragging a control.
						this.MouseMove+=new MouseEventHandler(m_rectTrack.ParentMouseMove);  
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}

			SetMinDialogSize();
			if(m_iParentHandle > 0)
			{
				// A hosted preview starts hidden; the host shows it through InvalidateTrack.
				Visible = false;
			}

			return true;
		} 

		/// <summary>
		/// Queues the control and notifies the host with wParam 100. SendMessage returns only after
		/// the host has handled it. The loop then spins until m_bSendMessageEndStatusFont is true
		/// and clears it for the next change. Add throws if the same control is still queued.
		/// </summary>
		private void control_fontChanged(object sender, System.EventArgs e)
		{
			Control c = (Control)sender;
			m_newFontControl.Add(c.Name, c);  
			SendMessage(new System.IntPtr(m_iParentHandle) , WM_NETCONTROLSELECTED,100,0);
			while(m_bSendMessageEndStatusFont != true);
			m_bSendMessageEndStatusFont = false; 
		} 

		/// <summary>
		/// Runs only while something is selected. It pulls a control that runs past its parent's
		/// right or bottom edge back inside. For example, with a parent 200 wide and a control at X
		/// 150 with width 80, X becomes 120 and width becomes 50.
		/// </summary>
		private void control_sizeChanged(object sender, System.EventArgs e)
		{
			if(m_rectTrack.m_SelectedControls.Count == 0)
				return;

			Control c = (Control)sender;
			if(c.Dock == DockStyle.None) 
			{
				Rectangle rectControl = new Rectangle(c.Location, c.Size);
				Rectangle rectParent = new Rectangle(0, 0, c.Parent.Size.Width, c.Parent.Size.Height);
				int iX = c.Location.X;
				int iY = c.Location.Y;
				int iW = c.Size.Width;
				int iH = c.Size.Height;
				if(rectControl.Right > rectParent.Right)
				{
					iX = rectParent.Right-rectControl.Size.Width;
					iW = rectParent.Right-rectControl.X;
				}
				if(rectControl.Bottom > rectParent.Bottom)
				{
					iH = rectParent.Bottom-rectControl.Y;
					iY = rectParent.Bottom-rectControl.Size.Height;
				}   
				c.Location = new Point(iX,iY);
				c.Size = new Size(iW,iH);
			} 

		}

		/// <summary>
		/// An unknown name makes the indexer return null, the unboxing cast throws, and 0 is
		/// returned.
		/// </summary>
		public int GetControlID(string strControlName)
		{
			try
			{
				return (int)m_sortControlID[strControlName];
			}
			catch(Exception )
			{  
				return 0;
			}
		}

		/// <summary>
		/// Unknown alignment types change nothing, but the selection is still reactivated so the
		/// tracker redraws its handles.
		/// </summary>
		public void SetControlAlignment(int iAlignmentType)
		{
			switch(iAlignmentType)
			{
				case sCONTROL_ALIGNMENT.CENTER_VERTICAL: 
				case sCONTROL_ALIGNMENT.CENTER_HORIZONTAL: 
				case sCONTROL_ALIGNMENT.CENTER_CENTER: 
					LayoutEditorCenter(iAlignmentType);
					break;
				case sCONTROL_ALIGNMENT.MOVE_LEFT: 
				case sCONTROL_ALIGNMENT.MOVE_TOP: 
				case sCONTROL_ALIGNMENT.MOVE_RIGHT: 
				case sCONTROL_ALIGNMENT.MOVE_BOTTOM: 
					LayoutEditorAlignment(iAlignmentType);
					break;
				case sCONTROL_ALIGNMENT.SIZE_WIDTH: 
				case sCONTROL_ALIGNMENT.SIZE_HEIGHT: 
				case sCONTROL_ALIGNMENT.SIZE_BOTH: 
					LayoutEditorSize(iAlignmentType);
					break;
				case sCONTROL_ALIGNMENT.SPACEEVENLY_VERTICAL: 
				case sCONTROL_ALIGNMENT.SPACEEVENLY_HORIZONTAL: 
					LayoutEditorSpaceEvenly(iAlignmentType);
					break;
			}
			if(m_rectTrack != null)
			{
				m_rectTrack.ActivateControlSelection(true);
			}

		}
		
		/// <summary>
		/// A control with no parent is centred on the point (0,0). For example, with a parent
		/// client area of 300x200 and a control of 100x40, CENTER_BOTH gives Location (100,80).
		/// </summary>
		private void CenterControl(Control cControl, int iCenterType)
		{
			Size ps = new Size(0,0);
			if(cControl.Parent != null) {
				ps = cControl.Parent.ClientSize;
			}
			Point p     = new Point(ps.Width / 2, ps.Height / 2);
			Point c     = new Point(cControl.Width / 2, cControl.Height / 2);

			switch(iCenterType)
			{
				case sCONTROL_ALIGNMENT.CENTER_CENTER: 
					cControl.Location = new Point(p.X - c.X, p.Y - c.Y);
					break;
				case sCONTROL_ALIGNMENT.CENTER_HORIZONTAL: 
					cControl.Location = new Point(p.X - c.X, cControl.Location.Y);
					break;
				case sCONTROL_ALIGNMENT.CENTER_VERTICAL: 
					cControl.Location = new Point(cControl.Location.X, p.Y - c.Y);
					break;
			}
		}
		
		/// <summary>
		/// Centres cControl inside cRect on one axis. With cRect Left 10, width 120 and a control
		/// 20 wide, X becomes 10 + 60 - 10 = 60.
		/// </summary>
		private void SpaceEvenlyControl(Control cControl, Rectangle cRect, int iSpaceType)
		{
			Point c  = new Point(cRect.Width / 2, cRect.Height / 2);
			Point p     = new Point(cControl.Width / 2, cControl.Height / 2);
			int iX;
			int iY;
			switch(iSpaceType)
			{
				case sCONTROL_ALIGNMENT.SPACEEVENLY_HORIZONTAL:
					iX = cRect.Left + (c.X - p.X);
					cControl.Location = new Point(iX, cControl.Location.Y);
					break;
				case sCONTROL_ALIGNMENT.SPACEEVENLY_VERTICAL: 
					iY = cRect.Top + (c.Y - p.Y);
					cControl.Location = new Point(cControl.Location.X, iY);
					break;
			}
		}
		
		/// <summary>
		/// Needs at least three selected controls. The first pass grows cRect from the first
		/// control to the span of all of them on the chosen axis. The second pass centres every
		/// control that does not touch either end of that span in its own slot, so that the
		/// controls keep their order on the axis with equal gaps between them.
		/// </summary>
		private void LayoutEditorSpaceEvenly(int iSpaceType)
		{
			if(m_SelectedControls.Count < 3 || m_rectTrack == null) 
				return;

			Control c = ((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(0)]).GetTrackControl();
			Rectangle cRect = new Rectangle(c.Location, c.Size);
			// For example, controls at Left 10 width 20, Left 50 width 20 and Left 100 width 30
			// give a span from 10 to 130.
			for(int i=1;i<m_SelectedControls.Count;i++)
			{
				Control cControl = ((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
				switch(iSpaceType)
				{
					case sCONTROL_ALIGNMENT.SPACEEVENLY_HORIZONTAL:
						if(cControl.Left < cRect.Left)
						{
							cRect.Width = cRect.Width + (cRect.Left-cControl.Left);
							cRect.Location = new Point(cControl.Left, cRect.Top);
						}

						if(cControl.Right > cRect.Right)
						{
							cRect.Width = cRect.Width +  (cControl.Right-cRect.Right);  
						}

						break;
					case sCONTROL_ALIGNMENT.SPACEEVENLY_VERTICAL: 
						if(cControl.Top < cRect.Top)
						{
							cRect.Height = cRect.Height + (cRect.Top-cControl.Top);
							cRect.Location = new Point(cRect.Left, cControl.Top);
						}

						if(cControl.Bottom > cRect.Bottom)
						{
							cRect.Height = cRect.Height +  (cControl.Bottom-cRect.Bottom);  
						}

						break;
				}
			}

			// The order on the axis is taken before any control moves, and the room that the
			// span leaves beside the controls is shared out in equal gaps.
			bool bHorizontal = (iSpaceType == sCONTROL_ALIGNMENT.SPACEEVENLY_HORIZONTAL);
			int[] aStarts = new int[m_SelectedControls.Count];
			int[] aSizes = new int[m_SelectedControls.Count];
			int iGap = bHorizontal ? cRect.Width : cRect.Height;
			for(int i=0;i<aStarts.Length;i++)
			{
				Control cControl = ((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
				aStarts[i] = bHorizontal ? cControl.Left : cControl.Top;
				aSizes[i] = bHorizontal ? cControl.Width : cControl.Height;
				iGap -= aSizes[i];
			}
			iGap = iGap / (aStarts.Length - 1);

			for(int i=0;i<m_SelectedControls.Count;i++)
			{
				Control cControl = ((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
				// The control's slot follows every control before it, each with its gap.
				Rectangle rSlot = new Rectangle(cRect.Location, cControl.Size);
				for(int j=0;j<aStarts.Length;j++)
				{
					if(aStarts[j] < aStarts[i] || (aStarts[j] == aStarts[i] && j < i))
					{
						rSlot.Offset(bHorizontal ? aSizes[j] + iGap : 0, bHorizontal ? 0 : aSizes[j] + iGap);
					}
				}
				switch(iSpaceType)
				{
					case sCONTROL_ALIGNMENT.SPACEEVENLY_HORIZONTAL:
						// Controls on either edge of the span anchor it and are left where they
						// are.
						if(cControl.Left == cRect.Left || cControl.Right == cRect.Right)
							break;

						SpaceEvenlyControl(cControl, rSlot, iSpaceType);

						break;
					case sCONTROL_ALIGNMENT.SPACEEVENLY_VERTICAL: 
						if(cControl.Top == cRect.Top || cControl.Bottom == cRect.Bottom)
							break;

						SpaceEvenlyControl(cControl, rSlot, iSpaceType);

						break;
				}
			}
		}

		private void LayoutEditorCenter(int iType)
		{
			if(m_SelectedControls.Count == 0 || m_rectTrack == null) 
				return;

			for(int i=0;i<m_SelectedControls.Count;i++)
			{
				CenterControl(((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl(), iType);
			}
		}
		/// <summary>
		/// The tracker's current control is the reference; every other selected control copies its
		/// width, height or both. An unknown type stops at the first control that is not the
		/// reference.
		/// </summary>
		private void LayoutEditorSize(int iType)
		{
			if(m_SelectedControls.Count == 0 || m_rectTrack == null) 
				return;

			Control c = m_rectTrack.GetTrackControl();
			for(int i=0;i<m_rectTrack.m_SelectedControls.Count;i++)
			{
				Control cControl = ((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
				if(c != cControl)
				{
					switch(iType)
					{
						case sCONTROL_ALIGNMENT.SIZE_WIDTH: 
							cControl.SetBounds(0,0,c.Width,0,BoundsSpecified.Width);
							break;
						case sCONTROL_ALIGNMENT.SIZE_HEIGHT: 
							cControl.SetBounds(0,0,0,c.Height,BoundsSpecified.Height);
							break;
						case sCONTROL_ALIGNMENT.SIZE_BOTH: 
							cControl.SetBounds(0,0,c.Width,c.Height,BoundsSpecified.Width | BoundsSpecified.Height);
							break;
						default:
							return;
					}
				}
			}
		}

		/// <summary>
		/// Right and bottom alignment shift by the edge difference. With the reference Right at 200
		/// and another control's Right at 150, that control moves 50 to the right.
		/// </summary>
		private void LayoutEditorAlignment(int iType)
		{
			if(m_SelectedControls.Count == 0 || m_rectTrack == null) 
				return;

			Control c = m_rectTrack.GetTrackControl();
			for(int i=0;i<m_SelectedControls.Count;i++)
			{
				Control cControl = ((CTracker)m_rectTrack.m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
				if(c != cControl)
				{
					switch(iType)
					{
						case sCONTROL_ALIGNMENT.MOVE_LEFT: 
							cControl.SetBounds(c.Left,0,0,0,BoundsSpecified.X);
							break;
						case sCONTROL_ALIGNMENT.MOVE_RIGHT: 
							int iR = c.Right - cControl.Right;
							cControl.SetBounds(cControl.Left+iR,0,0,0,BoundsSpecified.X);
							break;
						case sCONTROL_ALIGNMENT.MOVE_TOP: 
							cControl.SetBounds(0,c.Top,0,0,BoundsSpecified.Y);
							break;
						case sCONTROL_ALIGNMENT.MOVE_BOTTOM: 
							int iB = c.Bottom - cControl.Bottom;
							cControl.SetBounds(0,cControl.Top+iB,0,0,BoundsSpecified.Y);
							break;
					}
				}
			}
		}

		/// <summary>
		/// A value of -1 in size width, location X, anchor, RightToLeft or font unit means that
		/// property is left unchanged. Exceptions are shown in a message box rather than passed on.
		/// </summary>
		private void Update(ref Control cUpdateControl, SUpdateControl sArrayFontChange, bool bUpdateText)
		{ 
			if(cUpdateControl == null) 
			{
				return; 
			}

			try
			{ 
				// Text is written when forced or when non-empty, so an empty text without
				// bUpdateText keeps the old caption.
				if(bUpdateText || sArrayFontChange.strControlText != "")
				{
					m_bTextUpdate = true;
					cUpdateControl.Text = sArrayFontChange.strControlText;
				}
				else
					m_bTextUpdate = false;

				if(sArrayFontChange.size.Width > -1)
				{
					// The form is sized by its client area, matching how GetUpdateControlInfo
					// reports it, so the frame is not counted.
					if(cUpdateControl.GetType().ToString() == this.GetType().ToString())
					{
						cUpdateControl.ClientSize = new Size(sArrayFontChange.size.Width, sArrayFontChange.size.Hight);  
					}
					else
					{
						cUpdateControl.Size = new Size(sArrayFontChange.size.Width, sArrayFontChange.size.Hight);
					}
				} 

				if(sArrayFontChange.location.X > -1)
				{
					cUpdateControl.Location = new Point(sArrayFontChange.location.X, sArrayFontChange.location.Y);
				}

				if (sArrayFontChange.iAnchor > -1)
				{
					cUpdateControl.Anchor = (AnchorStyles)sArrayFontChange.iAnchor;
				}

				if (sArrayFontChange.iRightToLeft > -1)
				{
					cUpdateControl.RightToLeft = (RightToLeft)sArrayFontChange.iRightToLeft;
				}   

				if(sArrayFontChange.sFont.iFontUnit > -1)
				{
					FontStyle style = new FontStyle();  
					CResNETSettings cSets = new CResNETSettings();
					if(cSets.SetWeightFontProperty(sArrayFontChange.sFont.lfWeight) == FontStyle.Bold) 
					{
						style |= FontStyle.Bold;   
					}

					if(sArrayFontChange.sFont.lfItalic == true) 
					{
						style |= FontStyle.Italic;   
					}

					if(sArrayFontChange.sFont.lfUnderline == true) 
					{
						style |= FontStyle.Underline;   
					}

					if(sArrayFontChange.sFont.lfStrikeOut == true) 
					{
						style |= FontStyle.Strikeout;   
					}

					// lfWidth is used as the em size in points, and the weight maps to bold
					// through CResNETSettings.
					cUpdateControl.Font = new Font(sArrayFontChange.sFont.lfFaceName, (float)sArrayFontChange.sFont.lfWidth, style);
				}  

				cUpdateControl.Update();
			}
			catch(Exception e)
			{
				MessageBox.Show("Update " + e.Message);
			}
		}

		public void EndUpdateSendMessageFlag()
		{
			if(m_rectTrack != null)
			{
				m_rectTrack.SetSendMessageEndStatus(true);
			}
		}

		/// <summary>
		/// The target is found by name in the created controls, then in the toolbar button map, and
		/// otherwise the form itself is updated. All exceptions are swallowed. The min dialog size
		/// is recomputed first, from the layout as it was before the change.
		/// </summary>
		public void UpdateControl(SUpdateControl sArrayFontChange, bool bUpdateText)
		{
			if(m_rectTrack == null)
				return;
 
			SetMinDialogSize();
			try
			{
				Control cUpdateControl = (Control)m_sortControl[sArrayFontChange.strControlName];
				// Controls the tracker reports as templates are not updated directly; they fall
				// through to the toolbar and form lookups.
				if(cUpdateControl != null &&
					(cUpdateControl.Parent == null ||
					m_rectTrack.IsTemplate(cUpdateControl) == false))
				{
					Update(ref cUpdateControl, sArrayFontChange, bUpdateText);
					m_rectTrack.SelectControl(cUpdateControl);
				}
				else
				{
					cUpdateControl = (Control)m_sortToolBarButtons[sArrayFontChange.strControlName];
					if(cUpdateControl == null)
					{
						cUpdateControl = this;
						Update(ref cUpdateControl, sArrayFontChange, bUpdateText); 
					}
					else
					{
						ToolBar c = (ToolBar)cUpdateControl;
						for(int i=0;i<c.Buttons.Count;i++)
						{
							// Buttons are matched by the string in their Tag. Only the text is
							// updated, and only when the button already has text.
							if(c.Buttons[i].Tag.ToString() == sArrayFontChange.strControlName)
							{ 
								if ((bUpdateText || (!bUpdateText && sArrayFontChange.strControlText != "")) && 
									c.Buttons[i].Text != null)
									c.Buttons[i].Text = sArrayFontChange.strControlText;
								break;    
							}
						}
					}

					m_rectTrack.SelectControl(cUpdateControl);
				}

				// Tracker frames are recomputed because the update may have moved or resized
				// selected controls.
				for(int i=0;i<m_rectTrack.m_SelectedControls.Count;i++)
				{
					m_rectTrack.RecalculateTracker(((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl());
				}
			} 
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Keys come back in SortedList order, not in the order the controls were selected.
		/// </summary>
		public string[] GetSelectedControlNames()
		{
			string[] s = new string[m_SelectedControls.Count];
			for(int i=0;i<m_SelectedControls.Count;i++)
				s[i] = (string)m_SelectedControls.GetKey(i);
			return s;
		}

		/// <summary>
		/// Linear search of the items kept by SetEngine; an unknown name gives 0.
		/// </summary>
		private uint GetInheritedInfo(string name)
		{
			for (int i=0; i < sItems.Length; ++i)
			{
				if (sItems[i].szIDName == name)
				{
					return sItems[i].uInheritedInfo;
				}
			}
			return 0;
		}

		/// <summary>
		/// Works only for a hosted preview. A queued font change is reported first, with type 0 for
		/// a plain Form and 1 for anything else, and the queue is then emptied. It holds one entry
		/// after each control_fontChanged round trip. Otherwise the geometry of a control is
		/// reported.
		/// </summary>
		public void GetUpdateControlInfo(ref SUpdateControl sControlInfo, string strControlName)
		{ 
			if(m_rectTrack != null && m_iParentHandle > 0)
			{ 
				if(m_newFontControl.Count > 0)
				{ 
					Control c = (Control)m_newFontControl[m_newFontControl.GetKey(0)];
					sControlInfo.iControlDatabaseID =  GetControlID(c.Name);
					sControlInfo.strControlName = c.Name;
					if (c.GetType().ToString() == "System.Windows.Forms.Form")
					{
						sControlInfo.iControlType = 0;
					}
					else
					{
						sControlInfo.iControlType = 1;
					}
					CResNETSettings e = new CResNETSettings();   
					e.SetFont(c.Font, ref sControlInfo.sFont);  
					m_newFontControl.Clear();
					return;
				}
				else
				{
					try 
					{
						Control cFontControl = null;   
						// An iAnchor of 100 means the control named in sControlInfo is wanted.
						// Otherwise strControlName is used, replaced by the selected control named
						// in sControlInfo when that name is non-empty.
						if(sControlInfo.iAnchor == 100) 
						{
							cFontControl = (Control)m_sortControl[sControlInfo.strControlName];
						}
						else
						{ 
							cFontControl = (Control)m_sortControl[strControlName]; 
							if(sControlInfo.strControlName != "") 
							{
								cFontControl = ((CTracker)m_SelectedControls[sControlInfo.strControlName]).GetTrackControl();
							}
							// A tab control is reported through its selected page, so the page's
							// geometry goes back to the host.
							if(cFontControl.GetType().ToString() == "System.Windows.Forms.TabControl")
							{
								cFontControl = ((TabControl)cFontControl).SelectedTab;  
							}
						}

						sControlInfo.iControlDatabaseID =  GetControlID(cFontControl.Name);
						sControlInfo.iControlType = m_rectTrack.GetControlType();
						sControlInfo.strControlName = cFontControl.Name;   
						sControlInfo.location.X = cFontControl.Location.X;
						sControlInfo.location.Y = cFontControl.Location.Y;
						sControlInfo.uInheritedInfo = GetInheritedInfo(sControlInfo.strControlName);
						if(cFontControl.GetType().ToString() == this.GetType().ToString())
						{
							sControlInfo.size.Width = cFontControl.ClientSize.Width;
							sControlInfo.size.Hight = cFontControl.ClientSize.Height;
						}
						else
						{
							sControlInfo.size.Width = cFontControl.Size.Width;
							sControlInfo.size.Hight = cFontControl.Size.Height;
						}
                            
						SetMinDialogSize();
					}	
					catch(Exception )
					{
					}   
				}
			} 
			this.Invalidate(true);
		}
		/// <summary>
		/// Fills the struct only when its iAnchor is 100; any other value leaves it untouched.
		/// </summary>
		public void GetUpdateControlInfoSpecial(ref SUpdateControlSpecial sControlInfo)
		{ 
			if(m_rectTrack != null && m_iParentHandle > 0)
			{ 
				try 
				{
					if(sControlInfo.iAnchor ==100 )
					{
						Control cFontControl = (Control)m_sortControl[sControlInfo.strControlName];
						sControlInfo.iControlDatabaseID =  GetControlID(cFontControl.Name);
						sControlInfo.iControlType = m_rectTrack.GetControlType();
						sControlInfo.strControlName = cFontControl.Name;   
						sControlInfo.location.X = cFontControl.Location.X;
						sControlInfo.location.Y = cFontControl.Location.Y;
						if(cFontControl.GetType().ToString() == this.GetType().ToString())
						{
							sControlInfo.size.Width = cFontControl.ClientSize.Width;
							sControlInfo.size.Hight = cFontControl.ClientSize.Height;
						}
						else
						{
							sControlInfo.size.Width = cFontControl.Size.Width;
							sControlInfo.size.Hight = cFontControl.Size.Height;
						}
					}
				}	
				catch(Exception )
				{
				}   
			} 
		}
		
		/// <summary>
		/// Returns true only for WM_SYSCOMMAND with one of the listed command values. Command 61458
		/// also makes the form the tracked control and activates the tracker.
		/// </summary>
		private bool IsCaptionBar(int iMessage, int iMessageParam)
		{
			Trace.WriteLine(iMessageParam.ToString());
			if (iMessage == 0x0112) // WM_SYSCOMMAND
			{
				switch(iMessageParam)
				{
						case 61185:
						case 61440:
						case 61441:
						case 61442:
						case 61443:
						case 61444:
						case 61445:
						case 61446:
						case 61447:
						case 61448:
						case 61455:
						case 61456:
						case 61458:
						case 61472:
						case 61488:
						case 61490:
						case 61504:
						case 61520:
						case 61536:
						case 61539:
						case 61552:
						case 61568:
						case 61584:
						case 61587:
						case 61696:
						case 61712:
						case 61728:
						case 61744:
						case 61760:
						case 61776:
						case 61792:
						case 61808:
						case 61824:
							{
								if (iMessageParam == 61458 && m_rectTrack != null)
								{
									if (m_rectTrack != null)
									{
										m_rectTrack.SetTrackControl(this);
									}
									m_rectTrack.ActivateControlSelection(false); 
									m_rectTrack.Activate();
								}
								return true;
							}
						default:
							Trace.WriteLine(iMessageParam.ToString());
							break;
				}
			} 
			return false;

		}

		/// <summary>
		/// In a hosted preview, the listed system commands never reach base.WndProc, so the window
		/// does not carry them out; the form is selected in the tracker instead.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			bool bSysCommand = IsCaptionBar(m.Msg , (int)m.WParam);
			if(m_iParentHandle == 0 || bSysCommand == false)
			{
				base.WndProc(ref m);
				return;
			}
			
			
			if(m_iParentHandle != 0)
			{
				if(bSysCommand && m_rectTrack != null)
				{
					m_rectTrack.SetTrackControl(this);
				}
			} 
		} 

		/// <summary>
		/// The grid size changes only when both dimensions are positive; the grid flag is always
		/// applied.
		/// </summary>
		public void SetPreview(bool bShowGrid, int iGridSizeWidth, int iGridSizeHeight)
		{  
			if(m_rectTrack != null)
			{
				m_rectTrack.SetGrid(bShowGrid);
				if(iGridSizeWidth > 0 && iGridSizeHeight > 0)  
				{
					m_rectTrack.SetGridSize(new Size(iGridSizeWidth, iGridSizeHeight));
				}
				m_rectTrack.RefreshView();
			}
			this.Refresh();
		}

		/// <summary>
		/// Returns 0 when m_sllControls is empty, the name is unknown or measuring throws.
		/// </summary>
		public float GetFontAcent(string szControlName)
		{ 
			try
			{
				if(m_sllControls.Count > 0)
				{
					Control c = (Control)m_slAllCntrols[szControlName];
					using (Graphics g = Graphics.FromHwnd(c.Handle))
						return FontClass.CalcAscent(c.Font, g);
				}
			}
			catch(Exception )
			{
			}

			return 0;
		}

		public float GetFontDescent(string szControlName)
		{ 
			try
			{
				if(m_sllControls.Count > 0)
				{
					Control c = (Control)m_slAllCntrols[szControlName];
					using (Graphics g = Graphics.FromHwnd(c.Handle))
						return FontClass.CalcDescent(c.Font, g);
				}
			}
			catch(Exception )
			{
			}

			return 0;
		}

		/// <summary>
		/// The size is measured for szText in the control's font and client rectangle, rounded to
		/// whole pixels. It stays 0x0 on any failure.
		/// </summary>
		public SSize GetFontTextSize(string szControlName, string szText)
		{
			SSize sTextSize = new SSize();
			try
			{
				if(m_sllControls.Count > 0)
				{
					FontClass fClass = new FontClass();
					Control c = (Control)m_slAllCntrols[szControlName];  
					Graphics g = Graphics.FromHwnd(c.Handle);
					SizeF rTextSize = fClass.CalcTextSize(c.Font, g, szText, c.ClientRectangle, c.GetType().ToString());
					g.Dispose();
					sTextSize.Width = System.Convert.ToInt32(rTextSize.Width);
					sTextSize.Hight = System.Convert.ToInt32(rTextSize.Height);
				}
			}
			catch(Exception )
			{
			} 
			return sTextSize;
		}

		/// <summary>
		/// Paints the grid, in white points spaced by the tracker's grid size, only inside the area
		/// being repainted.
		/// </summary>
		private void ParentPaint(object sender,System.Windows.Forms.PaintEventArgs e)
		{
			if(m_iParentHandle > 0 && m_rectTrack != null && m_rectTrack.IsGridShow())
			{
				System.Windows.Forms.ControlPaint.DrawGrid(e.Graphics, e.ClipRectangle, m_rectTrack.GetGridSize(),
					Color.White);
			}
		}

		public void InvalidateTrack(bool bSetVisible)
		{ 
			Visible = bSetVisible; 
		} 

		public void SetControlKeyStatus(bool bControlKeyStatus)
		{
			if(m_rectTrack != null)
			{ 
				m_rectTrack.SetControlKeyStatus(bControlKeyStatus);  
			} 
		}

		/// <summary>
		/// Only the low 16 bits are used as the key. A code of 0 ends a key sequence: the modifier
		/// state is cleared and the selection is reactivated.
		/// </summary>
		public void KeyControlMove(int iKeyCode)
		{
			Keys iKeys = (Keys)(iKeyCode & 0x0000FFFF);
			if(iKeyCode == 0)
			{
				iKeys = (Keys)0;
			}
			
			if(m_rectTrack != null)
			{ 
				switch(iKeys) 
				{
					case (Keys)0:
					case Keys.Escape:
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
					case Keys.ControlKey:
					case Keys.ShiftKey:
					case Keys.Shift:
						{ 
							if(iKeys == Keys.ShiftKey || iKeys == Keys.ControlKey)
							{
								SetControlKeyStatus(true);  
							}
							m_rectTrack.KeyControlMove( iKeys);
							if(iKeys == 0)
							{
								SetControlKeyStatus(false);    
								m_rectTrack.ActivateControlSelection(true); 
							} 
						} 
						break; 
						// Tab selects the previous control in tab order relative to the tracked
						// control (GetNextControl with forward false), and the form when there is
						// none.
						case Keys.Tab:
					{ 
						Control c = GetNextControl(m_rectTrack.GetTrackControl(), false);
						if(c == null) 
							c = this;
											
						m_rectTrack.SelectControl(c);
						m_rectTrack.ActivateControlSelection(false);
					}
						break;
				} 

				
			}
		}

		/// <summary>
		/// Keeps a border of tracker width around the form inside its parent. With a track width of
		/// 4, the form sits at (4,4) and the parent is 8 larger on each axis.
		/// </summary>
		private void CPreviewForm_SizeChanged(object sender, System.EventArgs e)
		{
			int iPropSize = 0;
			if(m_rectTrack != null) 
			{
				this.Location = new Point(m_rectTrack.GetTrackWidth(), m_rectTrack.GetTrackWidth());
				iPropSize = 2*m_rectTrack.GetTrackWidth();
			}
			if(this.Parent != null) 
			{
				this.Parent.Size = new Size(this.Size.Width + iPropSize, this.Size.Height + iPropSize);
				
			}
		} 

		/// <summary>
		/// A single '&amp;' marks the next character. A doubled "&amp;&amp;" toggles the flag back
		/// off, so it is not an accelerator; for "Save &amp;&amp; &amp;Exit" only "&amp;e" is
		/// taken. The first sighting of a key goes to m_alDuplicateAccelerators and later sightings
		/// to m_alAccelerators.
		/// </summary>
		private void GetAccelerator(string strText, string szControlName, Control cAcceleratorControl)
		{
			char[] cAcceleratorBuffer = strText.ToCharArray();
			bool bGetAccelerator = false;
			for(int i=0;i<cAcceleratorBuffer.Length;i++)
			{
				if(cAcceleratorBuffer[i] == '&')
				{
					bGetAccelerator = (bGetAccelerator == true) ? false : true;
				}
				else
				{
					if(bGetAccelerator == true)
					{
						string strAccel =  "&" + cAcceleratorBuffer[i].ToString().ToLower();  
						if(!m_alDuplicateAccelerators.Contains(strAccel))
						{ 
							m_alDuplicateAccelerators.Add(strAccel);
						} 
						else
						{
							m_alAccelerators.Add(strAccel);  
						}

						if(!m_slAcceleratorControlNames.Contains(szControlName)) 
						{
							m_slAcceleratorControlNames.Add(szControlName, cAcceleratorControl);  
						}

						bGetAccelerator = false;
					}
				}
			}
		}

		/// <summary>
		/// The accelerator lists are rebuilt only when the display is switched on or after a text
		/// update; otherwise the stored marks are reused. Controls are marked through
		/// AccessibleDescription, and the whole form is repainted in every case.
		/// </summary>
		public void ShowDuplicateAccelerators(bool bShowDuplicateAccelerators)
		{
			bool bHasDuplicates = m_bShowDuplicateAccelerators;
			m_bShowDuplicateAccelerators = bShowDuplicateAccelerators;
			
			if((bHasDuplicates != m_bShowDuplicateAccelerators && m_bShowDuplicateAccelerators == true) || m_bTextUpdate == true)
			{
				m_bTextUpdate = false;
				m_slAcceleratorControlNames.Clear();
				m_alAccelerators.Clear();
				m_alDuplicateAccelerators.Clear();
				for(int i=0;i<m_sllControls.Count;i++)
				{
					((Control)m_sllControls[m_sllControls.GetKey(i)]).AccessibleDescription = "";
					GetAccelerator(((Control)m_sllControls[m_sllControls.GetKey(i)]).Text, ((Control)m_sllControls[m_sllControls.GetKey(i)]).Name, (Control)m_sllControls[m_sllControls.GetKey(i)]);
				}

				// Any control holding a key that was seen more than once is marked, including the
				// first control that used that key.
				if(m_alAccelerators.Count > 0) 
				{
					for(int j=0;j<m_slAcceleratorControlNames.Count;j++)
					{
						Control cControl = (Control)m_slAcceleratorControlNames[m_slAcceleratorControlNames.GetKey(j)]; 
						string strConrolText = cControl.Text.ToLower();
						for(int i=0;i<m_alAccelerators.Count;i++)
						{
							if(strConrolText.LastIndexOf((string)m_alAccelerators[i]) >= 0)
							{ 
								cControl.AccessibleDescription = STrackerConstants.szDuplicateAccelerators; 
								cControl.Update();
								break;
							} 
						} 
					} 
				}
			}	
			// Mono's Refresh repaints only the form's direct children, so the scanned (nested)
			// controls are invalidated for their frame to be drawn or dropped.
			foreach(Control cScanned in m_sllControls.Values)
			{
				cScanned.Invalidate();
			}
			this.Refresh();
		} 

		/// <summary>
		/// Draws a red frame around a control marked with a duplicate accelerator while the display
		/// is on.
		/// </summary>
		private void ControlPaint(object sender,System.Windows.Forms.PaintEventArgs e)
		{ 
			if(m_bShowDuplicateAccelerators == true && 
				((Control)sender).AccessibleDescription == STrackerConstants.szDuplicateAccelerators)  
			{
				Rectangle rCBorder = new Rectangle(new Point(0,0), ((Control)sender).ClientSize);
				System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, rCBorder, Color.Red, ButtonBorderStyle.Solid);
			}
		}  

		private void CPreviewForm_Activated(object sender, System.EventArgs e)
		{ 
			if(m_rectTrack != null)
			{ 
				m_rectTrack.Activate();
			} 
		} 

		private void CPreviewForm_FontChanged(object sender, System.EventArgs e)
		{ 
		} 

		/// <summary>
		/// Only direct children of the form count. The frame thickness is Bounds.Right minus
		/// ClientRectangle.Right minus the track width, which is correct while the form sits at the
		/// track-width offset set by CPreviewForm_SizeChanged. For example, with Left 4, Width 300,
		/// a client area 292 wide and children reaching 250, the minimum width is 250 + 12 - 4 =
		/// 258.
		/// </summary>
		private void SetMinDialogSize()
		{   
			int iX = 0;
			int iY = 0;
			for(int i=0;i<m_slAllCntrols.Count;i++)
			{
				Control c = (Control)m_slAllCntrols[m_slAllCntrols.GetKey(i)];
				if(c.Parent == this)
				{ 
					Rectangle rControlBounds = c.Bounds; 
					if(rControlBounds.Right > iX)
					{
						iX = rControlBounds.Right;
					} 
					if(rControlBounds.Bottom > iY)
					{
						iY = rControlBounds.Bottom;
					} 
				} 
			} 

			int iPropSizeX = Bounds.Right - ClientRectangle.Right;   
			int iPropSizeY = Bounds.Bottom - ClientRectangle.Bottom;
			// m_rectTrack is used without a null check, so SetEngine must have a tracker in place
			// before this runs.
			m_sMinDialogSize.Width = iX + iPropSizeX - m_rectTrack.GetTrackWidth();
			m_sMinDialogSize.Height = iY + iPropSizeY - m_rectTrack.GetTrackWidth(); 
		}

		/// <summary>
		/// Each axis is clamped on its own before the base handler runs, so the form never shrinks
		/// past the controls on it.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if(this.Size.Width < m_sMinDialogSize.Width)
			{
				this.Size = new Size(m_sMinDialogSize.Width,this.Size.Height);
			}

			if(this.Size.Height < m_sMinDialogSize.Height)
			{
				this.Size = new Size(this.Size.Width,m_sMinDialogSize.Height);
			}
			base.OnResize (e);
		}
	} 
}
