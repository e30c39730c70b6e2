using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeNumericUpDown;

namespace beeUI
{
	/// <summary>
	/// Captures the focused control of the owner's form at construction, moves focus to the owner,
	/// and can later post a focus message back to the captured control.
	/// </summary>
	public partial class LastFocusedControl
	{
		private readonly Control _lastFocusedControl;
		private HandleRef _hLastFocusedControl;

		[DllImport("user32.dll")]
		private static extern IntPtr GetFocus();

		/// <summary>
		///     Saves focused control of the active Form
		/// </summary>
		/// <param name="owner">Control that receives focus after the last focused control has been saved</param>
		public LastFocusedControl(Control owner)
		{
			_hLastFocusedControl = new HandleRef();

			_lastFocusedControl = null;

			var owningForm = owner?.FindForm();

			var activeForm = Form.ActiveForm;

			// Nothing is captured when the owner's form is not the active form, so RestoreFocus
			// then does nothing.
			if (activeForm != owningForm)
			{
				return;
			}

			var hFocus = GetFocus();

			if (hFocus != IntPtr.Zero)
			{
				_lastFocusedControl = Control.FromHandle(hFocus);

				// NumericUpDown controls and children of UpDownBase keep an empty handle, so
				// RestoreFocus still posts but to no window.
				if (_lastFocusedControl != null && !(_lastFocusedControl is NumericUpDown) &&
					!(_lastFocusedControl.Parent is UpDownBase))
				{
					// Set focused handle for use by RestoreFocus() below
					_hLastFocusedControl = new HandleRef(_lastFocusedControl, _lastFocusedControl.Handle);
				}
			}

			owner?.Focus();
		}


		public void RestoreFocus()
		{
			if (_lastFocusedControl != null)
			{
				// The focus message is posted rather than sent, so focus moves only once the
				// message queue processes it.
				UIExtensions.PostMessage(_hLastFocusedControl, 0x0007, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
