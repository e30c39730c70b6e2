/*
 * Part of the main ribbon window that opens or reuses a news reader pane, and refreshes status
 * indicators whenever the data feeds change: strategy views, the subscription total, two clamped
 * progress gauges and per-feed stale-quote tracking. Both methods walk the containers from
 * LoadDockContainers and ask FindDockedControl what each one hosts. The feed handler keeps
 * per-feed miss counts in ribbonControl.feedSubscriptions across calls. Each call adds at most one
 * to a feed's count, so a feed must be stale on more than ten calls before the disconnect notice
 * appears.
 */
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using garraTra;
using IxroLio.Strategy.Controls;
using IB;
using TradingRoom;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Only one news reader is kept: the first docked one found is activated and the method
        /// returns, and a new reader that fills its container is created only when no dock hosts
        /// one.
        /// </summary>
        public void ShowNewsReader()
        {
            foreach (DockContainerItem item in LoadDockContainers())
            {
                if (FindDockedControl(item) is NewsReader reader)
                {
                    ActivateNewsReader(reader);
                    return;
                }
            }

            var newsReader = new NewsReader();
            newsReader.Dock = DockStyle.Fill;
            CreateDockContainer(newsReader, frmMain.NewsReaderTitle, ChartDisplayMode.News, Guid.Empty);
        }

        /// <summary>
        /// Any exception is logged rather than rethrown, so a failure skips the rest of that call
        /// but does not escape to the event source.
        /// </summary>
        private void OnDataFeedsChanged(object sender, EventArgs e)
        {
            // Events can still arrive after the form is disposed, and touching its controls then
            // would fail, so the call stops early.
            if (IsDisposed)
                return;

            try
            {
                // Any docked trading room resets retryCount to zero before the increment below, so
                // while one is open the counter is 1 after each call.
                foreach (var item in LoadDockContainers())
                {
                    if (FindDockedControl(item) is ctlTradingRoom)
                    {
                        retryCount = 0;
                    }
                }

                retryCount++;

                // The counter wraps back to zero at 2700, keeping it within 0..2699.
                if (retryCount >= 2700)
                {
                    retryCount = 0;
                }

                // Only the strategy's current view is refreshed: the position-values view updates
                // security state on the active bar, and the basket view updates order items on the
                // active tab; other views are left alone.
                if (GetStrategy() is ctlStrategy strategy)
                {
                    if (strategy.View == ctlStrategy.StrategyView.PositionValues)
                        ActiveBar.RefreshSecurityState(strategy);
                    else if (strategy.View == ctlStrategy.StrategyView.Basket)
                        ActiveTab.UpdateOrderItems(strategy);
                }

                RibbonWindow.UpdateItemState(ribbonControl.actionButton, 0);
                RibbonWindow.UpdateItemState(ribbonControl.actionButton, 0);
                ribbonControl.actionButton.Visible = false;
                bool needsLayout = false;

                int count1 = 0;

                // This is the total of subscriptions across all connected feeds; with no feeds the
                // sum is 0.
                count1 = DataFeed.DataManager.ConnectedDataFeeds.Select(m => m.Value.GetSubscribedCount()).Sum();

                infoLabel.Text = string.Format(PowerSavingsPanel.DecodeString(25443670, 1, 12, 7), count1);

                if (ribbonControl.progressBarItem.Visible)
                {
                    needsLayout |= !ribbonControl.progressBarItem.Visible;
                    // The reading is clamped into the bar's Minimum..Maximum range, so the gauge
                    // never receives a value outside it; with Maximum 100, a reading of 130 shows
                    // as 100.
                    count1 = RibbonIcebergStrategy3DAnalysis.GetMemoryUsage();
                    count1 = Math.Max(count1, ribbonControl.progressBarItem.Minimum);
                    count1 = Math.Min(count1, ribbonControl.progressBarItem.Maximum);
                    ribbonControl.progressBarItem.Enabled = true;
                    ribbonControl.progressBarItem.Value = count1;

                    // Above 75 percent of Maximum, after rounding, the bar uses the error color
                    // table: with Maximum 1000 the threshold is 750, so 751 shows as error and 750
                    // as normal.
                    if (count1 > (int)Math.Round(0.75 * ribbonControl.progressBarItem.Maximum))
                        ribbonControl.progressBarItem.ColorTable = eProgressBarItemColor.Error;
                    else
                        ribbonControl.progressBarItem.ColorTable = eProgressBarItemColor.Normal;

                    // A clamped value of zero or less shows the unavailable text instead of a
                    // number.
                    if (count1 > 0)
                        ribbonControl.progressBarItem.Text = string.Format(frmMain.MemoryUsageFormat, count1);
                    else
                        ribbonControl.progressBarItem.Text = frmMain.MemoryUsageUnavailable;
                }

                if (loadProgress.Visible)
                {
                    // Data-line usage is the strategy settings' subscription count, plus the
                    // market data lines of the looked-up feed when that feed is an IB feed.
                    count1 = frmStrategySettings.GetSubscriptionCount();

                    DataFeed.IDataFeed item;
                    if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonWindow.DecodeString(typeof(DataFeedRegistry), 2043846152, 4), out item))
                    {
                        item = null;
                    }

                    // A failed lookup leaves item null, which hides the connect button and skips
                    // the IB addition.
                    LayoutPanel.ConnectButton.Visible = item != null;

                    if (item is IBDataFeed datafeedIB)
                    {
                        count1 += brameDor.FormGlobalLayout.GetMarketDataLines(datafeedIB);
                    }

                    // This uses the same clamping and 75 percent error threshold as the memory
                    // gauge.
                    count1 = Math.Max(count1, loadProgress.Minimum);
                    count1 = Math.Min(count1, loadProgress.Maximum);
                    loadProgress.Enabled = true;
                    loadProgress.Value = count1;

                    if (count1 > (int)Math.Round(0.75 * loadProgress.Maximum))
                        loadProgress.ColorTable = eProgressBarItemColor.Error;
                    else
                        loadProgress.ColorTable = eProgressBarItemColor.Normal;

                    if (count1 > 0)
                        loadProgress.Text = string.Format(frmMain.DataLinesFormat, count1);
                    else
                        loadProgress.Text = frmMain.DataLinesUnavailable;
                }

                if (needsLayout)
                {
                    ControlLookup.RecalcLayout(mainBar);
                }

                // A feed counts as stale only while it has at least one subscription and its last
                // quote is more than 60 seconds old. For example, a feed silent for minutes
                // reaches a count of 11 on its eleventh stale call, and from then on the
                // disconnect window is shown on each call.
                foreach (var item1 in DataFeed.DataManager.ConnectedDataFeeds)
                {
                    if (item1.Value.GetSubscribedCount() >= 1)
                    {
                        var span = System.DateTime.Now - item1.Value.GetLastQuoteDateTime();

                        if (span.TotalSeconds > 60)
                        {
                            if (!ribbonControl.feedSubscriptions.TryGetValue(item1.Value, out var retryCount))
                                retryCount = 0;

                            retryCount++;

                            // The entry is removed and re-added so the dictionary holds the new
                            // count, since Add throws on an existing key.
                            if (ribbonControl.feedSubscriptions.ContainsKey(item1.Value))
                            {
                                ribbonControl.feedSubscriptions.Remove(item1.Value);
                            }

                            ribbonControl.feedSubscriptions.Add(item1.Value, retryCount);

                            if (retryCount > 10)
                            {
                                brameDor.frmDatafeedConnectionLost.ShowDatafeedDisconnected(item1.Value);

                                if (beeSettings.brameDor.Sound.Disconnect.Enabled)
                                {
                                    var sound = beeSettings.brameDor.Sound.Disconnect.DefaultSound;

                                    // isClosing is set before playing and ClearBusyFlag is
                                    // attached to the player's Disposed event; while the flag
                                    // stays set, later calls start no further sound.
                                    if (!isClosing)
                                    {
                                        isClosing = true;

                                        // The configured sound is used only when it is a non-empty
                                        // string naming an existing file.
                                        if (!string.IsNullOrEmpty(sound as string))
                                        {
                                            if (File.Exists((string)sound))
                                            {
                                                using (var sp = new System.Media.SoundPlayer(sound as string))
                                                {
                                                    sp.Disposed += ClearBusyFlag;

                                                    sp.Play();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A fresh quote hides any disconnect notice and drops the miss count,
                            // so counting restarts from zero the next time the feed goes stale.
                            brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(item1.Value);

                            if (!ribbonControl.feedSubscriptions.ContainsKey(item1.Value))
                            {
                                continue;
                            }

                            ribbonControl.feedSubscriptions.Remove(item1.Value);
                        }
                    }
                    else
                    {
                        // Feeds without subscriptions are treated as healthy in the same way,
                        // since no quotes are expected from them.
                        brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(item1.Value);

                        if (!ribbonControl.feedSubscriptions.ContainsKey(item1.Value))
                        {
                            continue;
                        }

                        ribbonControl.feedSubscriptions.Remove(item1.Value);
                    }
                }

                // Profile options are applied last, after every indicator has been refreshed.
                ApplyProfileOptions();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
