/*
 * A fixed-width message dialog that closes on its button, Enter or Escape. Each time it is
 * activated it sizes its message row to fit the message control, within a floor and a screen-based
 * ceiling, then recentres. Static helpers report whether the foreground window belongs to this
 * process and hand out sequential ids.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace beeUI
{
	public partial class frmTaskMessage : MetroForm
	{
		/// <summary>
		/// Shared by all instances and read only by GetNextId, so ids run 1, 2, 3 across dialogs.
		/// </summary>
		private static long _nextId = 1L;

		[DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int ProcessId);

		private void B1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void this_Activated(object sender, System.EventArgs e)
		{
			int maxHeight = 54;
			// Message height plus 12 padding, raised to a floor of 54: a 30-pixel message gives
			// 54, a 100-pixel one gives 112.
			int minHeight = 12 + this.nativeWindowController1.MessageControl.Height;
			int currentHeight = minHeight;
			if (currentHeight < maxHeight)
				currentHeight = maxHeight;
			int screenLimit = int.MaxValue;
			Screen screen = Screen.FromControl(this);
			// With no screen there is no ceiling; a 1040-pixel working area caps the row at 920.
			if (screen != null)
				screenLimit = screen.WorkingArea.Height - 120;
			currentHeight = Math.Min(currentHeight, screenLimit);
			this.TableLayoutPanel1.RowStyles[1].Height = currentHeight;
			// The form is 89 pixels taller than the message row, so a 54 row gives a 143-pixel
			// form.
			base.Size = new Size(500, 89 + currentHeight);
			base.CenterToScreen();
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{

			// Both keys close the dialog and return true so the key is consumed; other keys fall
			// through to base handling.
			if (keyData == Keys.Enter) {
				this.Close();
				return true;
			}

			if (keyData == Keys.Escape) {
				this.Close();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private beeTableLayoutPanel TableLayoutPanel1;
		private System.Windows.Forms.PictureBox Box1;
		private DevComponents.DotNetBar.ButtonX B1;

		private void SetTaskId(long id)
		{
		}

		private static bool ApplicationIsActivated()
		{
			IntPtr foregroundWindow = GetForegroundWindow();
			// With no foreground window the application counts as not active.
			if (foregroundWindow == IntPtr.Zero)
				return false;
			int currentProcessId = Process.GetCurrentProcess().Id;
			int windowProcessId;
			// Active only when the foreground window's owning process id matches ours.
			GetWindowThreadProcessId(foregroundWindow, out windowProcessId);
			return windowProcessId == currentProcessId;
		}

		private static long GetNextId()
		{
			// Returns the current value before incrementing, so the first call yields 1.
			long id = _nextId;
			_nextId = id + 1L;
			return id;
		}

		private frmChooseProperties.NativeWindowController nativeWindowController1;

		protected override void Dispose(bool disposing)
		{
			// The controller's components are released only on an explicit Dispose, not from a
			// finalizer.
			if (disposing)
				if ((nativeWindowController1.Components != null))
					nativeWindowController1.Components.Dispose();
			base.Dispose(disposing);
		}
	}
}
