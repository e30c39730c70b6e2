/*
 * Supplies the countdown and housekeeping for the cointegration monitor control: periodicity and
 * interval are read from the first pair's asset A selection, and the refresh tick writes the last
 * update time and the time left to the next tick into a label. Disposal unsubscribes each
 * configured orders symbol from its data feed before releasing the refresh timer and components.
 * Small handlers stop the timer, size the content panel and hide the main panel.
 */
using System;
#region Using directives
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using System.Threading;
using calneVo;
using beeHistoricalData;
using lorriTix.RealMarket;
using lorriTix.Resources.Forms;
using zalneBex;
using DataFeed;

#endregion

namespace lorriTix
{
    public partial class ctlCointegrationMonitor : ctlCointegrationResult
    {
        private Periodicity GetPeriodicity()
        {
            // Only the first pair is consulted, and when there are no pairs a one-minute default
            // is used, matching the 1 returned by GetInterval.
            return Pairs != null && Pairs.Count > 0
                ? Pairs[0].AssetA.selection.Periodicity
                : Periodicity.Minutely;
        }

        private int GetInterval()
        {
            return Pairs != null && Pairs.Count > 0
                ? Pairs[0].AssetA.selection.Interval
                : 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var pair in SymbolSettings)
                {
                    if (pair.Value != null)
                    {
                        if (pair.Value.OrdersSymbol != null)
                        {
                            // The feed is looked up from the symbol itself, and a symbol with no
                            // matching feed is skipped rather than unsubscribed.
                            IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(pair.Value.OrdersSymbol);

                            if (dataFeed != null)
                                dataFeed.UnSubscribe(pair.Value.OrdersSymbol);
                        }
                    }
                }
                // Fields are set to null after disposal so that a second Dispose call skips them.
                if (refreshTimer != null) { refreshTimer.Dispose(); refreshTimer = null; }
                if (components != null) { components.Dispose(); components = null; }
            }
            base.Dispose(disposing);
        }

        protected override void TimerRefresh_Tick(object sender, EventArgs e)
        {
            // The label is left untouched until a last update time other than DateTime.MinValue
            // has been recorded.
            if (this.m_lastUpdate != null && this.m_lastUpdate != DateTime.MinValue)
            {
                if (Pairs != null)
                {
                    if (Pairs.Count >= 1)
                    {
                        TimeSpan nextTimeSpan1 = Pairs[0].GetTimeToNextTimerTick();

                        // Dropping the milliseconds part turns, for example, 00:01:23.456 into
                        // 00:01:23, so the string starts with the eight characters hh:mm:ss that
                        // Substring keeps.
                        var remainintTimeToNextUpdate = nextTimeSpan1 - new TimeSpan(0, 0, 0, 0, nextTimeSpan1.Milliseconds);

                        var tempPlaceholder = remainintTimeToNextUpdate.ToString();

                        var tempResult1 = tempPlaceholder.Substring(0, 8);

                        // For the first three blank cycles the label alternates between filled and
                        // empty, so it blinks. Starting at 0, a tick on an empty label fills it,
                        // and the next tick clears it and raises the counter. Once the counter
                        // reaches 3, every tick fills it.
                        if (this.timerRefreshCounter < 3)
                        {
                            if (string.IsNullOrEmpty(lblDateTime.Text))
                            {
                                lblDateTime.Text = string.Format(lorriTix.Resources.Controls.ctlCointegrationMonitor.LookupMessage(), this.m_lastUpdate.ToString("HH:mm:ss"), tempResult1);
                            }
                            else
                            {
                                lblDateTime.Text = string.Empty;
                                this.timerRefreshCounter++;
                            }
                        }
                        else
                        {
                            lblDateTime.Text = string.Format(lorriTix.Resources.Controls.ctlCointegrationMonitor.LookupMessage(), this.m_lastUpdate.ToString("HH:mm:ss"), tempResult1);
                        }

                        var metroColorGenParameters = StyleManager.MetroColorGeneratorParameters;
                        // A canvas luminance above 127 gets dark blue text, and any other value
                        // gets orange text.
                        if (metroColorGenParameters.CanvasColor.Luminance() > 127)
                        {
                            lblDateTime.ForeColor = Color.MidnightBlue;
                        }
                        else
                        {
                            lblDateTime.ForeColor = Color.Orange;
                        }
                    }
                }
            }
        }

        private void StopTimer(object state)
        {
            if (refreshTimer != null)
            {
                // Change with Infinite for both arguments halts the timer without disposing it, so
                // it can be restarted later.
                this.refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            Redraw(false);
        }

        private void AdjustPanelHeight(object sender, EventArgs e)
        {
            Size size = this.ClientSize;
            // For example, a client height of 401 gives 100.25, which rounds to 100.
            int num = (int)Math.Round(size.Height * 0.25);

            ContentPanel.Height = num;
        }

        private void ToggleSettingsPanel(object sender, EventArgs e)
        {
            MainPanel.Visible = false;
        }
    }
}
