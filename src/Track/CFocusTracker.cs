/*
 * Draws a selection frame around a control out of four white panels (top, bottom, left and right)
 * placed on a given parent, each outlined in black when it paints. The constructor creates the
 * panels hidden. RecalculatePosition moves and shows them around a new location and size, and
 * flags a repaint. InvalidateTracker then refreshes the panels once if flagged and updates the
 * parent. Delete hides and disposes the panels and drops their list.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;

namespace Track
{
	/// <summary>
	/// Summary description for CFocusTracker.
	/// </summary>
	public class CFocusTracker
		{
			// Fields
			// Container that holds all controls under Edit
			private System.Windows.Forms.Panel m_Left = new System.Windows.Forms.Panel();
			private System.Windows.Forms.Panel m_Top = new System.Windows.Forms.Panel();
			private System.Windows.Forms.Panel m_Right = new System.Windows.Forms.Panel();
			private System.Windows.Forms.Panel m_Bottom = new System.Windows.Forms.Panel();

			// Distance from control to edit grabbers
			private int m_iTrackWidth = 0;
			/// <summary>
			/// The top and bottom strips are this tall and extend this far above and below the
			/// control; m_iTrackWidth does the same sideways for the left and right strips.
			/// </summary>
			private int m_iTrackHeight = 0;

			/// <summary>
			/// Holds the four panels in the order top, bottom, left, right, so setup and repainting
			/// can loop over them alike; Delete sets it to null.
			/// </summary>
			private ArrayList m_Controls = new ArrayList();
			/// <summary>
			/// Set by RecalculatePosition when it moves the strips, and cleared by
			/// InvalidateTracker after one refresh, so unmoved strips are not redrawn.
			/// </summary>
			private bool m_bInvalidate = false;

			/// <summary>
			/// Delete object from memory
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

				// Delete leaves this list null, so a second call skips the clearing.
				if(m_Controls != null)
				{
					m_Controls.Clear();
					m_Controls = null;
				}
			}

			/// <summary>
			/// Constructor for creating tracker object
			/// </summary>
			/// <param name="pLocation">new location</param>
			/// <param name="sSize">new size</param>
			public CFocusTracker(	Point pLocation, 
				Size sSize, 
				int iTrackWidth, 
				int iTrackHeight, 
				CRectTrack pTrackerParent, 
				Control pParent)
			{
				try
				{
					m_iTrackWidth = iTrackWidth;
					m_iTrackHeight = iTrackHeight;
					m_Controls.Clear();

					m_Top.Paint += new PaintEventHandler(TopPaint);
					m_Top.Name = "Top";
					m_Controls.Add(m_Top);

					m_Bottom.Paint += new PaintEventHandler(BottomPaint);
					m_Bottom.Name = "Bottom";
					m_Controls.Add(m_Bottom);

					m_Left.Paint += new PaintEventHandler(LeftPaint);
					m_Left.Name = "Left";
					m_Controls.Add(m_Left);

					m_Right.Paint += new PaintEventHandler(RightPaint);
					m_Right.Name = "Right";
					m_Controls.Add(m_Right);

					// Each panel gets the tracker tag and a white background, is placed on
					// pParent, stays hidden until RecalculatePosition positions it, and is brought
					// to the front so it draws over sibling controls.
					for (int i = 0; i < m_Controls.Count; i++)
					{
						((Control)m_Controls[i]).Tag = ResNET.STracker.TRACKER;
						((Control)m_Controls[i]).BackColor = Color.White;
						((Control)m_Controls[i]).Parent = pParent;
						((Control)m_Controls[i]).Visible = false;
						((Control)m_Controls[i]).BringToFront();
					}
			}
			catch(System.Exception e)
			{
				// A failure during setup is only traced, so the object is still created, possibly
				// with its panels only partly set up.
				Trace.Write(e.Message + " CTracker");
			}
			}

			/// <summary>
			/// Recalculate positions
			/// </summary>
			/// <param name="pLocation">new location</param>
			/// <param name="sSize">new size</param>
			public void RecalculatePosition(Point pLocation, Size sSize)
			{
				Size sizeLastFrame = new Size(m_Top.Size.Width + 2 * m_iTrackWidth, m_Left.Height);

				// The strips are moved and the repaint flag set only when this check finds a
				// change.
				if (m_Left.Location != pLocation || sizeLastFrame != sSize)
				{
					m_bInvalidate = true;

					// The top strip starts at the corner outside the control, offset by one track
					// width and one track height; the left strip starts level with the control.
					m_Top.Location = new Point (pLocation.X - m_iTrackWidth, pLocation.Y - m_iTrackHeight);
					m_Left.Location = new Point (pLocation.X - m_iTrackWidth, pLocation.Y);

					// Top and bottom span the control width plus one track width on each side,
					// covering the corners; e.g. track 3x3 and a control at (50,20) sized 100x40
					// give top (47,17) 106x3, bottom (47,60) 106x3, left (47,20) 3x40, right
					// (150,20) 3x40.
					m_Top.Size = new Size(sSize.Width + 2*m_iTrackWidth, m_iTrackHeight);
					if(!m_Top.Visible)
					{
						m_Top.Visible = true;
					}

					m_Bottom.Location = new Point (pLocation.X - m_iTrackWidth, pLocation.Y + sSize.Height);
					m_Bottom.Size = new Size(sSize.Width + 2*m_iTrackWidth, m_iTrackHeight);
					if(!m_Bottom.Visible)
					{
						m_Bottom.Visible = true;
					}

					m_Left.Size = new Size(m_iTrackWidth, sSize.Height);
					if(!m_Left.Visible)
					{
						m_Left.Visible = true;
					}

					m_Right.Location = new Point (pLocation.X + sSize.Width, pLocation.Y);
					m_Right.Size = new Size(m_iTrackWidth, sSize.Height);
					if(!m_Right.Visible)
					{
						m_Right.Visible = true;
					}
				}
			}

			/// <summary>
			/// Invalidate edit display
			/// </summary>
			public void InvalidateTracker()
			{
				if(m_bInvalidate)
				{
					for (int i = 0; i < m_Controls.Count; i++)
					{
						((Panel)m_Controls[i]).Refresh();
					}
					m_bInvalidate = false;
				}
				// The parent is updated on every call, whether or not the panels were refreshed.
				m_Left.Parent.Update();
			}

			private void LeftPaint(object sender, PaintEventArgs e)
			{
				DrawRectFrame(m_Left, true);
			}

			private void RightPaint(object sender, PaintEventArgs e)
			{
				DrawRectFrame(m_Right, true);
			}

			private void TopPaint(object sender, PaintEventArgs e)
			{
				DrawRectFrame(m_Top, true);
			}

			private void BottomPaint(object sender, PaintEventArgs e)
			{
				DrawRectFrame(m_Bottom, true);
			}

			private void DrawRectFrame(Panel pPanel, bool bPrimaryGrab)
			{		
				if(pPanel.Visible)
				{
					// Paints through a Graphics made from the panel's handle and outlines the
					// panel's whole area; hidden panels are skipped.
					Graphics g=Graphics.FromHwnd(pPanel.Handle);
					Rectangle rcFrame = new Rectangle(new Point(0,0),pPanel.Size);
					ControlPaint.DrawBorder(g,rcFrame,Color.Black,ButtonBorderStyle.Solid);
					g.Dispose();
				}
			}
		}
}
