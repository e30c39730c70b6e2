/*
 * Keeps a TPO profile chart element in step with its chart: it handles mouse-leave and attachment,
 * reports a price range from its profile levels, and can move the chart's visible record window.
 * The range comes from the cached items, and the window logic in HasData builds profiles from the
 * TPO parameters and the owning panel's primary series. Chart and Owner, set in Attach, are read
 * by every later call.
 */
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        public override void OnMouseLeave()
        {
            // Clearing cachedSettings before OnLayoutChanged means nothing that call triggers can
            // reuse the old settings.
            cachedSettings = null;
            OnLayoutChanged();
        }

        public override void Attach(StockChartControl chart, DrawingObject2 owner)
        {
            // Chart is replaced on every call, but OnDetach runs only when the owner is a
            // different object, so reattaching to the same owner keeps existing state.
            Chart = chart;
            if (!ReferenceEquals(Owner, owner))
            {
                Owner = owner;
                OnDetach();
            }
        }

        public override void GetVisibleRange(out double min, out double max)
        {
            if (items == null)
            {
                base.GetVisibleRange(out min, out max);
                return;
            }
            // The infinities are seeds: the first level replaces them, and if every profile, entry
            // or level is null they stay infinite and fail the check below.
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (var profile in items)
            {
                if (profile == null)
                {
                    continue;
                }
                foreach (var entry in profile.EntriesByKey)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }
                    foreach (var level in entry.Value)
                    {
                        if (level.Value == null)
                        {
                            continue;
                        }
                        min = ChartRenderer.MinimumOf(min, level.Value.High(), 1019, '\u03AC');
                        max = HeikinAshiParameters.MaximumOf(max, level.Value.Low(), 1021, 924);
                    }
                }
            }
            // If either bound did not come out as a valid price, the base element's range is used
            // instead.
            if (!PointAndFigureRenderer.IsValidPriceValue(min, 697, 740) || !calneVo.Extensions.IsValidPrice(max))
            {
                base.GetVisibleRange(out min, out max);
            }
        }

        /// <summary>
        /// Despite its name, this returns true only after it has set a new visible window on the
        /// chart that differs from the current one. Every guard that fails returns false without
        /// touching the chart.
        /// </summary>
        public override bool HasData()
        {
            var range = new RangeFilter();
            if (Chart == null)
            {
                return false;
            }
            var panel = Owner as ChartPanelRenderer;
            int? barCount = null;
            if (panel != null)
            {
                var series = panel.PrimarySeries();
                if (series != null)
                {
                    barCount = LineSegment.GetBarCount<BarSerieInterface>(series, '\u0362', '\u0331');
                }
            }
            // A missing panel or series leaves barCount null, which counts as zero bars here.
            if (barCount.GetValueOrDefault() < 1)
            {
                return false;
            }
            var parameters = GetTpoParameters() as TPOParameters;
            if (parameters == null)
            {
                return false;
            }
            var profiles = BuildProfileLevels(parameters, panel) as List<SeriesCache>;
            if (profiles == null || profiles.Count < 1)
            {
                return false;
            }
            int recordCount = Chart.GetRecordCount();
            if (recordCount < 1)
            {
                return false;
            }
            var cursor = filter;
            if (cursor == null)
            {
                return false;
            }
            // The candidate range starts as the current window, so if the branch below is skipped
            // the final comparison finds no change and returns false.
            range.MinIndex = Chart.FirstVisibleRecord;
            range.MaxIndex = Chart.LastVisibleRecord;
            if (range.MaxIndex - range.MinIndex < cursor.Span())
            {
                // The window grows to cover the cursor's offset and length; for example, visible
                // 10..20 with offset 5 and length 30 becomes 5..30.
                if (cursor.GetStart() == 1)
                {
                    if (range.MinIndex > cursor.GetOffset())
                    {
                        range.MinIndex = cursor.GetOffset();
                    }
                    if (range.MaxIndex < cursor.GetLength())
                    {
                        range.MaxIndex = cursor.GetLength();
                    }
                    if (Chart.FirstVisibleRecord == range.MinIndex && Chart.LastVisibleRecord == range.MaxIndex)
                    {
                        return false;
                    }
                    Chart.SetFirstLastVisibleRecord(range.MinIndex, range.MaxIndex, true);
                    return true;
                }
                // No profile falls in the window, so it jumps to the last profile. With 100
                // records and MaxIndex 99, the gap is 1, so MaxIndex snaps to 99, the last record.
                if (!profiles.Where(range.Matches).Any())
                {
                    if (recordCount - range.MaxIndex < 2)
                    {
                        range.MaxIndex = recordCount - 1;
                    }
                    var lastProfile = profiles[profiles.Count - 1];
                    range.MinIndex = lastProfile.Period();
                    if (Chart.FirstVisibleRecord == range.MinIndex && Chart.LastVisibleRecord == range.MaxIndex)
                    {
                        return false;
                    }
                    Chart.SetFirstLastVisibleRecord(range.MinIndex, range.MaxIndex, true);
                    return true;
                }
                // Otherwise the window widens by one record on each side where room remains.
                // MaxIndex may reach recordCount itself, and MinIndex stops at 0.
                var widened = false;
                if (range.MaxIndex < recordCount)
                {
                    range.MaxIndex++;
                    widened = true;
                }
                if (range.MinIndex > 0)
                {
                    range.MinIndex--;
                    widened = true;
                }
                if (!widened)
                {
                    return false;
                }
            }
            // This skips a redundant SetFirstLastVisibleRecord when the computed window equals the
            // current one.
            if (Chart.FirstVisibleRecord == range.MinIndex && Chart.LastVisibleRecord == range.MaxIndex)
            {
                return false;
            }
            Chart.SetFirstLastVisibleRecord(range.MinIndex, range.MaxIndex, true);
            return true;
        }
    }
}
