/*
 * Part of a docked dashboard panel that manages DotNetBar dock tabs and keeps a cache of strategy
 * snapshots keyed by chart period. Closing a tab removes it from its bar, then either selects a
 * neighbouring tab or drops the emptied bar, and disposes the tab's container. Initialization
 * shows the content panel, clears the cache through ReloadSnapshots, refills it from the
 * strategy's snapshots in BuildSnapshotCache, and then rebuilds segments, in that order. Snapshot
 * timestamps are normalised per periodicity, so several snapshots in one period share a single
 * cache key.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using zalneBex;
using IxroLio.UI;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using DataFeed;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;

namespace App.ChartStyling
{
    internal sealed partial class DashboardPanel : AbstractPartControl
    {
        #region METHODS

        private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            // Without a container item there is nothing to remove, so the handler returns and
            // leaves the event untouched.
            if (e == null || e.DockContainerItem == null)
                return;

            ICustomSerialization toolBar = null;
            var barsItems = this.barManager.Bars;
            foreach (Bar currentbar in barsItems)
            {
                if (currentbar == null || currentbar.Items == null)
                    continue;
                if (!currentbar.Items.Contains(e.DockContainerItem))
                    continue;

                // Worked example: closing the third of three tabs gives index 2, which becomes 1,
                // so the tab to its left is selected once the item is gone. Closing the first of
                // three keeps index 0, which then points at the former second tab.
                var index = currentbar.Items.IndexOf(e.DockContainerItem);
                if (index == currentbar.Items.Count - 1)
                    index--;
                currentbar.Items.Remove(e.DockContainerItem);

                // A bar emptied by the close is held for removal unless it is dockBar, which stays
                // in the manager even with no tabs. The removal happens after the loop, not while
                // barManager.Bars is being enumerated.
                if (currentbar.Items.Count == 0 && currentbar != dockBar)
                {
                    toolBar = currentbar;
                    break;
                }
                // The index is negative only when the closed tab was the bar's sole tab, so no
                // selection is attempted then.
                if (index >= 0)
                {
                    currentbar.SelectedDockTab = index;
                    break;
                }
            }

            if (toolBar is Bar barItem)
                barManager.RemoveBar(barItem);
            // The container control is disposed and detached before the item itself is disposed.
            if (e.DockContainerItem.Control is PanelDockContainer panelContainer)
                panelContainer.Dispose();
            e.DockContainerItem.Control = null;
            e.DockContainerItem.Dispose();
        }

        /// <summary>
        /// Event handler that applies one fixed layout to every non-null bar: docked tab containers
        /// with top-aligned tabs that can be closed and reordered, that cannot be moved or
        /// customised, and that are styled by the style manager.
        /// </summary>
        private void ConfigureBars(object sender, EventArgs e)
        {
            foreach (Bar bar in barManager.Bars)
            {
                if (bar != null)
                {
                    bar.AlwaysDisplayDockTab = true;
                    bar.CanCustomize = false;
                    bar.CanHide = true;
                    bar.CanMove = false;
                    bar.CanReorderTabs = true;
                    bar.CloseSingleTab = true;
                    bar.DockTabAlignment = eTabStripAlignment.Top;
                    bar.DockTabCloseButtonVisible = true;
                    bar.DoubleClickBehavior = eDoubleClickBarBehavior.Default;
                    bar.IsMaximized = false;
                    bar.LayoutType = eLayoutType.DockContainer;
                    bar.Stretch = true;
                    bar.Style = eDotNetBarStyle.StyleManagerControlled;
                    bar.TabNavigation = true;
                    bar.TabStop = false;
                }
            }
        }

        public void ReloadSnapshots()
        {
            // The visibility is saved so the panel can be forced visible for the refresh and
            // restored in finally, even if clearing or refreshing throws.
            bool wasVisible = contentPanel.Visible;
            try
            {
                contentPanel.Visible = true;
                Refresh();
                Refresh();
                snapshotCache.Clear();
                // IsReloading is true only while RefreshDockItems runs.
                state.IsReloading = true;
                RefreshDockItems();
                state.IsReloading = false;
            }
            finally
            {
                contentPanel.Visible = wasVisible;
            }
        }

        private void InitializeStrategy()
        {
            try
            {
                contentPanel.Visible = true;
                Refresh();
                Refresh();
                // ReloadSnapshots empties snapshotCache, so BuildSnapshotCache must follow it, and
                // RebuildSegments runs last on the refilled cache. Any exception stops the
                // sequence and is only logged.
                ReloadSnapshots();
                BuildSnapshotCache();
                RebuildSegments();
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }

        /// <summary>
        /// Fills snapshotCache from strategy.Snapshots, with keys normalised to the active
        /// periodicity. Nothing is added when the strategy, its snapshots or the periodicity pair
        /// is missing or empty, or when the periodicity is not minute, hour, day or week.
        /// </summary>
        private void BuildSnapshotCache()
        {
            try
            {
                if (strategy != null)
                {
                    if (strategy.Snapshots != null)
                    {
                        if (strategy.Snapshots.Count > 0)
                        {
                            if (state.PeriodicityPair != null)
                            {
                                switch (state.PeriodicityPair.Periodicity)
                                {
                                    case DataFeed.Periodicity.Minute:
                                        {
                                            foreach (var current in strategy.Snapshots)
                                            {
                                                var minute = AlignToPeriod(current.Key, state.PeriodicityPair.Interval);
                                                // The update delegate returns the incoming value, so
                                                // when two snapshots normalise to the same key, the
                                                // one enumerated later replaces the earlier one.
                                                snapshotCache.AddOrUpdate(minute,
                                                    current.Value,
                                                    (d, c) => current.Value);
                                            }
                                            break;
                                        }
                                    case DataFeed.Periodicity.Hour:
                                        {
                                            foreach (var current in strategy.Snapshots)
                                            {
                                                var hour = ComputeSegmentStart(current.Key, state.PeriodicityPair.Interval);
                                                snapshotCache.AddOrUpdate(hour,
                                                    current.Value,
                                                    (h, c) => current.Value);
                                            }
                                            break;
                                        }
                                    case DataFeed.Periodicity.Day:
                                        {
                                            foreach (var current in strategy.Snapshots)
                                            {
                                                var day = TruncateToDate(current.Key);
                                                snapshotCache.AddOrUpdate(day,
                                                    current.Value,
                                                    (d, c) => current.Value);
                                            }
                                            break;
                                        }
                                    case DataFeed.Periodicity.Week:
                                        {
                                            foreach (var current in strategy.Snapshots)
                                            {
                                                // Weekly keys come from AdvanceToFriday, daily keys
                                                // from TruncateToDate, and hourly keys from
                                                // ComputeSegmentStart with the interval.
                                                var week = AdvanceToFriday(current.Key);
                                                snapshotCache.AddOrUpdate(week,
                                                    current.Value,
                                                    (w, c) => current.Value);
                                            }
                                            break;
                                        }

                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex) { Logger.Iceberg.Error(ex); }
        }

        /// <summary>
        /// Rounds a timestamp to the nearest multiple of periodicity minutes within its hour and
        /// drops seconds and milliseconds. The result has DateTimeKind.Unspecified whatever the
        /// kind of the input.
        /// </summary>
        private static DateTime AlignToPeriod(DateTime dateTime, int periodicity)
        {
            DateTime initial;
            int minutes;
            // An interval of one or less, including zero or a negative value, only truncates to
            // the whole minute; for example, 10:37:45 becomes 10:37:00.
            if (periodicity <= 1)
            {
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0, 0);
            }
            else
            {
                double period = periodicity;
                // Rounds to the nearest multiple, not down: with period 15, minute 37 gives 2.47,
                // which rounds to 2, so 30, and minute 53 gives 3.53, which rounds to 4, so 60.
                // Math.Round uses banker's rounding, so with period 30, minute 15 gives 0 and
                // minute 45 gives 60.
                minutes = (int)Math.Round(Math.Round(dateTime.Minute / period) * period);
                // Sixty or more is not a valid minute, so the result rolls to the start of the
                // next hour; for example, 10:53 with period 15 becomes 11:00, and AddHours also
                // carries across midnight.
                if (minutes >= 60)
                {
                    initial = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0, 0);
                    return initial.AddHours(1);
                }
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, minutes, 0, 0);
            }
        }

        #endregion
    }
}
//End Namespace
