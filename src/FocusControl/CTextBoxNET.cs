using System;
using System.Windows.Forms;

namespace FocusControl
{
	/// <summary>
	/// Summary description for CTextBoxNET.
	/// </summary>
	public class CTextBoxNET : TextBox
	{
		public CTextBoxNET()
		{
		}

		protected override void OnGotFocus (EventArgs e)
		{
			// Focus is handed straight to the parent, so the box never keeps the caret. The parent
			// must not be null here.
			this.Parent.Focus();
		}

		protected override void OnKeyDown (KeyEventArgs e)
		{
			// Key-down is sent on as key-up, and key-press and key-up are swallowed, so typing
			// never edits the text.
			base.OnKeyUp (e);
		}

		protected override void OnKeyPress (KeyPressEventArgs e)
		{	
			// Dont do anything
		}

		protected override void OnKeyUp (KeyEventArgs e)
		{
			// Dont do anything
		}
	}
}
