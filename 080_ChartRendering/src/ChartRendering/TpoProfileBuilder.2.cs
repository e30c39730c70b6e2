/*
 * Keeps the chart's visible record window and price range fitted to the TPO profiles. Validate
 * loads the bar series, builds the profile list and then moves the chart's first and last visible
 * records, returning true only when it actually applied a new window. Attach and OnStop bind and
 * release the chart and series. GetPriceRange scans every stored level of every profile to get the
 * vertical bounds, falling back to the base range when there are no profiles or the result fails
 * validation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using DevComponents.DotNetBar;
using DataFeed;
using calneVo;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        #region Public methods

        #region Validate
        /// <summary>
        /// Returns false on any missing prerequisite (chart, bars, parameters, profiles, records,
        /// options), so callers can treat true as "the window was changed".
        /// </summary>
        public override bool Validate()
        {
            RangeFilter filter = new RangeFilter();
            if (Chart == null)
                return false;

            ChartDataLoader loader = Series as ChartDataLoader;
            BarSerie barSerie = loader?.GetLineStyle();
            int recordCount = barSerie == null ? 0 : VolumeOverlayParameters.GetRecordCount<BarSerieInterface>(barSerie, 943, '\u0383');
            if (recordCount < 1)
                return false;

            TPOParameters parameters = CreateParameters() as TPOParameters;
            if (parameters == null)
                return false;

            var tpoList = BuildLevelGroups(parameters, loader) as List<VolumeProfileCalculator>;
            if (tpoList == null)
                return false;

            if (tpoList.Count < 1)
                return false;

            int recCount = Chart.GetRecordCount();
            if (recCount < 1)
                return false;

            if (Options == null)
                return false;

            filter.MinimumValue = Chart.FirstVisibleRecord;
            filter.MaximumValue = Chart.LastVisibleRecord;

            // Applies only when the visible window is narrower than Options.Span() and
            // Options.Red() is 1.
            if (filter.MaximumValue - filter.MinimumValue < Options.Span() && Options.Red() == 1)
            {
                // Near the right edge, for example recCount 500 and max 499 gives 1, the window is
                // pinned to the last record and starts at the newest profile's Period().
                if (recCount - filter.MaximumValue < 2)
                {
                    filter.MaximumValue = recCount - 1;
                    VolumeProfileCalculator last = tpoList[tpoList.Count - 1];
                    filter.MinimumValue = last.Period();
                }
                else
                {
                    // Otherwise the window is widened so it covers Options.Alpha() through
                    // Options.End().
                    if (filter.MinimumValue > Options.Alpha())
                        filter.MinimumValue = Options.Alpha();
                    if (filter.MaximumValue < Options.End())
                        filter.MaximumValue = Options.End();
                }

                // Skips the redraw when the computed window equals the current one.
                if (Chart.FirstVisibleRecord == filter.MinimumValue && Chart.LastVisibleRecord == filter.MaximumValue)
                    return false;

                Chart.SetFirstLastVisibleRecord(filter.MinimumValue, filter.MaximumValue, true);
                return true;
            }

            // Counts the profiles the record filter accepts inside the current window.
            int visibleCount = tpoList.Where(filter.Matches).Count();
            if (visibleCount <= 0)
            {
                // With no profile in view, the window grows by one record per call, to the right
                // when possible, otherwise to the left; if neither is possible, nothing changes.
                bool changed = false;
                if (filter.MaximumValue < recCount)
                {
                    filter.MaximumValue++;
                    changed = true;
                }
                else if (filter.MinimumValue > 0)
                {
                    filter.MinimumValue--;
                    changed = true;
                }

                if (!changed)
                    return false;
            }

            if (Chart.FirstVisibleRecord == filter.MinimumValue && Chart.LastVisibleRecord == filter.MaximumValue)
                return false;

            Chart.SetFirstLastVisibleRecord(filter.MinimumValue, filter.MaximumValue, true);
            return true;
        }
        #endregion

        public override void OnStop()
        {
            // Layout is cleared before OnDetach runs.
            Layout = null;
            OnDetach();
        }
        public override void Attach(StockChartControl parentChart, DrawingObject2 ps)
        {
            Chart = parentChart;

            // OnReset runs only when a different series is attached, so reattaching the same one
            // keeps its computed state.
            if (Series != ps)
            {
                Series = ps;
                OnReset();
            }
        }
        // Min and max values for record interval are set with this method.
        public override void GetPriceRange(out double min, out double max)
        {
            // With no profiles built yet, the base panel decides the range.
            if (Provider.Profiles == null)
            {
                base.GetPriceRange(out min, out max);
                return;
            }

            // Opposite infinities seed the accumulation before any level is folded in.
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (VolumeProfileCalculator tpo in Provider.Profiles)
            {
                if (tpo == null)
                    continue;

                foreach (KeyValuePair<int, ConcurrentDictionary<int, SeriesBounds>> ap in tpo.LevelsByKey)
                {
                    if (ap.Value == null)
                        continue;

                    // Each level's low and high are folded into the running min and max; null
                    // entries at any depth are skipped.
                    foreach (KeyValuePair<int, SeriesBounds> li in ap.Value)
                    {
                        if (li.Value == null)
                            continue;
                        min = SeriesBuilder.RoundToTick(min, li.Value.Low(), '\u0138', 271);
                        max = SeriesBuilder.RoundToTick(max, li.Value.High(), '\u03EE', 984);
                    }
                }
            }

            // If either bound fails its check, the base range replaces both values.
            if (!TradesAndVolumesDisplayItemExtensions.IsValidValue(min, 948, '\u03A9') || !max.IsValidPrice())
                base.GetPriceRange(out min, out max);
        }
        #endregion
    }
}
