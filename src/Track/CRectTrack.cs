/*
 * Lets the user select, rubber-band select and move controls on a design surface with the mouse
 * and arrow keys. The selection lives in m_SelectedControls, a SortedList that maps each control's
 * Name to its CTracker, and m_TrackControl is the control most recently chosen. Mouse events on a
 * container grow m_rectFocus through FocusSize, and MouseUp turns that rectangle into a selection
 * by adding the children it intersects. Mouse or key events on selected controls move their
 * trackers instead. The handlers report activation, context-menu requests and selection changes to
 * the window in m_iParentHandle through SendMessage.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Track
{
	 public partial class CRectTrack
	 {
		  private const int WM_LBUTTONDOWN = 0x0202;
		  private const int WM_CONTEXTMENU = 0x007B;
		  /// <summary>
		  /// 0x0401 and 0x0402 are just above WM_USER (0x0400), the range Windows leaves for
		  /// application-defined messages; the receiving window must use the same values.
		  /// </summary>
		  private const int WM_NETCONTROLSELECTED = 0x0401;
		  private const int WM_NETACTIVETEVIEW = 0x0402;

		  /// <summary>
		  /// CONTROL and DIALOG are the two values GetControlType can return.
		  /// </summary>
		  private const int CONTROL	= 1;
		  
		  
		  private const int DIALOG	= 0;
		  
		  /// <summary>
		  /// Win32 SendMessage is synchronous, so each notification below blocks until the parent
		  /// window has handled it.
		  /// </summary>
		  [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
			  public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
		  
		  /// <summary>
		  /// Draws the rubber-band rectangle. FocusSize creates it at the start of each drag, and
		  /// MouseUp deletes it when the drag ends.
		  /// </summary>
		  private CFocusTracker		m_FocusTracker;
		  private sTRACK_GRAB		m_TrackGrab;
		  /// <summary>
		  /// Rubber-band rectangle in the client coordinates of the container being dragged over,
		  /// taken from MouseEventArgs X/Y.
		  /// </summary>
		  public Rectangle				m_rectFocus;
		  /// <summary>
		  /// FocusSize reads this as the reference corner when the drag goes up or to the left of
		  /// the start point.
		  /// </summary>
		  public Rectangle				m_rectOldFocus;
		  /// <summary>
		  /// Tracker size passed to every CTracker this class creates; GetTrackWidth returns its
		  /// width.
		  /// </summary>
		  private Size					m_sTrackerAverage;
		  private Control				m_TrackControl;
		  private string				m_strActiveToolbarButtonName;
		  private Size					m_gridSize;
		  public bool					m_bIsMultiSelection;
		  /// <summary>
		  /// True while a rubber-band drag is in progress. FocusSize sets it, and MouseUp or a
		  /// mouse move without the left button clears it.
		  /// </summary>
		  private bool					m_bFocusSelection;
		  private bool					m_bSourcePreview; 
		  public bool					m_bSendMessageEndStatus;
		  /// <summary>
		  /// Modifier flag read by IsControlShiftPressed. When true, SetTrackControl adds a clicked
		  /// control to the selection or removes it, instead of replacing the selection.
		  /// </summary>
		  private bool					m_bControlKey;
		  /// <summary>
		  /// True when m_TrackControl has a parent and is not the template form. It decides
		  /// GetControlType and the SizeAll cursor.
		  /// </summary>
		  private bool					m_bControlTracker;
		
		  private bool					m_bShowGrid;
		  public bool					m_bCanChangeDialogBox;
		  public Point					m_pLastPoint;
		  public bool					m_bAlreadyStopped;
		  public Control				m_cStoppedControl;
		  public int						m_iDiffX;
		  public int						m_iDiffY;
		  public bool					m_bMovingControl;
		  public Form					m_pFormParent;
		  /// <summary>
		  /// Window that receives the notifications; a value of 0 or less suppresses every
		  /// SendMessage call.
		  /// </summary>
		  private int					m_iParentHandle;
		  /// <summary>
		  /// Last cursor position in screen coordinates. MoveTracker gets it together with the new
		  /// position so it can work out the drag delta.
		  /// </summary>
		  public Point					m_MousePoint;
		  public Point					m_pFormPoint;
		  public bool					m_bFromParent;
		  /// <summary>
		  /// Keys are control Names, so names must be unique. Index loops using GetKey(i) visit
		  /// controls in sorted-name order, not in the order they were selected.
		  /// </summary>
		  public SortedList				m_SelectedControls;
		  /// <summary>
		  /// Last key passed to KeyControlMove. MouseUp finishes a rubber-band selection only when
		  /// this is Keys.None.
		  /// </summary>
		  private Keys					m_KeyPressed;
		  public ResNET.SItems[]		sItems;
		  
		  

		  public void		SetGridSize(Size sGridSize)
		  {
				m_gridSize = sGridSize;
		  }

		  public Size		GetGridSize()
		  {
				return m_gridSize;
		  }
		 
		  public void		SetGrid(bool bGridShow)
		  {
				m_bShowGrid = bGridShow;
		  }

		  public	bool	IsGridShow()
		  {
				return m_bShowGrid;
		  }

		  public void		SetSendMessageEndStatus(bool bSendMessageEndStatus)
		  {
				m_bSendMessageEndStatus = bSendMessageEndStatus;
		  }
		  public bool 	IsSourcePreview()
		  {
				return m_bSourcePreview;
		  }

		  public bool	IsMultiSelection()
		  {
				return m_bIsMultiSelection;
		  }

		  /// <summary>
		  /// Clamps a control that touches or crosses its parent's client edge. Only the ref values
		  /// for the clamped axes are overwritten. Example: parent client area 200x100, control at
		  /// (190,10) sized 30x20; Right=220 &gt;= 200 gives iXLocation=170, the Y tests fail, and
		  /// the method returns true. If the control is wider than the parent, both X tests fire
		  /// and the right-edge value wins. A control whose Parent is null throws.
		  /// </summary>
		  public bool	IntersectsParent(Control control, ref int iXLocation, ref int iYLocation)
		  {
				if (control == null)
				{
					 return false;
				}

				Rectangle  rectControl = new Rectangle(control.Location, control.Size);
				Rectangle  rectParent = new Rectangle(0,0, control.Parent.ClientSize.Width, control.Parent.ClientSize.Height);
				bool	   bIntersects = false;
				if (rectControl.Left <= rectParent.Left)
				{
					 bIntersects = true;
					 iXLocation = 0;
				}
				if (rectControl.Right >= rectParent.Right)
				{
					 bIntersects = true;
					 iXLocation = rectParent.Right - rectControl.Size.Width;
				}
				if (rectControl.Top <= rectParent.Top)
				{
					 bIntersects = true;
					 iYLocation = 0;
				}
				if (rectControl.Bottom >= rectParent.Bottom)
				{
					 bIntersects = true;
					 iYLocation = rectParent.Bottom - rectControl.Size.Height;
				}
				return bIntersects;
		  }
		  

		  public void	ParentMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
				((Control)sender).Cursor = Cursors.Default;
				if (e.Button == MouseButtons.Left)
				{
					 FocusSize(e.X, e.Y, (Control)sender);
				}
		  }

		  public void	ParentMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
				// Screen coordinates, matching the Cursor.Position value MouseMove compares it
				// with.
				m_MousePoint = System.Windows.Forms.Cursor.Position;
		  }

		  public void	ParentMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
				m_pFormParent.Cursor = Cursors.Default;
				RefreshView();
				Activate();
		  }

		  public void	MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
				if (e.Button == MouseButtons.Left)
				{
					 Point pCurrentPoint = System.Windows.Forms.Cursor.Position;
					 // Dragging over a container with a single selection and no control being
					 // moved draws a rubber band. Otherwise the drag moves the tracker of
					 // m_TrackControl.
					 if (IsParent((Control)sender) &&
						  !IsMultiSelection() &&
						  !m_bMovingControl)
					 {
						  FocusSize(e.X, e.Y, (Control)sender);
					 }
					 else
					 {
						  if ((Control)sender == m_TrackControl ||
								IsMultiSelection())
						  {
								// The template form and the preview parent form are never moved. A
								// control whose parent is selected is also skipped, because it
								// moves with that parent.
								if (!IsTemplate(m_TrackControl) &&
									 !IsParentForm(m_TrackControl) && 
									 !IsParentSelected(m_TrackControl.Parent))
								{
									 ((CTracker)m_SelectedControls[m_TrackControl.Name]).MoveTracker(sender, e, m_MousePoint, pCurrentPoint);
								}
						  }
					 }
					 // Updated after each move so the next delta is measured from this event, not
					 // from the mouse-down point.
					 m_MousePoint = pCurrentPoint;
				}
				else
				{
					 m_bFocusSelection = false;									 
				}
		  }

		 

		  public void	MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
				try
				{
					 m_bMovingControl = false;
					 if (e.Button == MouseButtons.Left)
					 {
						  System.Diagnostics.Trace.Write("MouseUP: " + ((Control)sender).Name + "\n");
						  m_TrackControl.Cursor = Cursors.Default;
						  // Ends a rubber-band selection that was started on a container without a
						  // pending key.
						  if (m_bFocusSelection &&
								m_KeyPressed == Keys.None &&
								IsParent((Control)sender) &&
								!m_bMovingControl &&
								!IsMultiSelection())
						  {
								FocusSize(e.X, e.Y, (Control)sender);

								for (int i=0; i<m_SelectedControls.Count; i++)          
								{         
									 ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).Delete();
								}
								m_SelectedControls.Clear();
								if (m_FocusTracker != null)
								{
									 m_FocusTracker.Delete();
								}
								m_KeyPressed = Keys.ControlKey;
								SetControlKeyStatus(true);
								Control cParentControl = (Control)sender;

								for (int i=0; i<cParentControl.Controls.Count; i++)
								{
									 Control cCurrentControl = cParentControl.Controls[i];
									 // Inside a TabControl, only the visible TabPage is a
									 // candidate; other children of the sender always are.
									 if (cParentControl.GetType().ToString() != "System.Windows.Forms.TabControl" ||
										  cCurrentControl.GetType().ToString() != "System.Windows.Forms.TabPage" ||
										  ((TabControl)cParentControl).SelectedTab == (TabPage)cCurrentControl)
									 {
										  // Only direct children of the sender that intersect the
										  // band and are not yet selected get added.
										  if (m_rectFocus.IntersectsWith(new Rectangle(cCurrentControl.Location, cCurrentControl.Size)) &&	
												!m_SelectedControls.Contains(cCurrentControl.Name) &&
												(Control)sender == cCurrentControl.Parent)
										  {
												// Skips controls tagged as tracker handles, so the
												// tracker visuals never select themselves.
												if (cCurrentControl.Tag == null ||
													 cCurrentControl.Tag.ToString() != ResNET.STracker.TRACKER)
												{
													 SelectControl(cCurrentControl);
												}
										  }
									 }
								}
								for (int j=0; j<m_SelectedControls.Count; j++)
								{
									 ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(j)]).InvalidateTracker(true);
								}
								// If the band caught nothing, the container itself becomes the
								// selection.
								if (m_SelectedControls.Count == 0)
								{
									 m_TrackControl = null;
									 SelectControl((Control)sender);
								}
								m_KeyPressed = Keys.None;
								SetControlKeyStatus(false);
								m_bFocusSelection = false;
						  }
						  else
						  {
								// Plain click with no key and a single selection: the tracker
								// whose name sorts last is re-chosen. SetTrackControl clears the
								// list and adds it again.
								if (m_KeyPressed == Keys.None &&
									 m_SelectedControls.Count > 0 &&
									 !IsMultiSelection())
								{
									 SetTrackControl(((CTracker)m_SelectedControls[m_SelectedControls.GetKey(m_SelectedControls.Count-1)]).GetTrackControl());
								}
								else
								{
									 m_KeyPressed = Keys.None;
								}
						  }
					 }
					 m_bFocusSelection = false;
					 // A right click asks the parent window for a context menu at the client
					 // coordinates. Any other button recalculates the trackers and reports the
					 // selection.
					 if (e.Button == MouseButtons.Right)
					 {
						  ActivateContextMenu(e);
					 }
					 else
					 {
						  ActivateControlSelection(true);
					 }
				}
				catch (System.Exception ex)
				{
					 System.Diagnostics.Trace.Write(ex.Message + " MouseUp");
				}
				finally
				{
					 // Runs even after an exception, so the parent view is always reactivated.
					 Activate();
				}
		  }

		  public void	ToolBarButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		  {
				m_strActiveToolbarButtonName = e.Button.Tag.ToString();
		  }

		  public String	GetActiveToolbarButtonName()
		  {
				return m_strActiveToolbarButtonName;
		  }

		  /// <summary>
		  /// Grows m_rectFocus from its anchor to (iX,iY). Example: anchor (50,40), mouse at
		  /// (80,70) gives size 30x30. If either difference is zero or negative, the location moves
		  /// to the mouse and the size is measured back to m_rectOldFocus, with the differences
		  /// made positive.
		  /// </summary>
		  private void	FocusSize(int iX, int iY, Control cFocusParent)
		  {
				// On a TabControl the band is drawn on the selected tab page, which is the control
				// that actually holds the children.
				if (cFocusParent.GetType().ToString() == "System.Windows.Forms.TabControl")
				{
					 cFocusParent = ((TabControl)cFocusParent).SelectedTab;
				}
				int  iWidth  = iX - m_rectFocus.Location.X;
				int  iHeight = iY - m_rectFocus.Location.Y;
				bool bChanged = false;
				if (iWidth <= 0 || iHeight <= 0)
				{
					 bChanged = true;
					 if (iWidth <= 0)
					 {
						  iWidth *= -1;
					 }
					 if (iHeight <= 0)
					 {
						  iHeight *= -1;
					 }
				}
				// An empty rectangle has no anchor yet, so the first point becomes the anchor.
				if (m_rectFocus.IsEmpty)
				{
					 m_rectFocus.Location = new Point(iX, iY);
				}
				if (bChanged)
				{
					 m_rectFocus.Location = new Point(iX, iY);
					 m_rectFocus.Size = new Size(m_rectOldFocus.Left - m_rectFocus.Left + iWidth, 
						  m_rectOldFocus.Top - m_rectFocus.Top + iHeight);
				}
				else
				{
					 m_rectFocus.Size = new Size(iWidth, iHeight);
				}
				// The first call of a drag creates a fresh 2x2 focus tracker; later calls only
				// reposition it.
				if (!m_bFocusSelection)
				{
					 m_bFocusSelection = true;
					 if (m_FocusTracker != null)
					 {
						  m_FocusTracker.Delete();
					 }
					 m_FocusTracker = new CFocusTracker(m_rectFocus.Location , new Size(2, 2), 1, 1, this, cFocusParent);
				}
				else
				{
					 Rectangle rectFocus = m_rectFocus;
					 if (bChanged)
					 {
						  // Passes a copy through NormalizeRectangle, so m_rectFocus keeps its raw
						  // values for the next calculation.
						  NormalizeRectangle(ref rectFocus);
					 }

					 m_FocusTracker.RecalculatePosition(rectFocus.Location , rectFocus.Size);
				}
		  }

		  /// <summary>
		  /// Repaints the container of the tracked control, or the whole form when there is none.
		  /// Errors are only traced.
		  /// </summary>
		  public void	RefreshView()
		  {
				try
				{
					 if (m_TrackControl != null &&
						  m_TrackControl.Parent != null)
					 {
						  m_TrackControl.Parent.Refresh();
					 }
					 else if (m_pFormParent != null)
					 {
						  m_pFormParent.Refresh();
					 }
				}
				catch (System.Exception e)
				{
					 System.Diagnostics.Trace.Write(e.Message + " RefreshView");
				}
		  }

		  public int	GetTrackWidth()
		  {
				return m_sTrackerAverage.Width;
		  }

		  /// <summary>
		  /// The control is made visible before any mapping. Child parts of an up-down control,
		  /// detected by the UpDownBase type-name prefix, are replaced by the up-down control
		  /// itself.
		  /// </summary>
		  public void	SelectControl(Control cTrackControl)
		  {
				cTrackControl.Visible = true;
				try
				{
					 System.Diagnostics.Trace.Write("\n" + cTrackControl.Name); 
					 if (cTrackControl.GetType().ToString().StartsWith("System.Windows.Forms.UpDownBase"))
					 {
						  cTrackControl = cTrackControl.Parent;
					 }
					 Control cParentControl = cTrackControl;
					 // If the control sits anywhere inside a TabPage, that page is brought to the
					 // front so the selection is visible.
					 if (IsTabPageControl(cTrackControl, ref cParentControl))
					 {
						  ((TabControl)cParentControl.Parent).SelectedTab = (TabPage)cParentControl;
					 }
					 if (cTrackControl.GetType().ToString() == "System.Windows.Forms.TabPage")
					 {
						  SetTrackControl(cTrackControl.Parent);
					 }
					 else
					 {
						  SetTrackControl(cTrackControl);
					 }
				}
				catch (System.Exception e)
				{
					 System.Diagnostics.Trace.Write(e.Message + " SelectControl");
				}
		  }

		  /// <summary>
		  /// Decides whether a click replaces, extends or toggles the selection. A control that is
		  /// already part of a multi-selection and clicked without the modifier leaves the group
		  /// unchanged, so the group can be dragged.
		  /// </summary>
		  public void	SetTrackControl(Control cTrackControl)
		  {
				try
				{
					 if (!m_SelectedControls.ContainsKey(cTrackControl.Name) || 
						  m_SelectedControls.Count ==  1 ||
						  IsControlShiftPressed())
					 {
						  if (IsControlShiftPressed())
						  {
								if (m_SelectedControls.ContainsKey(cTrackControl.Name))
								{
									 // The last remaining control is never removed. When one is
									 // left, multi-select mode ends and its tracker is redrawn in
									 // single style.
									 if (m_SelectedControls.Count > 1)
									 {
										  ((CTracker)m_SelectedControls[cTrackControl.Name]).Delete();
										  m_SelectedControls.Remove(cTrackControl.Name);
									 }
									 if (m_SelectedControls.Count == 1)
									 {
										  m_bIsMultiSelection = false;
										  ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(0)]).InvalidateTracker(false);
									 }
								}
								else
								{
									 // The template form can only be selected alone. It is added
									 // only to an empty selection, and nothing else is added when
									 // the first control by name is the template.
									 Control cToBeChecked = cTrackControl;
									 if (m_SelectedControls.Count > 0 &&
										  !IsTemplate(cToBeChecked))
									 {
										  cToBeChecked = ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(0)]).GetTrackControl();
									 }
									 if (m_SelectedControls.Count == 0 ||
										  !IsTemplate(cToBeChecked))
									 {
										  m_TrackControl = cTrackControl;
										  // Passed by ref, so a TabPage is stored as its
										  // TabControl in both the list and m_TrackControl.
										  AddSelectedControl(ref m_TrackControl);
										  if (m_SelectedControls.Count == 2)
										  {
												m_bIsMultiSelection = true;
												((CTracker)m_SelectedControls[m_SelectedControls.GetKey(0)]).InvalidateTracker(false);
										  }
									 }
								}
								// Recomputed after any add or remove, so the flag matches the list
								// count.
								m_bIsMultiSelection = (m_SelectedControls.Count > 1);
						  }
						  else
						  {
								m_TrackControl = cTrackControl;
								m_bIsMultiSelection = false;
								for (int i=0; i<m_SelectedControls.Count; i++)
								{
									 ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).Delete();
								}
								m_SelectedControls.Clear();
								AddSelectedControl(ref m_TrackControl);
						  }
					 }
					 m_bControlTracker = (m_TrackControl.Parent != null && !IsTemplate(m_TrackControl)); 
					 RecalculateTracker(m_TrackControl);
				}
				catch (System.Exception e)
				{
					 System.Diagnostics.Trace.Write(e.Message + " SetTrackControl");
				}
				finally
				{
					 if (m_TrackControl != null)
					 {
						  // Movable controls get SizeAll; a control that is not a container gets
						  // SizeAll either way.
						  m_TrackControl.Cursor = (m_bControlTracker && m_TrackControl.Parent != null) ? Cursors.SizeAll : Cursors.Default;
						  if (!IsParent(m_TrackControl))
						  {
								m_TrackControl.Cursor = Cursors.SizeAll;
						  }
					 }
				}
		  }
		  
		  /// <summary>
		  /// A TabPage is replaced by its TabControl before it is stored. A duplicate Name makes
		  /// SortedList.Add throw ArgumentException, which the callers' catch blocks trace.
		  /// </summary>
		  private void	AddSelectedControl(ref Control cControl)
		  {
				if (cControl != null)
				{
					 if (cControl.GetType().ToString() == "System.Windows.Forms.TabPage")
					 {
						  cControl = cControl.Parent;
					 }
					 if (cControl.GetType().ToString() == "System.Windows.Forms.TabControl")
					 {
						  Control cCurrentTabPage = ((TabControl)cControl).SelectedTab;
						  System.Diagnostics.Trace.Write("\nAdd control: " + cCurrentTabPage.Name + "\n");
					 }
					 m_SelectedControls.Add(cControl.Name, new CTracker(m_sTrackerAverage.Width, m_sTrackerAverage.Height, cControl.Parent, cControl, this));

					 // For these text-editing types, keyboard focus goes to the parent and the
					 // moving flag is cleared.
					 switch (cControl.GetType().ToString())
					 {
						  case "FocusControl.CTextBoxNET"			: 
						  case "System.Windows.Forms.DomainUpDown"	:
						  case "FocusControl.CDomainUpDownNET"		:
								 m_bMovingControl = false;
								 cControl.Parent.Focus();
								 break;
					 }
				}
		  }

		  public Control GetTrackControl()
		  {
				return m_TrackControl;
		  }

		  /// <summary>
		  /// Returns true when the given container is itself selected. The template form, the
		  /// preview parent form and null never count.
		  /// </summary>
		  public bool	IsParentSelected(Control cParentControl)
		  {
				if (cParentControl == null ||
					 IsTemplate(cParentControl) ||
					 IsParentForm(cParentControl))
				{
					 return false;
				}
				for (int i=0; i<m_SelectedControls.Count; i++)
				{
					 if (((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl() == cParentControl)
					 {
						  return true;
					 }
				}
				return false;
		  }

		  /// <summary>
		  /// Walks up the parent chain until it reaches a TabPage or the top control; the ref
		  /// argument ends on that control.
		  /// </summary>
		  private bool	IsTabPageControl(Control cTestedControl, ref Control cParentControl)
		  {
				cParentControl = cTestedControl;
				bool bReturnValue = false;
				while (cParentControl.Parent != null &&
					 cParentControl.GetType().ToString() != "System.Windows.Forms.TabPage")
				{
					 cParentControl = cParentControl.Parent;
				}
				if (cParentControl.GetType().ToString() == "System.Windows.Forms.TabPage")
				{
					 bReturnValue = true;
				}
				return bReturnValue;
		  }
		  

		  /// <summary>
		  /// Any control with children counts, as do empty TabPage, GroupBox, Panel and TabControl
		  /// instances.
		  /// </summary>
		  private bool	IsParent(Control cControl)
		  {
				if (cControl.HasChildren ||
					 cControl.GetType().ToString() == "System.Windows.Forms.TabPage" ||
					 cControl.GetType().ToString() == "System.Windows.Forms.GroupBox" ||
					 cControl.GetType().ToString() == "System.Windows.Forms.Panel" ||
					 cControl.GetType().ToString() == "System.Windows.Forms.TabControl")
				{
					 return true;
				}
				return false;
		  }

		  public bool		IsControlShiftPressed()
		  {
				return m_bControlKey;
		  }
		  
		  /// <summary>
		  /// Compares the exact runtime type name, so subclasses do not match; IsTemplate works the
		  /// same way.
		  /// </summary>
		  public bool		IsParentForm(Control cControl)
		  {
				if (cControl.GetType().ToString() != "ResNET.CPreviewParentForm")
				{
					 return false;
				}
				return true;
		  }
		  public bool		IsTemplate(Control cTrackControl)
		  {
				if (cTrackControl.GetType().ToString() != "ResNET.CPreviewForm")
				{
					 return false;
				}
				return true;
		  }

		  public void		SetControlKeyStatus(bool bControlKeyStatus)
		  {
				m_bControlKey = bControlKeyStatus;
		  }

		  /// <summary>
		  /// Moves the selection by one pixel as a unit. If any selected control would reach its
		  /// parent's edge, every tracker's m_iKeyMoveSize is set to 0 before MoveTrackerByKey and
		  /// back to 1 afterwards. Example: a control at X=1 and Keys.Left gives 1-1=0 &lt;= 0, so
		  /// the whole group holds.
		  /// </summary>
		  public void KeyControlMove(Keys kCode)
		  {
				if (kCode != Keys.None)
				{
					 try
					 {
						  bool bIsOnEnd = false;
						  for (int i=0; i<m_SelectedControls.Count; i++)
						  {
								Control cCurrentControl = ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
								int iStep = 1;
								if (kCode == Keys.Left)
								{
									 if(cCurrentControl.Location.X - iStep <= 0)
									 {
										  bIsOnEnd = true;
									 }
								}
								if (kCode == Keys.Right)
								{
									 if(cCurrentControl.Location.X + iStep + cCurrentControl.ClientSize.Width >= cCurrentControl.Parent.ClientSize.Width)
									 {
										  bIsOnEnd = true;
									 }
								}
								if (kCode == Keys.Up)
								{
									 if(cCurrentControl.Location.Y - iStep <= 0)
									 {
										  bIsOnEnd = true;
									 }
								}
								if (kCode == Keys.Down)
								{
									 if(cCurrentControl.Location.Y + iStep + cCurrentControl.ClientSize.Height >= cCurrentControl.Parent.ClientSize.Height)
									 {
										  bIsOnEnd = true;
									 }
								}
						  }
						  if (bIsOnEnd)
						  {
								for (int i=0; i<m_SelectedControls.Count; i++)
								{
									 ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).m_iKeyMoveSize = 0;
								}
						  }
						  for (int i=0; i<m_SelectedControls.Count; i++)
						  {
								Control cCurrentControl = ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl();
								if (!IsTemplate(cCurrentControl) &&
									 !IsParentForm(cCurrentControl) && 
									 !IsParentSelected(cCurrentControl.Parent))
								{
									 ((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).MoveTrackerByKey(kCode);
								}
						  }
						  for (int i=0; i<m_SelectedControls.Count; i++)
						  {
								((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).m_iKeyMoveSize = 1;
						  }
					 }
					 catch (System.Exception e)
					 {
						  System.Diagnostics.Trace.Write(e.Message + " KeyControlMove");
					 }
				}
				// Recorded even for Keys.None, which is what MouseUp checks before it treats a
				// release as a rubber-band selection.
				m_KeyPressed = kCode;
		  }

		  public int GetControlType()
		  {
				if(!m_bControlTracker)    return DIALOG;
				return CONTROL;
		  }

		  /// <summary>
		  /// Tells the parent window to activate the view. Failures are ignored.
		  /// </summary>
		  public void Activate()
		  {
				try
				{
					 if (m_iParentHandle > 0)
					 {
						  SendMessage(new IntPtr(m_iParentHandle), WM_NETACTIVETEVIEW, 0, 0);
					 }
				}
				catch(System.Exception)
				{
				}
		  }
		  /// <summary>
		  /// The control must be a key in m_SelectedControls. Controls whose parent is selected are
		  /// skipped, since that parent's tracker covers them.
		  /// </summary>
		  public void RecalculateTracker(Control cControl)
		  {
				if (cControl == null ||
					 IsParentSelected(cControl.Parent))
				{
					 return;
				}
				((CTracker)m_SelectedControls[cControl.Name]).RecalculateTracker();
		  }

		  public void ActivateContextMenu(System.Windows.Forms.MouseEventArgs e)
		  {
				try
				{
					 if (m_iParentHandle > 0)
					 {
						  SendMessage(new IntPtr(m_iParentHandle), WM_CONTEXTMENU, e.X, e.Y);
					 }
				}
				catch(System.Exception)
				{
				}
		  }

		  /// <summary>
		  /// Optionally refreshes every tracker, then sends WM_NETCONTROLSELECTED. Nothing is sent
		  /// when m_iParentHandle is not positive.
		  /// </summary>
		  public void ActivateControlSelection(bool bRecalculateTrackers)
		  {
				try
				{
					 if(m_iParentHandle > 0)
					 {
						  if (bRecalculateTrackers)
						  {
								try
								{
									 for (int i=0; i<m_SelectedControls.Count; i++)
									 {
										  RecalculateTracker(((CTracker)m_SelectedControls[m_SelectedControls.GetKey(i)]).GetTrackControl());
									 }
								}
								catch (System.Exception)
								{
								}
						  }
						  if (m_iParentHandle > 0)
						  {
								try
								{
									 System.Diagnostics.Trace.Write(" Current control: " + m_TrackControl.Name + "\n");
									 SendMessage(new IntPtr(m_iParentHandle), WM_NETCONTROLSELECTED, 0, 0);
								}
								catch (System.Exception e)
								{
									 System.Diagnostics.Trace.Write(e.Message + "\n");
								}
						  }
					 }
				}
				catch(System.Exception e)
				{
					 System.Diagnostics.Trace.Write(e.Message + " ActivateControlSelection");
				}
		  }
	 }
}
