/*
 * Two Windows Forms controls kept display-only: the drop-down drops one window message and
 * swallows key events and focus notifications, while the spin box passes any focus it receives on
 * to its parent.
 */
using System;

namespace FocusControl
{
	public class CComboBoxResNET : System.Windows.Forms.ComboBox
	{
		public CComboBoxResNET()
		{
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch(m.Msg)
			{
				// Block this message to avoid exceptions:
				case 8465:
					break;
				default:
					base.WndProc (ref m);
					break;
			}
		}

		/// <summary>
		/// Empty override, so base GotFocus handling never runs and GotFocus subscribers are not
		/// notified.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
		}


	}

	public class CDomainUpDownNET : System.Windows.Forms.DomainUpDown
	{
		public CDomainUpDownNET()
		{
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Requires a non-null Parent.
			this.Parent.Focus();
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
		}


	}
}
