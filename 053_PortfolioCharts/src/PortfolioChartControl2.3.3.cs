/*
 * Turns portfolio history records into chart points and keeps the chart in line with the selected
 * periodicity and value range. BuildDataPoint picks one value per record according to chartMode
 * and appends it to a series, marking missing or all-zero values as empty points. CollectDataKeys
 * gathers the period-normalized dates found across all non-excluded strategies. ApplyPeriodicity
 * stores a new periodicity, sets m_fullRedrawRequired and calls FullRedraw. UpdateAxisScale scans
 * the enabled series and sets the secondary Y axis limits and label format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio;
using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts {
internal sealed partial class PortfolioChartControl2 : AbstractPartControl

{

    /// <summary>
    /// Returns null when series is null, when date matches either DateTime sentinel, or when
    /// AddXYPoint reports a negative index; otherwise returns the point just added.
    /// </summary>
    private DataPoint BuildDataPoint(Series series, int index, DateTime date, string label, PortfolioHistoryData data)
    {
        if (series == null)
            return null;

        if (BloombergCurrencyForm2.AreDatesEqual(date, DateTime.MinValue, 72, 47))
            return null;
        if (BloombergCurrencyForm2.AreDatesEqual(date, DateTime.MaxValue, 835, 804))
            return null;

        // Stays NaN when data is null or chartMode matches no case, so the point is later flagged
        // empty and shows as a gap rather than a zero.
        double value = double.NaN;
        if (data != null)
        {
            switch (chartMode)
            {
                case ChartLoadState.Total:
                    // Total is the sum of two separate metrics from the same record.
                    value = Simulation.GetBaseValue(data, 243, 165) + VarSettingsPanel.GetPortfolioMetric(data, 33, 0);
                    break;
                case ChartLoadState.Realized:
                    value = Simulation.GetBaseValue(data, 1001, 959);
                    break;
                case ChartLoadState.Unrealized:
                    value = PortfolioSettingsPanel.GetUnRealized(data, 906, 982);
                    break;
                case ChartLoadState.NetValue:
                    value = PortfolioTabView.GetHistoryValue(data, 867, 884);
                    break;
                case ChartLoadState.Commitment:
                    value = PortfolioCorrelationPanel.GetCommitment(data, 185, 'á');
                    break;
                case ChartLoadState.Margin:
                    value = PortfolioCorrelationPanel.GetCommitment(data, 230, '¿');
                    break;
                case ChartLoadState.Delta:
                    value = PortfolioSettingsPanel2.GetHistoryDelta(data, 76, 4);
                    break;
                case ChartLoadState.Open:
                    value = VarSettingsPanel.GetPortfolioMetric(data, 927, 957);
                    break;
                case ChartLoadState.Equity:
                    value = PortfolioTabView.GetHistoryValue(data, 132, 156);
                    break;
                case ChartLoadState.Closed:
                    value = Simulation.GetBaseValue(data, 881, 806);
                    break;
                case ChartLoadState.Balance:
                    value = PortfolioTabView.GetHistoryValue(data, 364, 373);
                    break;
            }
        }

        // A negative index from AddXYPoint is treated as a failed add, so no point is configured
        // or returned.
        int pointIndex = ctlViewHistoryMesh.AddXYPoint(ResourceLookup.GetPoints(series, 685, '˳'), index, value, 944, 996);
        if (pointIndex < 0)
            return null;

        DataPoint point = series.Points[pointIndex];
        if (point != null)
        {
            point.AxisLabel = label;
            // The date travels with the point in Tag, next to its display label.
            point.Tag = date;
            if (double.IsNaN(value))
            {
                point.IsEmpty = true;
            }
            else if (Math.Abs(value) < double.Epsilon && !series.Points.Any(CachedDelegates.Instance.IsNonZeroPoint))
            {
                // The zero test runs when the point is added and looks at the whole series,
                // including the point itself. For values 0, 0, 5, 0, the first two zeros become
                // empty, 5 is plotted, and the last 0 is plotted because a nonzero point now
                // exists. An all-zero series stays fully empty.
                point.IsEmpty = true;
            }
        }
        return point;
    }

    private HashSet<DateTime> CollectDataKeys()
    {
        // If the portfolio, its strategy map or the periodicity is missing, an empty set is
        // returned instead of null.
        HashSet<DateTime> keys = new HashSet<DateTime>();
        if (portfolio == null || portfolio.Strategies == null || periodicity == null)
            return keys;

        foreach (KeyValuePair<string, StrategyContext> entry in portfolio.Strategies)
        {
            if (entry.Value == null || entry.Value.HistoryData == null)
                continue;
            if (Simulation.IsExcludedStrategy(entry.Value, 'ƅ', 471))
                continue;

            var history = entry.Value.HistoryData.GetDataFromPeriodicity(periodicity);
            if (history == null)
                continue;

            foreach (KeyValuePair<DateTime, PortfolioHistoryData> item in history)
            {
                // Raw dates are normalized to their period key, so records from different
                // strategies in the same period collapse to one entry in the set.
                DateTime key = MultiTimeframeHistory<PortfolioHistoryData>.GetDataKeyByPeriodicity(item.Key, periodicity);
                keys.Add(key);
            }
        }
        return keys;
    }

    private void ApplyPeriodicity(PeriodicityPair newPeriodicity)
    {
        // A null argument leaves the current periodicity, flag and chart unchanged.
        if (newPeriodicity == null)
            return;

        periodicity = newPeriodicity;
        m_fullRedrawRequired = true;

        // Daily, weekly and monthly periodicities share one display text; every other periodicity
        // gets the second text.
        if (GallalorImportPhysical.GetPeriodicity(newPeriodicity, 380, 366) == DataFeed.Periodicity.Daily
            || GallalorImportPhysical.GetPeriodicity(newPeriodicity, 156, 142) == DataFeed.Periodicity.Weekly
            || GallalorImportPhysical.GetPeriodicity(newPeriodicity, 467, 449) == DataFeed.Periodicity.Monthly)
        {
            displayText = BloombergRateRow.DecodeString(1526011338, null, 2, typeof(GallalorImport));
        }
        else
        {
            displayText = DecodeString(1773931893, 2, 'h', null);
        }
        FullRedraw();
    }

    private void UpdateAxisScale()
    {
        // Infinite seeds let the first valid Y value replace them. With no valid points, min
        // remains greater than max and the fallback below runs.
        double min = double.PositiveInfinity;
        double max = double.NegativeInfinity;

        foreach (Series series in SeriesAccessor.GetSeries(chart, 611, 637))
        {
            if (series == null)
                continue;
            if (!CharConverter.IsEnabled(series, 'ƕ', 'ǳ'))
                continue;

            foreach (DataPoint point in ResourceLookup.GetPoints(series, 54, 'h'))
            {
                if (point == null)
                    continue;
                if (PortfolioSettingsPanel4.GetYValues(point, 645, 649) == null)
                    continue;
                if (PortfolioSettingsPanel4.GetYValues(point, 634, 630).Length < 1)
                    continue;
                // Empty points, such as the NaN and hidden zero points made in BuildDataPoint, are
                // left out of the range.
                if (PortfolioSettingsPanel3.IsDataPointEmpty(point, 203, 194))
                    continue;

                min = Simulation.MinOf(min, PortfolioSettingsPanel4.GetYValues(point, 278, 282)[0], 996, 974);
                max = PayoffChartSettingsControl.MaxOf(max, PortfolioSettingsPanel4.GetYValues(point, 202, 198)[0], 'Ƭ', 'ƻ');
            }
        }

        // min >= max also covers a flat series, for example every point at 10. The limits are then
        // reset to NaN and only the label format is set.
        if (PayoffSettingsPanel.IsInvalidNumber(min, 763, 685) || PayoffSettingsPanel.IsInvalidNumber(max, 643, 725) || min >= max)
        {
            ctlPortfolio.SetAxisMinimum(BindingHelper.GetValueAxis(BloombergRateRow.GetChartAreas(chart, 'Ȯ', 516)[0], 531, 550), double.NaN, 701, '˩');
            PortfolioSettingsPanel.SetAxisMaximum(BindingHelper.GetValueAxis(BloombergRateRow.GetChartAreas(chart, 'Ɗ', 416)[0], 852, 865), double.NaN, 871, 797);
            BindingHelper.GetValueAxis(BloombergRateRow.GetChartAreas(chart, 'ɉ', 611)[0], 95, 106).LabelStyle.Format = ColorReader.GetString(typeof(PortfolioSettingsPanel), 13, 7, 1164518486);
            return;
        }

        // 5% headroom on each side: min 100 and max 300 give padding 10 and an axis from 90 to
        // 310.
        double padding = (max - min) * 0.05;
        chart.ChartAreas[0].AxisY2.Minimum = min - padding;
        chart.ChartAreas[0].AxisY2.Maximum = max + padding;

        // The largest magnitude decides the label scale: min -500 and max 200 give 500.
        double scale = Math.Max(Math.Abs(max), Math.Abs(min));
        chart.ChartAreas[0].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(scale, ColorReader.GetString(typeof(AlertsPartControl.AlertGridPanel.AlertEditState), 12, 0, 1164518481));
    }
}

}
