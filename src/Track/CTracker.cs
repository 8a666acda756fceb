/*
 * Surrounds one control with four thin panels, placed in the control's parent, that draw a
 * selection frame with handle squares and turn mouse and key input into moves and resizes of that
 * control. Hovering with no button pressed hit-tests the handles in SetCursor and stores the
 * chosen handle in m_iType. A left-button drag then resizes through RectResize or moves through
 * MoveSelection. Every change ends in ChangeControlLocation and RecalculatePosition, so the panels
 * follow the control. Drag state (m_pFormPoint, m_pLastPoint, m_bMovingControl, m_bFromParent),
 * grid settings and the selection list live in the owning CRectTrack; bits 4 and 8 of the
 * control's inherited info decide whether it may move or resize.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;

namespace Track
{
	public class CTracker
	{
		//SPECIFIED ACCORDING TO hEXEDIT
		private const int MINIMAL_CONTROL_WIDTH = 3 ;
		/// <summary>
		/// Shift-Left and Shift-Up stop shrinking once width reaches 3 or height reaches 4, so
		/// these are the smallest sizes reachable from the keyboard.
		/// </summary>
		private const int MINIMAL_CONTROL_HEIGHT = 4 ;
		/// <summary>
		/// The four panels form the frame: top and bottom span the corners, while left and right
		/// cover only the control's height.
		/// </summary>
		private System.Windows.Forms.Panel m_Left;
		private System.Windows.Forms.Panel m_Top;
		private System.Windows.Forms.Panel m_Right;
		private System.Windows.Forms.Panel m_Bottom;
		/// <summary>
		/// The control being tracked. Its location and size drive all panel placement, and its
		/// runtime type name decides which handles are enabled.
		/// </summary>
		private System.Windows.Forms.Control m_TrackControl ;
		/// <summary>
		/// Pixels moved per arrow key in KeyDown. The constructor sets it to 1; Shift resizing in
		/// MoveTrackerByKey steps by 1 regardless of this value.
		/// </summary>
		public int m_iKeyMoveSize;
		/// <summary>
		/// Frame thickness, which is also the size of each handle square: it is the panels' width
		/// or height and the side of every hit-test and drawn handle.
		/// </summary>
		private int m_iTrackWidth;
		private int m_iTrackHeight;
		/// <summary>
		/// The current handle as an int-cast eType. SetCursor sets it while hovering, RectResize
		/// and MouseMove read it during a drag, and MouseUp resets it to NONE.
		/// </summary>
		private int m_iType;
		/// <summary>
		/// Set by MoveSelection and cleared at the end of every MouseMove, so it only marks that
		/// the current event moved the control.
		/// </summary>
		private bool m_bMoveTracker;
		/// <summary>
		/// Set by RectResize and cleared at the end of every MouseMove. While it is true,
		/// DrawRectFrame paints the frame without handle squares.
		/// </summary>
		private bool m_bResizeTracker;
		private bool m_bPrimaryGrab ;
		
		/// <summary>
		/// Holds the four panels so InvalidateTracker can refresh them. It is null after Delete.
		/// </summary>
		private System.Collections.ArrayList m_Controls;
		/// <summary>
		/// Screen cursor positions: during a drag m_MousePoint holds the previous position and
		/// m_pFormPosition the current one, and MoveSelection only recomputes the step when they
		/// differ.
		/// </summary>
		private System.Drawing.Point m_MousePoint;
		private System.Drawing.Point m_pFormPosition;
		/// <summary>
		/// Per-handle enable flags, computed once in the constructor by SetTrackGrab from the
		/// control's type.
		/// </summary>
		private sTRACK_GRAB m_TrackGrab ;
		private CRectTrack m_pTrackerParent ;

		/// <summary>
		/// Records the control's location at the time the tracker was built.
		/// </summary>
		public System.Drawing.Point m_PreviousLocation;
		[DllImport("user32.dll",EntryPoint="SetCursorPos",CharSet=CharSet.Auto)]
		public static extern bool SetCursorPos(int X,int Y);       
		
		/// <summary>
		/// Builds the four frame panels around the control, in the control's parent.
		/// </summary>
		public CTracker(int iTrackWidth, int iTrackHeight, Control pParent, Control pTrackControl, CRectTrack pTrackerParent)
		{
			// The order matters here: m_TrackControl must be set before SetTrackGrab reads its
			// type, and the panels must exist before RecalculatePosition places them.
			m_iTrackWidth = iTrackWidth;
			m_iTrackHeight = iTrackHeight;
			m_TrackControl = pTrackControl;
			m_pTrackerParent = pTrackerParent;
			m_iKeyMoveSize = 1;
			m_iType = (int) eType.NONE;
			m_bPrimaryGrab = true;
			m_PreviousLocation = pTrackControl.Location;
			SetTrackGrab();

			// Created before CreatePanel runs, because each panel is added to this list.
			m_Controls = new ArrayList();
			m_Left = CreatePanel(ResNET.STracker.LEFT, new PaintEventHandler(LeftPaint), pParent);
			m_Top = CreatePanel(ResNET.STracker.TOP, new PaintEventHandler(TopPaint), pParent);
			m_Right = CreatePanel(ResNET.STracker.RIGHT, new PaintEventHandler(RightPaint), pParent);
			m_Bottom = CreatePanel(ResNET.STracker.BOTTOM, new PaintEventHandler(BottomPaint), pParent);
			// Lays the new panels around the control's current bounds.
			RecalculatePosition(pTrackControl.Location, pTrackControl.Size);
		}//EndConstructor

		/// <summary>
		/// All four panels get the same mouse and key handlers, so those handlers tell the panels
		/// apart by the sender's Name. With a null parent the panel is built but never shown.
		/// BringToFront keeps it above its siblings, including the tracked control.
		/// </summary>
		private Panel CreatePanel(string strName, PaintEventHandler paintHandler, Control pParent)
		{
			Panel pPanel = new Panel();
			pPanel.Name = strName;
			pPanel.Tag = ResNET.STracker.TRACKER;
			pPanel.Paint += paintHandler;
			pPanel.MouseDown += new MouseEventHandler(MouseDown);
			pPanel.MouseUp += new MouseEventHandler(MouseUp);
			pPanel.MouseMove += new MouseEventHandler(MouseMove);
			pPanel.KeyDown += new KeyEventHandler(KeyDown);
			m_Controls.Add(pPanel);
			if(pParent != null)
			{
				pParent.Controls.Add(pPanel);
				pPanel.BringToFront();
			}//EndIf
			return pPanel;
		}//EndMethod CreatePanel

		/// <summary>
		/// Focuses the top panel so that its KeyDown handler receives arrow keys.
		/// </summary>
		public void SetFocus()
		{
			m_Top.Focus();
		}

		
		/// <summary>
		/// Hides and disposes all four panels and drops the list. Because m_Controls becomes null,
		/// InvalidateTracker must not be called on this tracker afterwards.
		/// </summary>
		public void Delete()
		{
			m_Left.Visible = false;
			m_Left.Dispose();
			m_Top.Visible = false;
			m_Top.Dispose();
			m_Right.Visible = false;
			m_Right.Dispose();
			m_Bottom.Visible = false;
			m_Bottom.Dispose();
			m_Controls.Clear();
			m_Controls = null;

		}//EndMethod Delete

		public System.Windows.Forms.Control GetTrackControl()
		{
			return m_TrackControl;
		}
		
		/// <summary>
		/// Refresh repaints each panel immediately. When bUpdateParent is set, Update also makes
		/// the parent process any paint it has pending.
		/// </summary>
		public void InvalidateTracker(bool bUpdateParent)
		{
			for(int i = 0 ; i < m_Controls.Count ; i++)
			{
				((Panel)m_Controls[i]).Refresh();
			}//EndFor

			if(m_TrackControl.Parent != null)
			{
				if(bUpdateParent)
				{
					m_TrackControl.Parent.Update();
				}//EndIf
			}//EndIf
		}//EndMethod InvalidateTracker

		/// <summary>
		/// Handles arrow keys sent from outside. With the owner's IsControlShiftPressed true it
		/// resizes the control by one pixel; otherwise it moves the control by m_iKeyMoveSize
		/// through KeyDown.
		/// </summary>
		public void MoveTrackerByKey(System.Windows.Forms.Keys kCode)
		{
			if(!m_pTrackerParent.m_bCanChangeDialogBox)
				return;
			bool bInheritMove = false;
			bool bInheritResize = false;
			// メニューでサイズ変更できるようにする
			uint inherit = this.GetInheritedInfo( m_TrackControl.Name );
			if( ( inherit & 4u ) != 0 )
				bInheritMove = true;
			if( ( inherit & 8u ) != 0 )
				bInheritResize = true;

			if(m_pTrackerParent.IsControlShiftPressed())
			{
				// Keyboard resizing is refused while several controls are selected.
				if(m_pTrackerParent.IsMultiSelection())
					return;

				if( ! bInheritResize )
					return;

				bool bMoveInstance = true ;
				switch (kCode)
				{
					//DOWN KEY
					case Keys.Down:
					{
						// Grows the control only if its bottom edge stays inside the parent. For
						// example, Y=10 and Height=20 in a parent 31 high gives 31 <= 31, so the
						// height becomes 21; the next press is refused.
						if((m_TrackControl.Location.Y+m_TrackControl.Height+1) <= m_TrackControl.Parent.Height)
						{
							// With BoundsSpecified.Height only the height changes; the zero x, y
							// and width arguments are ignored.
							m_TrackControl.SetBounds(0,0,0,m_TrackControl.Height+1,BoundsSpecified.Height);
						}//EndIf
					}break;
					
					//UP KEY
					case Keys.Up:
					{
						// Shrinks down to MINIMAL_CONTROL_HEIGHT. At the limit bMoveInstance is
						// cleared, so the panels are neither re-laid nor repainted.
						if(m_TrackControl.Height > MINIMAL_CONTROL_HEIGHT )
						{
							m_TrackControl.SetBounds(0,0,0,m_TrackControl.Height-1,BoundsSpecified.Height);
						}//EndIf
						else
						{
							bMoveInstance = false ;
						}//EndElse

					}break;
					
					//LEFT KEY
					case Keys.Left:
					{
						if(m_TrackControl.Width > MINIMAL_CONTROL_WIDTH) 
						{
							m_TrackControl.SetBounds(0,0,m_TrackControl.Width - 1,0,BoundsSpecified.Width);
						}//EndIf
						else
						{
							bMoveInstance = false ;
						}//EndElse

					}break;

					//RIGHT KEY
					case Keys.Right:
					{
						// Unlike Up and Left, a refused growth here leaves bMoveInstance true, so
						// the frame is still redrawn.
						if((m_TrackControl.Location.X+m_TrackControl.Width+1) <= m_TrackControl.Parent.Width) 
						{
							m_TrackControl.SetBounds(0,0,m_TrackControl.Width + 1,0,BoundsSpecified.Width);
						}//EndIf

					}break;

					// Keys other than the four arrows leave the control and the frame untouched.
					default:
						return;
				}//EndSwitch

				if(bMoveInstance)
				{
					// Passing false keeps the location and only re-lays the panels around the new
					// size.
					ChangeControlLocation(m_TrackControl.Location,false);
					InvalidateTracker(false);
				}//EndIf

			}//EndIf
			else
			{
				if( ! bInheritMove )
					return;
				// Delegates to the same move path that arrow keys on a focused panel use.
				KeyDown(kCode);
			}//EndElse
		}//EndMethod MoveTrackerByKey

		/// <summary>
		/// Public re-sync for callers that change the control's bounds directly.
		/// </summary>
		public void RecalculateTracker()
		{
			RecalculatePosition(m_TrackControl.Location,m_TrackControl.Size);
		}//EndMethod RecalculateTracker

		/// <summary>
		/// For a control at (50,40) sized 100x30 with a 7x7 frame, top goes at (43,33) sized 114x7,
		/// bottom at (43,70) sized 114x7, left at (43,40) sized 7x30 and right at (150,40) sized
		/// 7x30.
		/// </summary>
		private void RecalculatePosition(Point pLocation,Size sSize)
		{
			int iWidth = m_iTrackWidth ;
			int iHeight = m_iTrackHeight ;
			
			m_Top.Location = new Point((pLocation.X-iWidth),(pLocation.Y-iHeight));
			m_Top.Size = new Size((sSize.Width+(2*iWidth)),m_iTrackHeight);

			m_Bottom.Location = new Point((pLocation.X-iWidth),(pLocation.Y+sSize.Height));
			m_Bottom.Size = new Size((sSize.Width+(2*iWidth)),(iHeight));

			m_Left.Location = new Point((pLocation.X-iWidth),(pLocation.Y));
			m_Left.Size = new Size((iWidth),(sSize.Height));
			
			m_Right.Location = new Point((pLocation.X+sSize.Width),(pLocation.Y));
			m_Right.Size	= new Size((iWidth),(sSize.Height));

			if(m_TrackControl.Parent != null)
			{
				// Update flushes pending paint in the parent so the old frame area is redrawn
				// right away.
				m_TrackControl.Parent.Update();
			}//EndIf
		}//EndMethod RecalculatePosition

		/// <summary>
		/// Computes new bounds from the handle in m_iType and the pointer step from (oldX,oldY) to
		/// (X,Y) in parent client coordinates. Left and top handles move the origin and change the
		/// size oppositely, keeping the far edge fixed. Right and bottom handles change only the
		/// size. MOVE and NONE leave the bounds as they are.
		/// </summary>
		private void RectResize(int oldX, int oldY, int X, int Y, Control cResizeControl)
		{
			m_bResizeTracker = true ;
			int ix = cResizeControl.Location.X;
			int iy = cResizeControl.Location.Y;
			int iWidth = cResizeControl.Size.Width ;
			int iHeight = cResizeControl.Size.Height ;

			switch(m_iType)
			{
				//LEFT TOP
				case (int) eType.LEFT_TOP:
				{
					// Both branches give ix += X-oldX and iWidth -= X-oldX. For example, oldX=50
					// and X=45 move ix from 50 to 45 and widen 100 to 105, so the right edge stays
					// at 150.
					if( oldX > X )
					{
						ix -= ( oldX - X );
						iWidth += oldX - X;
					}
					else
					{
						ix += X - oldX;
						iWidth -= X - oldX;
					}
					if(oldY > Y)
					{
						iy -= (oldY - Y);
						iHeight += oldY - Y;
					}
					else
					{
						iy += Y - oldY;
						iHeight -= Y - oldY;
					}
				}break;
				
				//TOP MIDDLE
				case (int) eType.TOP:
				{
					if(oldY > Y)
					{
						iy -= (oldY - Y);
						iHeight += oldY - Y;
					}
					else
					{
						iy += Y - oldY;
						iHeight -= Y - oldY;
					}
				}break;
				
				//RIGHT TOP
				case (int) eType.RIGHT_TOP:
				{
					if(oldY > Y)
					{
						iy -= (oldY - Y);
						iHeight += oldY - Y;
					}
					else
					{
						iy += Y - oldY;
						iHeight -= Y - oldY;
					}
					if(oldX > X)
					{
						iWidth -= oldX - X;
					}
					else
					{
						iWidth += X - oldX;
					}
				}break;
				
				//RIGHT MIDDLE
				case (int) eType.RIGHT:
				{
					if(oldX > X)
					{
						iWidth -= oldX - X;
					}
					else
					{
						iWidth += X - oldX;
					}
				}break;
				
				//RIGHT BOTTOM
				case (int) eType.RIGHT_BOTTOM:
				{
					if(oldX > X)
					{
						iWidth -= oldX - X;
					}
					else
					{
						iWidth += X - oldX;
					}
					if(oldY > Y)
					{
						iHeight -= oldY - Y;
					}
					else
					{
						iHeight += Y - oldY;
					}
				}break;
				
				//BOTTOM MIDDLE
				case (int) eType.BOTTOM:
				{
					if(oldY > Y)
					{
						iHeight -= oldY - Y;
					}
					else
					{
						iHeight += Y - oldY;
					}
				}break;
				
				//LEFT BOTTOM
				case (int) eType.LEFT_BOTTOM:
				{
					if(oldX > X)
					{
						ix -= (oldX - X);
						iWidth += oldX - X;
					}
					else
					{
						ix += X - oldX;
						iWidth -= X - oldX;
					}
					if(oldY > Y)
					{
						iHeight -= oldY - Y;
					}
					else
					{
						iHeight += Y - oldY;
					}
				}break;
				
				//LEFT MIDDLE
				case (int) eType.LEFT:
				{
					if(oldX > X)
					{
						ix -= (oldX - X);
						iWidth += oldX - X;
					}
					else
					{
						ix += X - oldX;
						iWidth -= X - oldX;
					}
				}break;
				
				//SELECT ALL
				case (int) eType.MOVE:
				{

				}break;
				
				//DEFAULT
				case (int) eType.NONE:
				{

				}break;
			}//EndSwitch

			// Clamps at the parent's left edge without moving the right edge: ix=-3 with width 105
			// becomes ix=0 with width 102.
			if(ix <= 0)
			{
				iWidth += ix ;
				ix = 0 ;
			}//EndIf
			
			if(iy <= 0)
			{
				iHeight += iy ;
				iy = 0;
			}//EndIf

			// A 1x1 grid when the grid is hidden makes every snap below a no-op.
			Size sNewGridSize = new Size(1,1);
			if(m_pTrackerParent.IsGridShow())
			{
				sNewGridSize = m_pTrackerParent.GetGridSize();
			}//EndIf

			// When the left edge moved, it only snaps if ix lies on a grid line or the pointer
			// jumped more than one cell; otherwise x and width revert. For example, with grid 8
			// and x=40, X=37 gives ix=37, remainder 5, so it reverts; X=32 gives ix=32, remainder
			// 0, so width becomes 100+(40-32)=108.
			if(ix != cResizeControl.Location.X)
			{
				if( ( ix%sNewGridSize.Width==0 ) || (System.Math.Abs(oldX-X) > sNewGridSize.Width))
				{
					ix = ((ix/sNewGridSize.Width)*sNewGridSize.Width);
					int ixDiff = oldX - ix ;
					iWidth = cResizeControl.Size.Width + ixDiff;
				}
				else
				{
					iWidth = cResizeControl.Size.Width ;
					ix = cResizeControl.Location.X ;
				}//EndElse
			}//EndIf
			else
			{
				// With the left edge unchanged, the width is cut down to a grid multiple: with
				// grid 8, a width of 107 becomes 104.
				iWidth = ((iWidth/sNewGridSize.Width)*sNewGridSize.Width);
			}//EndElse

			// The same rule applied vertically, with oldY and the height.
			if(iy != cResizeControl.Location.Y)
			{
				if( (iy%sNewGridSize.Height==0) || (System.Math.Abs(oldY-Y) > sNewGridSize.Height))
				{
					iy = ((iy/sNewGridSize.Height)*sNewGridSize.Height);
					int iyDiff = oldY - iy ;
					iHeight = cResizeControl.Size.Height + iyDiff;
				}
				else
				{
					iHeight = cResizeControl.Size.Height;
					iy = cResizeControl.Location.Y ;
				}//EndElse
			}//EndIf
			else
			{
				iHeight = ((iHeight/sNewGridSize.Height)*sNewGridSize.Height);
			}//EndElse
			
			// The size is set first, then ChangeControlLocation moves the control and re-lays the
			// panels around the final bounds.
			cResizeControl.Size = new Size(iWidth,iHeight);
			ChangeControlLocation(new Point(ix,iy),true);

		}//EndMethod RectResize

		/// <summary>
		/// Decides whether a handle is enabled, comparing the control's exact runtime type name, so
		/// subclasses match only if listed. For listed types the handle is disabled, except for a
		/// multiline CTextBoxNET or a ToolBar with AutoSize off. RIGHT is always enabled, and types
		/// not named here get every handle.
		/// </summary>
		private bool IsTrackGrab( eType eTYPE	)
		{	
			// 混合で使用しているコントロールにはResize, Moveを適用しない.
			switch (eTYPE)
			{
				case eType.LEFT_TOP:
					// The top-left and top lists also include the two preview form types and Form,
					// so a form's top edge cannot be dragged.
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "ResNET.CPreviewForm":
						case "ResNET.CPreviewParentForm":
						case "System.Windows.Forms.Form":
						case "System.Windows.Forms.MonthCalendar":
						case "System.Windows.Forms.DateTimePicker":
						case "System.Windows.Forms.TrackBar":
						case "FocusControl.CTextBoxNET":
						case "System.Windows.Forms.DomainUpDown":
						case "FocusControl.CDomainUpDownNET":
						case "System.Windows.Forms.ComboBox":
						case "FocusControl.CComboBoxResNET":
						case "System.Windows.Forms.ToolBar":
							if( m_TrackControl.GetType().ToString() == "FocusControl.CTextBoxNET" && ((TextBox)m_TrackControl).Multiline )
								return true;
							if( m_TrackControl.GetType().ToString() == "System.Windows.Forms.ToolBar" && !((ToolBar)m_TrackControl).AutoSize )
								return true;
							return false;
					}
					break;
				case eType.TOP:
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "ResNET.CPreviewParentForm":
						case "ResNET.CPreviewForm":
						case "System.Windows.Forms.Form":
						case "System.Windows.Forms.MonthCalendar":
						case "System.Windows.Forms.DateTimePicker":
						case "System.Windows.Forms.TrackBar":
						case "FocusControl.CTextBoxNET":
						case "System.Windows.Forms.DomainUpDown":
						case "FocusControl.CDomainUpDownNET":
						case "System.Windows.Forms.ComboBox":
						case "FocusControl.CComboBoxResNET":
						case "System.Windows.Forms.ToolBar":
							if( m_TrackControl.GetType().ToString() == "FocusControl.CTextBoxNET" && ((TextBox)m_TrackControl).Multiline )
								return true;
							if( m_TrackControl.GetType().ToString() == "System.Windows.Forms.ToolBar" && !((ToolBar)m_TrackControl).AutoSize )
								return true;
							return false;
					}//EndSwitch
					break;
				// Right-top and left-bottom omit the parent preview form and Form but keep
				// CPreviewForm and MonthCalendar.
				case eType.RIGHT_TOP:
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "ResNET.CPreviewForm":
						case "System.Windows.Forms.MonthCalendar":
						case "System.Windows.Forms.DateTimePicker":
						case "System.Windows.Forms.TrackBar":
						case "FocusControl.CTextBoxNET":
						case "System.Windows.Forms.DomainUpDown":
						case "FocusControl.CDomainUpDownNET":
						case "System.Windows.Forms.ComboBox":
						case "FocusControl.CComboBoxResNET":
						case "System.Windows.Forms.ToolBar":
							if( m_TrackControl.GetType().ToString() == "FocusControl.CTextBoxNET" && ((TextBox)m_TrackControl).Multiline )
								return true;
							if( m_TrackControl.GetType().ToString() == "System.Windows.Forms.ToolBar" && !((ToolBar)m_TrackControl).AutoSize )
								return true;
							return false;
					}
					break;
				case eType.RIGHT:
					break;
				// Bottom-right and bottom drop the forms and MonthCalendar, leaving only the
				// single-line style controls restricted.
				case eType.RIGHT_BOTTOM:
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "System.Windows.Forms.DateTimePicker":
						case "System.Windows.Forms.TrackBar":
						case "FocusControl.CTextBoxNET":
						case "System.Windows.Forms.DomainUpDown":
						case "FocusControl.CDomainUpDownNET":
						case "System.Windows.Forms.ComboBox":
						case "FocusControl.CComboBoxResNET":
						case "System.Windows.Forms.ToolBar":
							if( m_TrackControl.GetType().ToString() == "FocusControl.CTextBoxNET" && ((TextBox)m_TrackControl).Multiline )
								return true;
							if( m_TrackControl.GetType().ToString() == "System.Windows.Forms.ToolBar" && !((ToolBar)m_TrackControl).AutoSize )
								return true;
							return false;
					}			
					break;
				case eType.BOTTOM:
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "System.Windows.Forms.DateTimePicker":
						case "System.Windows.Forms.TrackBar":
						case "FocusControl.CTextBoxNET":
						case "System.Windows.Forms.DomainUpDown":
						case "FocusControl.CDomainUpDownNET":
						case "System.Windows.Forms.ComboBox":
						case "FocusControl.CComboBoxResNET":
						case "System.Windows.Forms.ToolBar":
							if( m_TrackControl.GetType().ToString() == "FocusControl.CTextBoxNET" && ((TextBox)m_TrackControl).Multiline )
								return true;
							if( m_TrackControl.GetType().ToString() == "System.Windows.Forms.ToolBar" && !((ToolBar)m_TrackControl).AutoSize )
								return true;
							return false;
					}
					break;
				case eType.LEFT_BOTTOM:
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "ResNET.CPreviewForm":
						case "System.Windows.Forms.MonthCalendar":
						case "System.Windows.Forms.DateTimePicker":
						case "System.Windows.Forms.TrackBar":
						case "FocusControl.CTextBoxNET":
						case "System.Windows.Forms.DomainUpDown":
						case "FocusControl.CDomainUpDownNET":
						case "System.Windows.Forms.ComboBox":
						case "FocusControl.CComboBoxResNET":
						case "System.Windows.Forms.ToolBar":
							if( m_TrackControl.GetType().ToString() == "FocusControl.CTextBoxNET" && ((TextBox)m_TrackControl).Multiline )
								return true;
							if( m_TrackControl.GetType().ToString() == "System.Windows.Forms.ToolBar" && !((ToolBar)m_TrackControl).AutoSize )
								return true;
							return false;
					}
					break;
				// The left handle is disabled only for these two types, with no multiline or
				// AutoSize exception.
				case eType.LEFT:
					switch ( m_TrackControl.GetType().ToString() )
					{
						case "ResNET.CPreviewForm":
						case "System.Windows.Forms.MonthCalendar":
							return false;
					}
					break;
			}
			return true;
		}//EndMethod IsTrackGrab

		/// <summary>
		/// Runs only from the constructor, so later changes to Multiline or AutoSize do not change
		/// which handles are enabled.
		/// </summary>
		private void SetTrackGrab()
		{
			m_TrackGrab.bLEFT_TOP = IsTrackGrab(eType.LEFT_TOP)		;		
			m_TrackGrab.bTOP = IsTrackGrab(eType.TOP)				;
			m_TrackGrab.bRIGHT_TOP = IsTrackGrab(eType.RIGHT_TOP)	;
			m_TrackGrab.bRIGHT = IsTrackGrab(eType.RIGHT)			;		
			m_TrackGrab.bRIGHT_BOTTOM = IsTrackGrab(eType.RIGHT_BOTTOM);
			m_TrackGrab.bBOTTOM = IsTrackGrab(eType.BOTTOM)			;			
			m_TrackGrab.bLEFT_BOTTOM = IsTrackGrab(eType.LEFT_BOTTOM);
			m_TrackGrab.bLEFT = IsTrackGrab(eType.LEFT)				;		
		}//EndMethod SetTrackGrab

		/// <summary>
		/// Hit-tests the point against the handle squares on the given frame panel. It sets m_iType
		/// (an eType: a handle, MOVE or NONE) and returns the matching cursor. A disabled handle
		/// sets NONE, so dragging it does nothing.
		/// </summary>
		private System.Windows.Forms.Cursor SetCursor(System.Drawing.Point point,System.Drawing.Rectangle	rcDrawRect,System.Windows.Forms.Panel pPanel)
		{
			// With several controls selected, every point on the frame means a move.
			if(m_pTrackerParent.IsMultiSelection())
			{
				m_iType = (int) eType.MOVE ;
				return System.Windows.Forms.Cursors.SizeAll;
			}//EndIf

			int iWidth = m_iTrackWidth ;
			int iHeight = m_iTrackHeight ;

			int left    = rcDrawRect.Left;
			int width   = rcDrawRect.Width;
			int top     = rcDrawRect.Top;
			int height  = rcDrawRect.Height;
			int xmiddle = rcDrawRect.Left  + rcDrawRect.Width  / 2;
			int ymiddle = rcDrawRect.Top + rcDrawRect.Height / 2 ;

			Rectangle rcMidleft = new Rectangle( 0 , 0 , 0 , 0 );
			Rectangle rcMidright = new Rectangle( 0 , 0 , 0 , 0 );

			Rectangle rcTopRight = new Rectangle( 0 , 0 , 0 , 0 );
			Rectangle rcTopMiddle = new Rectangle( 0 , 0 , 0 , 0 );
			Rectangle rcTopLeft = new Rectangle( 0 , 0 , 0 , 0 );

			Rectangle rcBottomRight = new Rectangle( 0 , 0 , 0 , 0 );
			Rectangle rcBottomMiddle = new Rectangle( 0 , 0 , 0 , 0 );
			Rectangle rcBottomLeft = new Rectangle( 0 , 0 , 0 , 0 );

			// Panels are identified by Name, so only the handle rectangles of the sender panel get
			// a size; the others stay empty and never contain the point.
			if(pPanel.Name == m_Left.Name)
			{
				// For a left panel 30 high with a 7x7 frame, ymiddle is 15, so the handle covers y
				// 12 through 18.
				rcMidleft  = new Rectangle(left, ymiddle - iHeight/2, iWidth, iHeight);
			}//EndIf
			else
			if(pPanel.Name == m_Right.Name)
			{	
				rcMidright = new Rectangle(left, ymiddle - iHeight/2, iWidth, iHeight);
			}//EndIf
			else
			if(pPanel.Name == m_Top.Name)
			{
				rcTopLeft   = new Rectangle(left	, 0, iWidth, iHeight);
				rcTopMiddle = new Rectangle(xmiddle - iWidth / 2, top, iWidth, iHeight);
				rcTopRight  = new Rectangle(width - iWidth, 0, iWidth, iHeight);
			}//EndIf
			else
			if(pPanel.Name == m_Bottom.Name)
			{
				rcBottomLeft   = new Rectangle(left, 0, iWidth, iHeight);
				rcBottomMiddle = new Rectangle(xmiddle - iWidth / 2, top, iWidth, iHeight);
				rcBottomRight  = new Rectangle(width - iWidth, 0, iWidth, iHeight);
			}//EndIf

			// Side-middle handles are tested before the corners. A point on the frame outside
			// every handle falls through to MOVE.
			if(rcMidleft.Contains(point)) 
			{
				// A disabled handle yields NONE, which MouseMove ignores, and the default cursor
				// shows it cannot be dragged.
				if( !m_TrackGrab.bLEFT )
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.LEFT;
				return System.Windows.Forms.Cursors.SizeWE;
			}//EndIf
			else 
			if (rcMidright.Contains(point))
			{
				if(!m_TrackGrab.bRIGHT)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.RIGHT;
				return System.Windows.Forms.Cursors.SizeWE;
			}//EndIf
			else 
			if (rcTopMiddle.Contains(point)) 
			{
				if(!m_TrackGrab.bTOP)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.TOP;
				return System.Windows.Forms.Cursors.SizeNS;
			}//EndIf
			else 
			if (rcBottomMiddle.Contains(point)) 
			{
				if(!m_TrackGrab.bBOTTOM)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.BOTTOM;
				return System.Windows.Forms.Cursors.SizeNS;
			}//EndIf
			else 
			if (rcTopLeft.Contains(point)) 
			{
				if(!m_TrackGrab.bLEFT_TOP)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.LEFT_TOP;
				return System.Windows.Forms.Cursors.SizeNWSE;
			}//EndIf
			else 
			if (rcBottomLeft.Contains(point)) 
			{
				if(!m_TrackGrab.bLEFT_BOTTOM)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.LEFT_BOTTOM;
				return System.Windows.Forms.Cursors.SizeNESW;
			}//EndIf
			else 
			if(rcTopRight.Contains(point))
			{
				if(!m_TrackGrab.bRIGHT_TOP)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.RIGHT_TOP;
				return System.Windows.Forms.Cursors.SizeNESW;
			}//EndIf
			else 
			if(rcBottomRight.Contains(point))
			{	
				if(!m_TrackGrab.bRIGHT_BOTTOM)
				{
					m_iType = (int) eType.NONE;
					return System.Windows.Forms.Cursors.Default ;
				}//EndIf
				m_iType = (int) eType.RIGHT_BOTTOM;
				return System.Windows.Forms.Cursors.SizeNWSE;
			}//EndIf
			else
			{
				m_iType = (int) eType.MOVE ;
				return System.Windows.Forms.Cursors.SizeAll;
			}//EndElse
		}//EndMethod SetCursor

		/// <summary>
		/// Both cursor fields get the same screen position, which MouseMove reads as no movement
		/// yet. With the grid shown, the control is first snapped to the nearest grid point on both
		/// axes.
		/// </summary>
		private void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_MousePoint   = System.Windows.Forms.Cursor.Position ;
			m_pFormPosition 	= System.Windows.Forms.Cursor.Position ;

			m_bResizeTracker = false ; 
			// 若干コントロールを動かすと、リサイズだけのつもりだったのが
			// 移動が発生するので、とりあえずリサイズ優先とする
			m_pTrackerParent.m_bMovingControl = false;	// resize is first priority

			if(m_pTrackerParent.IsGridShow())
			{
				m_TrackControl.Location = GetGridMatch(m_TrackControl.Location,1,1);
			}//EndIf
			// The grab offset inside the control. MoveSelection subtracts it so the grabbed point
			// stays under the cursor.
			m_pTrackerParent.m_pLastPoint = m_TrackControl.PointToClient(System.Windows.Forms.Cursor.Position) ;
			
			m_pTrackerParent.m_bFromParent = false ;
			// The cursor in parent client coordinates; it becomes the starting point that
			// RectResize measures from.
			m_pTrackerParent.m_pFormPoint = m_pTrackerParent.GetTrackControl().Parent.PointToClient( System.Windows.Forms.Cursor.Position);
			m_TrackControl.Parent.Focus();
			InvalidateTracker(true);
		}//EndMethod MouseDown

		/// <summary>
		/// Ends a drag: clears the handle and the drag flags, then lets the owner re-activate its
		/// selection handling and repaint.
		/// </summary>
		private void MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_iType = (int) eType.NONE ;
			m_bResizeTracker = false ;
			m_pTrackerParent.m_bMovingControl = false;
			m_pTrackerParent.ActivateControlSelection(true);

			m_pTrackerParent.m_bMovingControl = false;	// 予定より遅れたマウス移動を防止する

			InvalidateTracker(true);
			m_pTrackerParent.Activate();
		}//EndMethod MouseUp
		
		/// <summary>
		/// Does a linear search of the owner's sItems by szIDName against the control's Name, where
		/// the first match wins. Returning 0 for no match forbids both move and resize.
		/// </summary>
		private uint GetInheritedInfo( string name )
		{
			for( int i=0; i<m_pTrackerParent.sItems.Length; i++ )
			{
				if( m_pTrackerParent.sItems[i].szIDName == name )
				{
					return m_pTrackerParent.sItems[i].uInheritedInfo;
				}
			}
			return 0;
		}

		/// <summary>
		/// Has two modes: with the left button pressed it drags using the handle chosen while
		/// hovering; with no button it re-runs the hover hit-test and sets the panel's cursor.
		/// </summary>
		private void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Returns at once once the owner has turned dialog editing off.
			if( !m_pTrackerParent.m_bCanChangeDialogBox )	// テンプレートを読み込んだか、選択肢が押されたらリサイズできなくなる
				return ;

			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// コントロールの属性でリサイズ、移動を制御
				bool bInheritMove = false;
				bool bInheritResize = false;
				uint inherit = this.GetInheritedInfo( m_TrackControl.Name );
				if( ( inherit & 4u ) != 0 )
					bInheritMove = true;
				if( ( inherit & 8u ) != 0 )
					bInheritResize = true;

				// With the reset below, this makes m_pFormPosition the current cursor and
				// m_MousePoint the previous one on each event, so MoveSelection sees only the step
				// since the last event.
				if(m_MousePoint == m_pFormPosition || m_pFormPosition == new Point(0,0))
				{	
					m_pFormPosition = System.Windows.Forms.Cursor.Position;
				}//EndIf

				if(m_iType == (int) eType.MOVE)//CLICK MIDDLE
				{
					if( ! bInheritMove )
						return;

					MoveSelection(sender, System.Windows.Forms.Cursor.Position);
				}//EndIf

				else
				if(m_iType != (int) eType.NONE)
				{
					if( ! bInheritResize )
						return;

					// The new point is in parent client coordinates, and the old point is the
					// owner's stored form point.
					Point newPoint = m_TrackControl.Parent.PointToClient(System.Windows.Forms.Cursor.Position) ;
					Point oldPoint = m_pTrackerParent.m_pFormPoint;

					RectResize(oldPoint.X,oldPoint.Y,newPoint.X,newPoint.Y,m_TrackControl);
					RecalculatePosition(m_TrackControl.Location,m_TrackControl.Size);
					InvalidateTracker(false);

					// After each resize step the form point is moved onto the dragged edge or
					// corner of the new bounds, not onto the cursor. The next step is then
					// measured from the edge, so a snap refused in RectResize keeps accumulating
					// until it reaches a grid line.
					if(((Control)sender).Name == m_Top.Name)
					{
						if(m_iType == (int) eType.RIGHT_TOP)
						{	
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X + m_TrackControl.Width ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y ;					
						}
						else
						if(m_iType == (int) eType.TOP)
						{
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X + m_TrackControl.Width/2 ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y ;
						}
						else
						if(m_iType == (int) eType.LEFT_TOP)
						{
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y ;					
						}
					}//EndIf

					if(((Control)sender).Name == m_Left.Name)
					{
						if(m_iType == (int) eType.LEFT)
						{	
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y ;					
						}
					}//EndIf

					if(((Control)sender).Name == m_Bottom.Name)
					{
						if(m_iType == (int) eType.LEFT_BOTTOM)
						{	
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y + m_TrackControl.Height ;					
						}
						else
						if(m_iType == (int) eType.BOTTOM)
						{
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X + m_TrackControl.Width/2 ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y + m_TrackControl.Height;
						}
						else
						if(m_iType == (int) eType.RIGHT_BOTTOM)
						{
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X + m_TrackControl.Width ;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y + m_TrackControl.Height;					
						}
					}//EndIf

					if(((Control)sender).Name == m_Right.Name)
					{
						if(m_iType == (int) eType.RIGHT)
						{	
							// For the right handle the reference becomes the middle of the right
							// edge: x+width and y+height/2.
							m_pTrackerParent.m_pFormPoint.X = m_TrackControl.Location.X + m_TrackControl.Width;
							m_pTrackerParent.m_pFormPoint.Y = m_TrackControl.Location.Y + m_TrackControl.Height/2  ;					
						}
					}//EndIf
				}//EndIf
				m_MousePoint = m_pFormPosition;
			}//EndIf
			else
			{
				// With no button held, any move flag from the last event re-lays the panels, and a
				// finished resize clears the handle before the hover test sets it again.
				m_pTrackerParent.m_bMovingControl = false;
				if(m_bMoveTracker)
				{
					RecalculatePosition(m_TrackControl.Location,m_TrackControl.Size);
				}//EndIf
				else
				if(m_bResizeTracker)
				{
					m_iType = (int) eType.NONE ;
				}//EndIf
				((Panel)sender).Cursor = SetCursor(
					new Point(e.X,e.Y),
					new Rectangle(
					new Point(0,0),((Panel)sender).Size),(Panel)sender);
			}//EndElse
			// Cleared at the end of every event, so both flags describe only the event that set
			// them.
			m_bMoveTracker = false ;
			m_bResizeTracker = false;
		}//EndMethod MouseMove
		
		/// <summary>
		/// Moves the selection for a drag in the middle of the frame (MOVE), from m_MousePoint to
		/// m_pFormPosition, with the cursor at pCursor in screen coordinates.
		/// </summary>
		private void MoveSelection(object sender, Point pCursor)
		{
			// A CPreviewForm is never moved by dragging.
			if (m_TrackControl.GetType().ToString() != "ResNET.CPreviewForm" )	// use old frame size, gridsize == 1 in menu dialog
			{
				m_pTrackerParent.m_bMovingControl = m_bMoveTracker = true ;
				// Skips the step when no previous position is recorded (0,0).
				if(m_MousePoint.X != 0 || m_MousePoint.Y != 0)
				{
					int ixDiff = m_pFormPosition.X - m_MousePoint.X ;
					int iyDiff = m_pFormPosition.Y - m_MousePoint.Y ;

					Point ptFormPoint = m_TrackControl.Parent.PointToClient(pCursor) ;

					// The step is recomputed as cursor minus (control origin plus grab offset), so
					// the grab point lands under the cursor. For example, a control at (50,40)
					// with offset (10,5) and the cursor at (70,48) gives a step of (10,3). When
					// the drag began on the parent (m_bFromParent), the sender's position is used
					// instead.
					if(m_pTrackerParent.IsMultiSelection())
					{
						if(ixDiff != 0 || iyDiff != 0)
						{
							if(!m_pTrackerParent.m_bFromParent)
							{	
								ixDiff = ptFormPoint.X - (m_TrackControl.Location.X + m_pTrackerParent.m_pLastPoint.X) ;
								iyDiff = ptFormPoint.Y - (m_TrackControl.Location.Y + m_pTrackerParent.m_pLastPoint.Y) ;
							}//EndIf
							else
							{
								ptFormPoint = ((Control)sender).Parent.PointToClient( pCursor ) ;
								ixDiff = ptFormPoint.X - 
									(((Control)sender).Location.X + m_pTrackerParent.m_pLastPoint.X) ;

								iyDiff = ptFormPoint.Y - 
									(((Control)sender).Location.Y + m_pTrackerParent.m_pLastPoint.Y) ;
							}//EndElse
						}//EndIf
					}//EndIf
					else
					{
						if(ixDiff != 0 || iyDiff != 0)
						{
							ixDiff = ptFormPoint.X - 
								(m_pTrackerParent.GetTrackControl().Location.X + m_pTrackerParent.m_pLastPoint.X) ;

							iyDiff = ptFormPoint.Y - 
								(m_pTrackerParent.GetTrackControl().Location.Y + m_pTrackerParent.m_pLastPoint.Y) ;
						}//EndIf
					}//EndElse

					if(!m_pTrackerParent.IsMultiSelection())
					{
						// Each selected control can shrink the shared step so that it stays inside
						// its parent's client area. For example, a control at x=2 with a step of
						// -5 limits the step to -2. In this single-selection branch only this
						// control is moved afterwards.
						for(int iIndex = 0 ; iIndex < m_pTrackerParent.m_SelectedControls.Count ; iIndex++)
						{
							Control cControl = 
								(
								(CTracker)m_pTrackerParent.m_SelectedControls[m_pTrackerParent.m_SelectedControls.GetKey(iIndex)]).GetTrackControl();

							if( (cControl.Location.X + ixDiff) < 0)
							{
								ixDiff = cControl.Location.X * -1;
							}//EndIf

							if( (cControl.Location.X + ixDiff + cControl.ClientSize.Width) > cControl.Parent.ClientSize.Width)
							{	
								ixDiff = cControl.Parent.ClientSize.Width - 
									(cControl.Location.X+(cControl.ClientSize.Width));
							}//EndIf

							if( (cControl.Location.Y + iyDiff) < 0)
							{
								iyDiff = cControl.Location.Y * -1;
							}//EndIf

							if( (cControl.Location.Y + iyDiff + cControl.ClientSize.Height) > cControl.Parent.ClientSize.Height)
							{
								iyDiff = cControl.Parent.ClientSize.Height - 
									(cControl.Location.Y+(cControl.ClientSize.Height));
							}//EndIf
						}//EndFor						
						
						Point rPoint =
							new Point(	m_TrackControl.Location.X+ixDiff,
							m_TrackControl.Location.Y+iyDiff);

						// Snaps only the axes with a nonzero step, rounding to the nearest grid
						// line.
						if( m_pTrackerParent.IsGridShow() )
						{
							if(ixDiff != 0 || iyDiff != 0)
							{
								rPoint = GetGridMatch(rPoint,ixDiff,iyDiff);
							}//EndIf
						}//EndIf

						ChangeControlLocation( rPoint, true );
					}//EndIf
					else
					{
						// The same clamping as above, applied before the whole multi-selection is
						// moved.
						for(int iIndex = 0 ; iIndex < m_pTrackerParent.m_SelectedControls.Count ; iIndex++)
						{
							Control cControl = 
								(
								(CTracker)m_pTrackerParent.m_SelectedControls[m_pTrackerParent.m_SelectedControls.GetKey(iIndex)]).GetTrackControl();

							if( (cControl.Location.X + ixDiff) < 0)
							{
								ixDiff = cControl.Location.X * -1;
							}//EndIf

							if( (cControl.Location.X + ixDiff + cControl.ClientSize.Width) > cControl.Parent.ClientSize.Width)
							{	
								ixDiff = cControl.Parent.ClientSize.Width - 
									(cControl.Location.X+(cControl.ClientSize.Width));
							}//EndIf

							if( (cControl.Location.Y + iyDiff) < 0)
							{
								iyDiff = cControl.Location.Y * -1;
							}//EndIf

							if( (cControl.Location.Y + iyDiff + cControl.ClientSize.Height) > cControl.Parent.ClientSize.Height)
							{
								iyDiff = cControl.Parent.ClientSize.Height - 
									(cControl.Location.Y+(cControl.ClientSize.Height));
							}//EndIf
						}//EndFor
						
						for(int iIndex = 0 ; iIndex < m_pTrackerParent.m_SelectedControls.Count ; iIndex++)
						{
							Control cControl = 
								(
								(CTracker)m_pTrackerParent.m_SelectedControls[m_pTrackerParent.m_SelectedControls.GetKey(iIndex)]).GetTrackControl();

							// Templates, parent forms and controls whose parent is also selected
							// are skipped; a control with a selected parent moves with that
							// parent.
							if(!m_pTrackerParent.IsTemplate(cControl))
							{
								if(!m_pTrackerParent.IsParentForm(cControl))
								{
									if(!m_pTrackerParent.IsParentSelected(cControl.Parent))
									{
										Point rPoint =
											new Point(	cControl.Location.X+ixDiff,
											cControl.Location.Y+iyDiff);
										if( m_pTrackerParent.IsGridShow() )
										{
											if(ixDiff != 0 || iyDiff != 0)
											{
												rPoint = GetGridMatch(rPoint,ixDiff,iyDiff);
											}//EndIf
										}//EndIf
									
										((CTracker)m_pTrackerParent.m_SelectedControls[m_pTrackerParent.m_SelectedControls.GetKey(iIndex)]).ChangeControlLocation( rPoint, true );
									}
								}//EndIf
							}//EndIf
						}//EndFor
					}//EndElse
				}//EndIf
			}//EndIf
		}//EndMethod MoveSelection

		/// <summary>
		/// Drags the control itself: the move that a press in the middle of the frame makes, from the
		/// cursor position pFrom to pTo.
		/// </summary>
		public void MoveTracker(object sender, System.Windows.Forms.MouseEventArgs e, Point pFrom, Point pTo)
		{
			// Needs dialog editing enabled and move bit 4 in the control's inherited info.
			if( !m_pTrackerParent.m_bCanChangeDialogBox || ( this.GetInheritedInfo( m_TrackControl.Name ) & 4u ) == 0 )
				return;
			m_iType = (int) eType.MOVE;
			m_MousePoint = pFrom;
			m_pFormPosition = pTo;
			MoveSelection(sender, pTo);
			// Records pTo as the previous position so that the next call measures only its own
			// step.
			m_MousePoint = m_pFormPosition;
		}//EndMethod MoveTracker

		/// <summary>
		/// Rounds each axis to the nearest grid multiple when its step argument is nonzero. A
		/// remainder of exactly half rounds down: with grid 8, x=13 gives 16 while x=12 gives 8.
		/// </summary>
		private System.Drawing.Point GetGridMatch(Point rPoint, int iSizeX, int iSizeY)
		{
			Point pMatchPoint = rPoint;
			Size sGridSize = m_pTrackerParent.GetGridSize();

			int xCells = (rPoint.X/sGridSize.Width);
			int xmod = (rPoint.X % sGridSize.Width );
			if(iSizeX != 0)
				pMatchPoint.X = (sGridSize.Width*(xCells + System.Convert.ToInt32( xmod > (sGridSize.Width/2))));

			int yCells = (rPoint.Y/sGridSize.Height);
			int ymod = (rPoint.Y % sGridSize.Height );
			if(iSizeY != 0)
				pMatchPoint.Y = (sGridSize.Height*(yCells + System.Convert.ToInt32( ymod > (sGridSize.Height /2))));

			return pMatchPoint;
		}//EndMethod GetGridMatch

		/// <summary>
		/// SetBounds with BoundsSpecified.Location moves the control without resizing it. The
		/// panels are re-laid in every case, which is why callers pass false just to resync the
		/// frame after a size change.
		/// </summary>
		private void ChangeControlLocation(Point pNewLocation,bool bMakeChanges)
		{
			if(bMakeChanges)
			{
				m_TrackControl.SetBounds(pNewLocation.X,pNewLocation.Y,0,0,BoundsSpecified.Location);
			}//EndIf
			
			RecalculatePosition(m_TrackControl.Location,m_TrackControl.Size);

			System.Diagnostics.Trace.Write("\nControl Location Change");
		}//EndMethod ChangeControlLocation

		/// <summary>
		/// Adapts the panel's KeyDown event to the key-code overload.
		/// </summary>
		private void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			KeyDown( e.KeyCode );
		}
		/// <summary>
		/// Moves the control by m_iKeyMoveSize in the arrow's direction, with no clamping or grid
		/// snapping, and ignores every other key.
		/// </summary>
		private void KeyDown(System.Windows.Forms.Keys KeyCode)
		{
			switch (KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				{
					System.Drawing.Point pNewLocation = m_TrackControl.Location;

					if(KeyCode == Keys.Left)
						pNewLocation = new Point(m_TrackControl.Location.X - m_iKeyMoveSize,
							m_TrackControl.Location.Y);
					else
						if(KeyCode == Keys.Right)
					pNewLocation = new Point(m_TrackControl.Location.X + m_iKeyMoveSize,
						m_TrackControl.Location.Y);
					else
					if(KeyCode == Keys.Up)
						pNewLocation = new Point(m_TrackControl.Location.X ,
						m_TrackControl.Location.Y - m_iKeyMoveSize);
					else
					if(KeyCode == Keys.Down)
						pNewLocation = new Point(m_TrackControl.Location.X,
						m_TrackControl.Location.Y + m_iKeyMoveSize);
					
					ChangeControlLocation(pNewLocation,true);
					InvalidateTracker(false) ;
					// Update makes the control repaint at its new place immediately.
					m_TrackControl.Update() ;
				}break;
			}//EndSwitch
		}//EndMethod KeyDown

		/// <summary>
		/// Each panel's Paint handler draws only its own panel.
		/// </summary>
		private void LeftPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawRectFrame(m_Left,m_bPrimaryGrab);
		}//EndMethod LeftPaint
		
		private void RightPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawRectFrame(m_Right,m_bPrimaryGrab);
		}//EndMethod RigthPaint
		
		private void TopPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawRectFrame(m_Top,m_bPrimaryGrab);
		}//EndMethod TopPaint

		private void BottomPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawRectFrame(m_Bottom,m_bPrimaryGrab);
		}//EndMethod BottomPaint

		/// <summary>
		/// Draws on a Graphics created from the panel's handle and disposed at the end. An undocked
		/// control gets a selection frame and, unless a resize is in progress or several controls
		/// are selected, handle squares. A docked control gets a locked frame with no handles.
		/// </summary>
		private void DrawRectFrame(Panel pPanel,bool bPrimaryGrab)
		{	
			if(pPanel.Visible)
			{
				System.Drawing.Graphics      graph = System.Drawing.Graphics.FromHwnd(pPanel.Handle);
				System.Drawing.Rectangle     rc    = new Rectangle(new Point(0,0),pPanel.Size);
				System.Drawing.Rectangle	 rcDrawRect = new Rectangle(new Point(pPanel.Width,0),pPanel.Size);
				
				if( m_TrackControl.Dock == System.Windows.Forms.DockStyle.None)
				{
					ControlPaint.DrawSelectionFrame(graph,true,rc,rcDrawRect,System.Drawing.Color.Azure);	// ドキュメントに記述のない色だが表示可能
				}else
					ControlPaint.DrawLockedFrame(graph,rc,true);

				if(!m_bResizeTracker)
				{
					if(!m_pTrackerParent.IsMultiSelection())
					{
						if( m_TrackControl.Dock == System.Windows.Forms.DockStyle.None)
							DrawTracker(graph,bPrimaryGrab,rc,pPanel);
					}//EndIf
				}//EndIf
				graph.Dispose();
			}//EndIf
		}//EndMethod DrawRectFrame

		//SET THIS METHOD TO GROUP CONDITION
		private void DrawTracker(System.Drawing.Graphics g,bool bPrimaryGrab,System.Drawing.Rectangle  rcDrawRect,Panel pPanel)
		{
			// The handle squares line up with the hit rectangles in SetCursor. Enabled handles are
			// filled black and disabled ones grey, per m_TrackGrab.
			int left    = rcDrawRect.Left + rcDrawRect.Width/2;
			int width   = rcDrawRect.Width;
			int top     = rcDrawRect.Top  + rcDrawRect.Height/2;
			SolidBrush blkBrush = new SolidBrush(Color.Black);
			SolidBrush greyBrush = new SolidBrush(Color.Gray);

			//************************MIDDLE MIDDLE FRAME

			if(pPanel.Name == m_Left.Name ||
				pPanel.Name == m_Right.Name)
			{ 
				// The left and right panels each get one square centred vertically.
				Rectangle rcMidMidFrame = 
					new Rectangle(
					rcDrawRect.Left,
					//SET TO MIDDLE FRAME
					top - (m_iTrackHeight/2) ,
					m_iTrackWidth,	m_iTrackHeight);

				bool bTrack = 
					( pPanel.Name == m_Left.Name ) ?
					m_TrackGrab.bLEFT : m_TrackGrab.bRIGHT;

				SolidBrush oBrush = (bTrack) ? blkBrush : greyBrush ;
				g.FillRectangle(oBrush,rcMidMidFrame);
			}//EndIf
			
			//************************TOP AND BOTTOM FRAME

			else
				if(pPanel.Name == m_Top.Name ||
				pPanel.Name == m_Bottom.Name)
			{
				//TOP AND BOTTOM LEFT RECTANGLE
				Rectangle rcTopLeft  = 
					new Rectangle(
					rcDrawRect.Left,
					0, 
					m_iTrackWidth,	m_iTrackHeight);

				bool bTrack = 
					( pPanel.Name == m_Top.Name ) ?
					m_TrackGrab.bLEFT_TOP : m_TrackGrab.bLEFT_BOTTOM;

				SolidBrush oBrush = (bTrack) ? blkBrush : greyBrush ;
				g.FillRectangle(oBrush,rcTopLeft);
				
				//TOP AND BOTTOM MIDDLE RECTANGLE
				Rectangle rcMidMid = 
					new Rectangle(
					left  - (m_iTrackWidth/2),
					rcDrawRect.Top,
					m_iTrackWidth,
					m_iTrackHeight);

				bTrack = 
					( pPanel.Name == m_Top.Name ) ?
					m_TrackGrab.bTOP : m_TrackGrab.bBOTTOM;

				oBrush = (bTrack) ? blkBrush : greyBrush ;
				g.FillRectangle(oBrush,rcMidMid);

				//TOP AND BOTTOM RIGHT RECTANGLE
				Rectangle rcTopRight = 
					new Rectangle(
					rcDrawRect.Width - m_iTrackWidth,
					0,
					m_iTrackWidth,
					m_iTrackHeight);

				bTrack = 
					( pPanel.Name == m_Top.Name ) ?
					m_TrackGrab.bRIGHT_TOP : m_TrackGrab.bRIGHT_BOTTOM;

				oBrush = (bTrack) ? blkBrush : greyBrush ;
				g.FillRectangle(oBrush,rcTopRight);
			}//EndIf
			blkBrush.Dispose();
			greyBrush.Dispose();
		}//EndMethod DrawTracker
	}//EndClass CTracker
}//EndNameSpace
