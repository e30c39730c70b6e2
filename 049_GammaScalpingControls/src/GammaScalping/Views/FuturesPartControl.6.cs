/*
 * Both handlers read a timer from the shared view state and pass it, with different argument
 * values, to a helper; the elapsed callback then posts message 1025 to this control's window
 * handle.
 */
using System;
using beeUI;
using IxroLio.UI;

namespace GammaScalping.Views
{
	internal sealed partial class FuturesPartControl : AbstractPartControl
	{
		private void RestartRefreshTimer(object sender, EventArgs e)
		{
			System.Threading.Timer timer = viewState.Ⴀ;
			// With no timer, the handler returns without calling the helper.
			if (timer == null)
			{
				return;
			}
			IxroLio.GammaScalping.Views.CtlGammaScalpingView.ComboHelpers.Ⴍ<System.Threading.Timer>(timer, 200, -1, 'ϫ', 998);
		}

		private void OnRefreshTimerElapsed(object state)
		{
			System.Threading.Timer timer = viewState.Ⴀ;
			if (timer != null)
			{
				IxroLio.GammaScalping.Views.CtlGammaScalpingView.ComboHelpers.Ⴍ<System.Threading.Timer>(timer, -1, -1, 'Ǖ', 472);
			}
			// The message is posted even when the timer is null.
			UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
		}
	}
}
