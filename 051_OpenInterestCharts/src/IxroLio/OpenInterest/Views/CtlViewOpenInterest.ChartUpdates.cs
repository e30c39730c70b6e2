/*
 * Refreshes the open-interest charts and handles the Cancel button. UpdateCharts called off the
 * GUI thread stores its arguments in state.SurfaceCache and posts a private window message instead
 * of touching controls. On the GUI thread, when a loader and an options chain are present, it
 * totals call and put open interest over the selected strikes of every loaded expiry, then
 * consumes the loader. It then resets the panels, forces a full chart redraw and hides the content
 * panel. OnCancelClick hides its button and signals state.CancelSource.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using beeTheoreticals;
using DataFeed;
using IxroLio.UI;

#endregion

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest : AbstractPartControl
    {
        /// <summary>
        /// Holds the Win32 PostMessage import used to hand chart updates back to the window's own
        /// thread.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Message IDs from WM_USER upward are free for a window class's own use; UpdateCharts
            /// posts WM_USER + 1.
            /// </summary>
            public const uint WM_USER = 0x0400;

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        }

        /// <summary>
        /// Must touch controls only on the GUI thread; other threads are rerouted through a posted
        /// message.
        /// </summary>
        private void UpdateCharts(bool fullRedraw, TheoreticalSurfacesCollection tsColl)
        {
            if (Disposing || IsDisposed)
                return;

            // PostMessage queues the message and returns at once, so the worker never waits for
            // the redraw.
            if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                state.SurfaceCache.Value = new Tuple<bool, TheoreticalSurfacesCollection>(fullRedraw, tsColl);

                NativeMethods.PostMessage(HWND, NativeMethods.WM_USER + 1, IntPtr.Zero, IntPtr.Zero);

                return;
            }

            try
            {
                // A null strategy, underlying or chain makes oc null, and then the open-interest
                // total is skipped entirely.
                var oc = strategy?.UserDefinedMainUnderlying?.OptionsChain;

                if (loader != null && loader.expiriesByUnderlying != null && oc != null)
                {
                    double numOfOptions = 0.0;
                    OptionChainElement call = null;
                    OptionChainElement put = null;

                    foreach (var pair in loader.expiriesByUnderlying)
                    {
                        if (pair.Value == null || pair.Value.Count <= 0)
                            continue;

                        foreach (var expirationDate in pair.Value)
                        {
                            var tmp = oc.GetStrikes(pair.Key, expirationDate);
                            // A result that is not a non-empty List<double> skips this expiry.
                            if (!(tmp is List<double> strikes) || strikes.Count < 1)
                                continue;

                            // Intersect keeps only strikes also present in loader.values and drops
                            // duplicates.
                            if (loader.values != null)
                                strikes = strikes.Intersect(loader.values).ToList();

                            var adjuster = new OffsetAdjuster();
                            adjuster.Offset = strategy == null ? double.NaN : GetUnderlyingPrice(strategy);

                            // With no price the strike list becomes null, so the check below skips
                            // the expiry.
                            if (double.IsNaN(adjuster.Offset))
                                strikes = null;
                            else
                                strikes = strikes.OrderBy(adjuster.ApplyOffset).Take(loader.defaultCount).ToList();

                            if (!(strikes is List<double>) || strikes.Count < 1)
                                continue;

                            foreach (var strike in strikes)
                            {
                                // call and put are declared outside the loops; GetElements sets
                                // both (null where the chain has no such element) for each strike.
                                oc.GetElements(pair.Key, expirationDate, strike, out call, out put);

                                if (call != null)
                                    numOfOptions += call.OpenInterest;
                                if (put != null)
                                    numOfOptions += put.OpenInterest;
                            }
                        }
                    }

                    // Clearing the loader means later calls skip the total until a new loader is
                    // assigned.
                    loader = null;

                    // A total below Epsilon, from no matching strikes or all-zero open interest,
                    // raises the error dialog.
                    if (numOfOptions < double.Epsilon)
                    {
                        ShowErrorDialog(IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetColumnTitle(),
                            IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetHeaderText(), false, null);
                    }
                }

                state.PrimaryPanel?.ResetCaption();
                state.SecondaryPanel?.ClearTitle();
                state.ChartPanel?.ResetStatus();
                state.GridPanel?.ClearTooltip();

                var ctlChartDistribution = state.ChartControl;
                if (ctlChartDistribution != null)
                {
                    ctlChartDistribution.ForceFullRedraw();
                }

                m_fullRedrawRequired = fullRedraw;
                contentPanel.Visible = false;
            }
            finally
            {
                // Runs even when the summing throws, so the cursor never stays busy.
                Cursor = Cursors.Default;
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            cancelButton.Visible = false;
            cancelButton.Text = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetButtonText();

            // Without a cancellation source only the button state changes.
            if (state.CancelSource != null)
                state.CancelSource.Cancel();
        }
    }
}
