/*
 * Shows, hides and fills the LoadProgress bar. Each method returns early once the form is
 * disposing; when the calling thread's managed id differs from ActiveTabIndex it posts a message
 * to WindowHandle and returns, otherwise it changes the bar and repaints topBar immediately.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using DevComponents.DotNetBar;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	[DllImport("user32.dll", EntryPoint = "PostMessage")]
	private static extern bool PostWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	internal void ShowLoadProgress()
	{
		if (IsDisposed || Disposing)
		{
			return;
		}
		if (Thread.CurrentThread.ManagedThreadId != ActiveTabIndex)
		{
			// PostMessage queues the message and returns without waiting.
			PostWindowMessage(WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
			return;
		}
		LoadProgress.Value = 0;
		LoadProgress.Visible = true;
		ActiveGroupState.topBar.Invalidate();
		// Update paints the invalidated area now instead of on a later paint message.
		ActiveGroupState.topBar.Update();
	}

	internal void HideLoadProgress()
	{
		if (IsDisposed || Disposing)
		{
			return;
		}
		if (Thread.CurrentThread.ManagedThreadId != ActiveTabIndex)
		{
			PostWindowMessage(WindowHandle, 1030u, IntPtr.Zero, IntPtr.Zero);
			return;
		}
		LoadProgress.Visible = false;
		ActiveGroupState.topBar.Invalidate();
		ActiveGroupState.topBar.Update();
	}

	internal void SetLoadProgress(int value, int maximum)
	{
		if (IsDisposed || Disposing)
		{
			return;
		}
		if (Thread.CurrentThread.ManagedThreadId != ActiveTabIndex)
		{
			// Value travels in wParam, maximum in lParam.
			PostWindowMessage(WindowHandle, 1031u, new IntPtr(value), new IntPtr(maximum));
			return;
		}
		// Maximum goes first, so a value of 50 with maximum 100 is checked against 100, not an
		// older maximum of 10.
		LoadProgress.Maximum = maximum;
		LoadProgress.Value = value;
		ActiveGroupState.topBar.Invalidate();
		ActiveGroupState.topBar.Update();
	}
}
