/*
 * Manages the docked tab bars of a snapshot chart panel and rebuilds a cache of snapshots keyed by
 * time. Closing a dock tab takes its item off the bar that holds it, selects a neighbouring tab,
 * drops the bar if it is left empty (unless it is the host toolbar), and disposes the tab's
 * control. LoadSegment drives a reload: it sets panel flags, calls ReloadSnapshots to clear the
 * cache and refresh the dock containers while barHost.IsLoaded is true, then refills the cache
 * from strategy.Snapshots with keys aligned to the chart periodicity, and finally calls
 * LoadSegments. Exceptions during loading and cache building are logged and not rethrown.
 */
using System;
using DevComponents.DotNetBar;
using DataFeed;

namespace Analysis.Snapshots
{
    internal sealed partial class ChartStyleControl : global::IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// A null event or a null item ends the handler at once, and nothing is removed or
        /// disposed.
        /// </summary>
        private void OnDockTabClosing(object sender, DockTabClosingEventArgs evt)
        {
            if ((evt == null)
                || (evt.DockContainerItem == null))
            {
                return;
            }

            Bar barToRemove = null;

            foreach (Bar bar in barManager.Bars)
            {
                if (((object)bar) == null)
                    continue;

                if (bar.Items == null)
                    continue;

                if (!bar.Items.Contains(evt.DockContainerItem))
                    continue;

                // idx is the tab to select after removal: the same position, which then holds the
                // next tab, or the previous one when the last tab closes. With three tabs, closing
                // index 2 selects 1, and closing index 0 selects 0, the former tab 1.
                int idx = bar.Items.IndexOf(evt.DockContainerItem);
                if (idx == bar.Items.Count - 1)
                {
                    idx--;
                }

                bar.Items.Remove(evt.DockContainerItem);

                // The empty bar is only noted here and removed after the loop, so barManager.Bars
                // is not changed while it is being enumerated.
                if (bar.Items.Count == 0)
                {
                    if (bar != barHost.ToolBar)
                    {
                        barToRemove = bar;
                    }
                    break;
                }

                if (idx >= 0)
                {
                    bar.SelectedDockTab
                        = idx;
                }
                // Only the first bar that contains the item is handled.
                break;
            }

            if (barToRemove != null)
            {
                barManager.RemoveBar(barToRemove);
            }

            // The hosted control is disposed and detached before the item itself is disposed.
            PanelDockContainer ctlPanelDock
                = evt.DockContainerItem.Control as PanelDockContainer;

            if (ctlPanelDock != null)
            {
                ctlPanelDock.Dispose();
            }

            evt.DockContainerItem.Control = null;
            evt.DockContainerItem.Dispose();
        }

