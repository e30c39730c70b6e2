// The panel's two refresh timers' handlers, which its constructor wires: moved here from GammaScalpingPanel.5.cs,
// which stays out of the build for its status texts of another version of 027.
using System;
using System.Threading;
using beeUI;
using IxroLio.GammaScalping.Properties;
using IxroLio.UI;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            var tmr = gridState.RefreshTimer;
            // Re-arms the refresh timer as a single shot 200 ms out with no period, so it fires
            // once per tick and never stacks periodic callbacks. Nothing happens if the timer is
            // null.
            tmr?.Change(200, Timeout.Infinite);
        }

        private void StopRefreshTimer(object state)
        {
            // Disables the timer entirely before posting the message, so no further callback fires
            // after the notification.
            gridState.RefreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            // 0x0401 is WM_USER + 1, a private message posted without waiting for the window to
            // handle it.
            UIExtensions.PostMessage(HWND, 0x0401, IntPtr.Zero, IntPtr.Zero);
        }

        private void UpdateControlVisibility(object sender, EventArgs e)
        {
            if(gridState.Counter > 0)
            {
                gridState.Counter--;
            }

            var context = strategy;
            var gammaScalping = context == null ? null : Resources.GetGammaScalping(context, 507, 440);
            // While the strategy flag is set, each tick flips the two labels, which makes them
            // blink, and keeps the suggestion grid hidden.
            if(gammaScalping != null && Calculations.ReadStrategyFlag(gammaScalping, 'Ä', 234))
            {
                SetControlState(filterLabel, !ReadControlFlag(filterLabel, 156, 225), 281, 'ā');
                SetControlState(footerLabel, !ReadControlFlag(footerLabel, 684, 721), 605, 'Ʌ');
                SetControlState(gridState.SuggestionGrid, false, 79, 'W');
            }
            else if (!gridState.SuggestionGrid.Visible)
            {
                gridState.SuggestionGrid.Visible = true;
                footerLabel.Visible = true;
            }
        }
    }
}
