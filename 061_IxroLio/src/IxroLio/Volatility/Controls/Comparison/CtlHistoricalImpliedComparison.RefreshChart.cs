/*
 * Rebuilds the comparison chart from the data source's cached comparison runners, adding one point
 * per symbol to each period-tagged series. Runners are grouped by symbol and sorted. Each runner
 * with an OK run status contributes its relative value for every series' period through
 * ApplyPointLabel. Chart updates stay suspended from the clearing until every point is added, and
 * two titles are shown only when no finite value was found.
 */
using calneVo;
using IxroLio.Volatility;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        private void RefreshChart()
        {
            // Without a data source the chart keeps its current points.
            if (dataSource == null) return;
            foreach (Series series in view.ChartView.Series)
            {
                // Updates stay suspended until the matching ResumeUpdates loop after all points
                // are added.
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
            HashSet<string> keys = new HashSet<string>();
            foreach (KeyValuePair<string, ComparisonRunner> entry in dataSource.CacheEntries)
            {
                keys.Add(entry.Key);
            }
            // The sorted dictionary orders the points alphabetically by symbol. When two cache
            // keys share a symbol, the first one enumerated from the set wins, and entries with an
            // empty symbol are dropped.
            SortedDictionary<string, string> keysBySymbol = new SortedDictionary<string, string>();
            foreach (var key in keys)
            {
                ComparisonRunner runner;
                string symbol = string.Empty;
                if (!dataSource.CacheEntries.TryGetValue(key, out runner)) continue;
                if (runner == null) continue;
                symbol = runner.GetSymbolKey();
                if (string.IsNullOrEmpty(symbol)) continue;
                if (keysBySymbol.ContainsKey(symbol) == true) continue;
                keysBySymbol.Add(symbol, key);
            }
            // Display names are computed once here instead of once per point.
            var periodNames = new Dictionary<ComparisonVolatilityPeriods, string>();
            foreach (ComparisonVolatilityPeriods period in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
            {
                var periodName = period.EnumToString<ComparisonVolatilityPeriods>();
                periodNames.Add(period, periodName);
            }

            // This stays true unless at least one OK runner yields a finite value.
            bool noData = true;
            foreach (var pair in keysBySymbol)
            {
                ComparisonRunner runner;
                string key = pair.Value;
                if (!dataSource.CacheEntries.TryGetValue(key, out runner)) continue;
                if (runner == null) continue;
                if (runner.GetRunStatus() != RunStatus.OK) continue;
                foreach (Series series in view.ChartView.Series)
                {
                    if (series.Tag == null) continue;
                    // Tags that are not periods fail the cast and are silently skipped for this
                    // series.
                    try
                    {
                        ComparisonVolatilityPeriods period = (ComparisonVolatilityPeriods)series.Tag;
                        double value = runner.GetRelativeValue(period);
                        if (!double.IsInfinity(value) && !double.IsNaN(value))
                        {
                            noData = false;
                        }
                        string periodName;
                        if (periodNames.TryGetValue(period, out periodName) == false) periodName = period.ToString();
                        // Non-finite values still add a point, which ApplyPointLabel marks empty.
                        ApplyPointLabel(series, runner.GetSymbolKey(), periodName, value);
                    }
                    catch
                    { }
                }
            }
            foreach (Series series in view.ChartView.Series)
            {
                series.Points.ResumeUpdates();
            }
            // This assumes the chart has at least three titles.
            view.ChartView.Titles[1].Visible = noData;
            view.ChartView.Titles[2].Visible = view.ChartView.Titles[1].Visible;
            view.ChartView.Visible = true;
        }

        private void ApplyPointLabel(Series series, string symbol, string periodName, double value)
        {
            if (series == null)
            { return; }
            bool isInvalid = double.IsInfinity(value) || double.IsNaN(value);
            // For example, NaN is stored as Y = 1 and the point is flagged IsEmpty, so the symbol
            // keeps its axis slot without showing a real value.
            if (isInvalid) value = 1;
            var index = series.Points.AddY(value);
            var point = series.Points[index];
            point.AxisLabel = symbol;
            point.Tag = periodName;
            if (isInvalid)
            {
                point.IsEmpty = true;
            }

        }
    }
}