        /// <summary>
        /// Applies the same fixed settings, in the same order, to every non-null bar in
        /// barManager.Bars.
        /// </summary>
        private void ConfigureBars(object sender, EventArgs e)
        {
            foreach (Bar bar in barManager.Bars)
            {
                if (((object)bar) == null)
                    continue;

                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, true, 240, '\u0098');
                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, false, 955, '\u03D2');
                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, true, 457, '\u01A3');
                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, false, 55, '\\');
                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, true, 850, '\u033E');
                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, true, 122, '\u0017');
                SetDockTabAlignment(bar, eTabStripAlignment.Left, 479, '\u01FA');
                global::IxroLio.StrategyEvolution.frmStrategyEvolution.SetBarOption(bar, true, 871, '\u0309');
                bar.DoubleClickBehavior = eDoubleClickBarBehavior.Always;
                bar.IsMaximized = false;
                bar.LayoutType = eLayoutType.DockContainer;
                bar.Stretch = true;
                bar.Style = eDotNetBarStyle.OfficeMobile2014;
                bar.TabNavigation = true;
                bar.TabStop = false;
            }
        }

        /// <summary>
        /// Panel visibility is captured first and restored in the finally block, even if a refresh
        /// throws. IsLoaded is reset only when the refresh completes.
        /// </summary>
        public void ReloadSnapshots()
        {
            var ctlVisible = hostPanel.Visible;

            try
            {
                ApplyControlFlags(hostPanel, true, 791, '\u030A');
                global::IxroLio.StrategyEvolution.Resources.UI.RefreshControl(this, 875, '\u0312');
                global::IxroLio.StrategyEvolution.Resources.UI.RefreshControl(this, 7, '}');
                // The cache is emptied first, so keys built under an earlier periodicity do not
                // survive the rebuild.
                snapshots.Clear();
                barHost.IsLoaded = true;
                RefreshDockContainers();

                barHost.IsLoaded = false;
            }
            finally { hostPanel.Visible = ctlVisible; }
        }

        private void LoadSegment()
        {
            try
            {
                ApplyControlFlags(hostPanel, true, 720, '\u02CD');
                global::IxroLio.StrategyEvolution.Resources.UI.RefreshControl(this, 27, 'b');
                global::IxroLio.StrategyEvolution.Resources.UI.RefreshControl(this, 695, '\u02CD');

                // ReloadSnapshots clears the cache, so BuildSnapshotCache must run after it and
                // not before.
                ReloadSnapshots();

                BuildSnapshotCache();
                LoadSegments();
            }
            catch (Exception exOnConn)
            {
                zalneBex.Logger.Iceberg.Error(exOnConn);
            }
        }

        private void BuildSnapshotCache()
        {
            try
            {
                // With no strategy, no snapshots or no periodicity, the method returns and the
                // cache stays empty.
                if (
                    strategy == null
                    ||
                    strategy.Snapshots == null
                    ||
                    strategy.Snapshots.Count < 1
                    ||
                    barHost.Periodicity == null
                   )
                {
                    return;
                }

                // Each branch maps a snapshot time to a bucket key. When several snapshots share a
                // bucket, the updater returns the current kv.Value, so the last one enumerated
                // wins. Any other periodicity adds nothing.
                switch (global::IxroLio.StrategyEvolution.frmStrategyEvolution.GetPeriodicity(barHost.Periodicity, '\u01A6', '\u0190'))
                {
                    case Periodicity.Minute:
                        {
                            foreach (var kv in strategy.Snapshots)
                            {
                                var snapTime = kv.Key;

                                // The minute key comes from NormalizeTimestamp, which rounds to
                                // the nearest interval multiple.
                                snapTime = NormalizeTimestamp(
                                    snapTime, GetInterval(barHost.Periodicity, '\u00EE', '\u00DF')
                                    );

                                snapshots.AddOrUpdate(snapTime, kv.Value, (time, snap) => kv.Value);
                            }
                        }
                        break;
                    case Periodicity.Hour:
                        {
                            foreach (var kv in strategy.Snapshots)
                            {
                                var snapTime = kv.Key;

                                // Hourly snapshots are keyed by the value GetPeriodStart returns
                                // for the configured interval.
                                var snapTimeOpen = GetPeriodStart(
                                    snapTime, GetInterval(barHost.Periodicity, '\u02D6', '\u02E7')
                                    );

                                snapshots.AddOrUpdate(snapTimeOpen, kv.Value, (time, snap) =>
                                {
                                    return kv.Value;
                                });
                            }
                        }
                        break;
                    case Periodicity.Day:
                        {
                            foreach (var kv in strategy.Snapshots)
                            {
                                var snapTime = kv.Key;

                                // Daily snapshots are keyed by the value TruncateToDay returns for
                                // the snapshot time.
                                var snapTimeOpen = TruncateToDay(
                                    snapTime);

                                snapshots.AddOrUpdate(snapTimeOpen, kv.Value, (time, snap) => kv.Value);
                            }
                        }
                        break;
                    case Periodicity.Week:
                        {
                            foreach (var kv in strategy.Snapshots)
                            {
                                var snapTime = kv.Key;

                                // Weekly snapshots are keyed by the value GetNextFriday returns
                                // for the snapshot time.
                                snapTime = GetNextFriday(
                                    snapTime);

                                snapshots.AddOrUpdate(snapTime, kv.Value, (time, snap) => kv.Value);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception evSnapshotReceived)
            {
                zalneBex.Logger.Iceberg.Error(evSnapshotReceived);
            }
        }

        /// <summary>
        /// Rounds the minute to the nearest multiple of interval and drops seconds and
        /// milliseconds. With interval 15, 10:08 gives 8/15≈0.53, which rounds to 1, so the result
        /// is 10:15. Math.Round rounds halves to even, so with interval 2 minute 1 gives 0 and
        /// minute 3 gives 4.
        /// </summary>
        private static DateTime NormalizeTimestamp(DateTime time, int interval)
        {
            DateTime result = default(DateTime);

            // An interval of 1, zero or less only truncates to the minute, which also avoids
            // dividing by zero.
            if (interval <= 1)
            {
                return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0, 0);
            }

            double d = interval;

            var resMinutes = (int)(Math.Round(Math.Round(time.Minute / d) * d));

            if (resMinutes >= 60)
            {
                resMinutes = 0;
                // The minute is set to 0 and an hour is then added, so the day, month and year
                // roll over correctly. With interval 10, 23:55 gives 5.5, which rounds to 6, so
                // minute 60 becomes 00:00 of the next day. Building hour 24 directly would throw.
                result = new DateTime(time.Year, time.Month, time.Day, time.Hour, resMinutes, 0, 0);
                result = result.AddHours(1d);
            }
            else
            {
                result = new DateTime(time.Year, time.Month, time.Day, time.Hour, resMinutes, 0, 0);
            }

            return result;
        }
    }
}
