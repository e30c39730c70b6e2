/*
 * Provides date-bucketing helpers and builds one strategy-evolution segment tab per stored
 * snapshot. LoadSegments orders the snapshots by date, ascending when loadState is its default
 * value and descending otherwise, wraps each non-null snapshot in a segment control and registers
 * it as a dock container item. Toolbar layout is suspended while items are added and restored
 * afterwards even on failure, and then hostPanel is hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.IO.Compression;
using System.Collections.Concurrent;
using IxroLio.StrategyEvolution;
using zalneBex;
using galdaLio;
using DataFeed;
using DevComponents;
using DevComponents.DotNetBar;
using DevComponents.Schedule;

namespace Analysis.Snapshots
{
    internal sealed partial class ChartStyleControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Rounds to the nearest multiple of the period (Math.Round is round-half-to-even), so the
        /// result can fall after date. With hours=4, hour 14 gives 3.5, then 4, then 16:00, and
        /// hour 10 gives 2.5, then 2, then 08:00.
        /// </summary>
        private static DateTime GetPeriodStart(DateTime date, int hours)
        {
            if (hours <= 1)
                return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, 0);

            double step = hours;
            int hour = (int)Math.Round(Math.Round(date.Hour / step) * step);

            // Rounding up can reach 24 (hour 22 with hours=4 gives 5.5, then 6, then 24), which
            // DateTime rejects, so that case rolls over to midnight of the next day.
            if (hour < 24)
                return new DateTime(date.Year, date.Month, date.Day, hour, 0, 0, 0);

            DateTime nextDay = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
            nextDay = nextDay.AddDays(1d);
            return nextDay;
        }

        private static DateTime TruncateToDay(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
        }

        private static DateTime GetNextFriday(DateTime date)
        {
            // A date that is already a Friday returns that same day at midnight, not the following
            // week.
            DateTime day = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);

            while (day.DayOfWeek != DayOfWeek.Friday)
                day = day.AddDays(1d);

            return day;
        }

        private void LoadSegments()
        {
            try
            {
                IEnumerable<KeyValuePair<DateTime, StrategyContextSnapshot>> sortedSnapshots = null;

                if (this.loadState == default(LoadState))
                    sortedSnapshots = this.snapshots.OrderBy(e => e.Key);
                else
                    sortedSnapshots = this.snapshots.OrderByDescending(e => e.Key);

                this.barHost.ToolBar.SuspendLayout();

                try
                {
                    try
                    {
                        List<ctlStrategyEvolutionSegment> controls = new List<ctlStrategyEvolutionSegment>();

                        foreach (var item in sortedSnapshots)
                        {
                            // Entries with no snapshot get no tab.
                            if (item.Value == null)
                                continue;

                            string UISerializationKey = $"{item.Value.Strategy.UISerializationKey}"; 

                            ctlStrategyEvolutionSegment newItem = new ctlStrategyEvolutionSegment()
                            {
                                Dock = DockStyle.Fill,
                                Snapshot = item.Value,
                                strategy = this.strategy
                            };
                    
                            controls.Add(newItem);

                            this.CreateDockContainerItem(newItem, UISerializationKey, -1, Guid.Empty);
                        }

                        this.barHost.ToolBar.TabIndex = 0;
                    }
                    catch(Exception ex)
                    {
                        Logger.Iceberg.Error("LoadSnapshot", ex);
                    }
                }
                finally
                {
                    // Runs on success and failure so the toolbar never stays suspended, then
                    // recomputes its layout and the control's size.
                    this.barHost.ToolBar.ResumeLayout(true);
                    this.barHost.ToolBar.RecalcLayout();
                    this.ImmediateAutoSize();

                    this.hostPanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void HandleAutoSize(object sender, EventArgs e)
        {
            // Only sets the flag; the resize itself is left to code that reads m_autoSize.
            this.m_autoSize = true;
        }
    }
}
