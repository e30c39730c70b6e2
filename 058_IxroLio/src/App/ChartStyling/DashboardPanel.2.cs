/*
 * Turns cached strategy snapshots into docked segment panels, and provides helpers that round a
 * date down to a midnight, an hour or an hour-block boundary or move it forward to Friday.
 * RebuildSegments orders the snapshot cache by date, ascending or descending depending on the
 * display mode, and creates one filled segment control per non-null snapshot inside a new dock
 * container. After any rebuild, successful or not, the dock bar is re-laid out, auto-sized and the
 * content panel hidden.
 */
namespace App.ChartStyling
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using galdaLio;
    using IxroLio.UI;
    using IxroLio.StrategyEvolution;
    using DevComponents.DotNetBar;


    internal sealed partial class DashboardPanel : AbstractPartControl
    {

        private static DateTime ComputeSegmentStart(DateTime date, int hours)
        {
            // Block sizes of one hour or less, including zero or negative values, just drop the
            // minutes, seconds and milliseconds.
            if (hours <= 1)
            {
                return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, 0);
            }

            double size = hours;
            double hour = date.Hour;
            int start = (int)ctlStrategyEvolutionSegment.Ⴗ.ႰႣ(ctlStrategyEvolutionSegment.Ⴗ.ႰႣ(hour / size, 513, 621) * size, 696, 722);

            // A computed start hour of 24 or more cannot exist within the same day, so the result
            // rolls over to midnight of the next day.
            if (start < 24)
            {
                return new DateTime(date.Year, date.Month, date.Day, start, 0, 0, 0);
            }

            DateTime result = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
            return result.AddDays(1);
        }

        private static DateTime TruncateToDate(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
        }

        private static DateTime AdvanceToFriday(DateTime date)
        {
            DateTime day = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
            // A date that is already a Friday is returned unchanged at midnight; otherwise at most
            // six days are added, e.g. a Monday advances four days.
            while (day.DayOfWeek != DayOfWeek.Friday)
            {
                day = day.AddDays(1);
            }
            return day;
        }

        private void RebuildSegments()
        {
            try
            {
                IOrderedEnumerable<KeyValuePair<DateTime, StrategyContextSnapshot>> ordered;
                // The default display mode lists the oldest snapshot first; any other mode lists
                // the newest first.
                if (displayMode == default(DisplayMode))
                {
                    ordered = Enumerable.OrderBy<KeyValuePair<DateTime, StrategyContextSnapshot>, DateTime>(snapshotCache, m => m.Key);
                }
                else
                {
                    ordered = Enumerable.OrderByDescending<KeyValuePair<DateTime, StrategyContextSnapshot>, DateTime>(snapshotCache, m => m.Key);
                }

                ControlHelpers.ႭႣ<Bar>(dockBar, 'T', 104);
                try
                {
                    try
                    {
                        // OrderBy is deferred, so the cache is actually read and sorted only here,
                        // and errors from that also reach the inner catch.
                        foreach (KeyValuePair<DateTime, StrategyContextSnapshot> pair in ordered)
                        {
                            // Null snapshots get no panel and no title.
                            if ((object)pair.Value == null)
                            {
                                continue;
                            }

                            string format = ctlStrategyEvolutionSegment.ႷႰ(6, 2063473085, 14L);
                            DateTime date = ctlStrategyEvolutionSegment.Ⴗ.ႭႨ<StrategyContextSnapshot>(pair.Value, 611, 600);
                            IConvertible title = ControlHelpers.ႭႤ<object, string>(format, IxroLio.StrategyEvolution.Properties.Resources.ႰႨ<string>(ref date, ctlStrategyEvolutionSegment.ႷႰ(7, 2063473034, 9L), 'Ŝ', 347), 169, 246);

                            ctlStrategyEvolutionSegment segment = new ctlStrategyEvolutionSegment();
                            segment.Dock = DockStyle.Fill;
                            segment.Snapshot = pair.Value;
                            ControlHelpers.Ⴀ<AbstractPartControl, StrategyContext>(segment, strategy, 'ÿ', '·');

                            // Each segment gets its own dock container, titled with the formatted
                            // snapshot date.
                            CreateDockContainer(segment, (string)(object)title, -1, Guid.Empty);
                        }

                        ctlStrategyEvolutionSegment.Ⴗ.ႭႰ<Bar>(dockBar, 0, 533, 'Ɇ');
                    }
                    catch (Exception ex)
                    {
                        // A failure partway through leaves the panels already added in place; the
                        // finally block still lays them out.
                        ControlHelpers.ႨႠ(603, 578).Error(ex);
                    }
                }
                finally
                {
                    // Runs even when building fails, so the dock bar is always laid out again and
                    // the content panel hidden.
                    dockBar.ResumeLayout(true);
                    dockBar.RecalcLayout();
                    ImmediateAutoSize();
                    contentPanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        private void HandleAutoSizeRequested(object sender, EventArgs e)
        {
            // Only records the request; no layout happens here.
            m_autoSize = true;
        }
    }
}
