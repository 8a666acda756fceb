/*
 * The rest of CRectTrack: its constructor and the press that starts a selection, a move or a focus
 * band.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Track
{
	 public partial class CRectTrack
	 {
		  private const int TRACKER_SIZE = 6;
		  private const int GRID_SIZE = 8;

		  public CRectTrack(Form form, int iParentHandle, ref SortedList selectedControls, bool bSourcePreview, bool bCanChangeDialogBox)
		  {
				m_pFormParent = form;
				m_iParentHandle = iParentHandle;
				m_SelectedControls = selectedControls;
				m_bSourcePreview = bSourcePreview;
				m_bCanChangeDialogBox = bCanChangeDialogBox;
				m_sTrackerAverage = new Size(TRACKER_SIZE, TRACKER_SIZE);
				m_gridSize = new Size(GRID_SIZE, GRID_SIZE);
				m_KeyPressed = Keys.None;
		  }

		  public void	MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
				Control cControl = (Control)sender;
				m_MousePoint = System.Windows.Forms.Cursor.Position;
				// A band starts empty; FocusSize anchors it at the first move.
				m_rectFocus = Rectangle.Empty;
				m_rectOldFocus = Rectangle.Empty;
				// The grab offset inside the pressed control, for the move that follows.
				m_pLastPoint = new Point(e.X, e.Y);
				m_bFromParent = true;
				if (!m_SelectedControls.ContainsKey(cControl.Name))
				{
					 SelectControl(cControl);
				}
				m_bMovingControl = (e.Button == MouseButtons.Left && !IsParent(cControl));
		  }

		  private void	NormalizeRectangle(ref Rectangle rect)
		  {
				if (rect.Width < 0)
				{
					 rect.X += rect.Width;
					 rect.Width = -rect.Width;
				}
				if (rect.Height < 0)
				{
					 rect.Y += rect.Height;
					 rect.Height = -rect.Height;
				}
		  }
	 }
}
