/*
 * Builds the chart's data points from portfolio history snapshots and keeps the secondary Y axis
 * scaled to them. CreateDataPoint turns one history record into a point on a series, reading the
 * figure that the active tab (activeTab) selects. GetSnapshotTimes collects the distinct bar
 * times, for the selected periodicity, across all usable strategies. SetPeriodicity stores a new
 * periodicity in the shared state and triggers a full redraw. UpdateAxisScale then fits AxisY2 to
 * the enabled, non-empty points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeCorrelation;
using IxroLio.UI;
using calneVo;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio;
using System.Collections.Concurrent;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
    {
        /// <summary>
        /// Returns null, adding nothing, when the series is missing or timeBar is a
        /// MinValue/MaxValue sentinel; otherwise it appends a point whose Y is picked by activeTab
        /// from data.
        /// </summary>
        private DataPoint CreateDataPoint(Series series, int nPoint, DateTime timeBar, string period,
                                          PortfolioHistoryData data)
        {
            if (series == null) return null;
            if ((DateTime.MinValue == timeBar) ||
                (DateTime.MaxValue == timeBar)) return null;
            // Stays NaN when data is null or activeTab matches no case, which yields an empty
            // point instead of a plotted zero.
            double value = double.NaN;
            if (data != null)
            {
                switch (activeTab)
                {
                    case ChartMode.IncomePL:
                        value = data.BOD_TotalMarketValue + data.TotalPayoff;
                        break;
                    case ChartMode.OpeningValue:
                        value = data.BOD_TotalMarketValue;
                        break;
                    case ChartMode.Delta:
                        value = data.TotalContractPvBpDeltaQty;
                        break;
                    case ChartMode.Payoff:
                        value = data.TotalPayoff;
                        break;
                    case ChartMode.Gamma:
                        value = data.TotalContractPvBpGammaQty;
                        break;
                    case ChartMode.CumulativePayoff:
                        value = data.TotalPayoff;
                        break;
                    case ChartMode.DeltaExposure:
                        value = data.TotalContractPvBpDeltaQty;
                        break;
                    case ChartMode.Vega:
                        value = data.TotalContractPvBpVegaQty;
                        break;
                    case ChartMode.Value:
                        value = data.TotalMarketValue;
                        break;
                    case ChartMode.MarketValue:
                        value = data.TotalMarketValue;
                        break;
                    case ChartMode.VegaExposure:
                        value = data.TotalContractPvBpVegaQty;
                        break;
                }
            }
            // X is the running index nPoint, not the time; the bar time goes into Tag and the
            // period text into AxisLabel.
            int idx = series.Points.AddXY(nPoint, value);
            if (idx < 0) return null;
            var point = series.Points[idx] as DataPoint;
            if (point == null) return null;
            point.AxisLabel = period;
            point.Tag = timeBar;
            if (double.IsNaN(value))
            {
                point.IsEmpty = true;
            }
            else
            {
                // Zeros before the first real value are hidden. With existing points [empty,
                // empty], a new 0 becomes empty; once 5 has been added, a later 0 stays a visible
                // zero.
                if (Math.Abs(value) >= double.Epsilon) return point;
                if (series.Points.Any(x => x != point && !x.IsEmpty)) return point;
                point.IsEmpty = true;
            }
            return point;
        }
        /// <summary>
        /// Returns an empty set rather than null when the portfolio, its strategies or the selected
        /// periodicity is missing; null and suspended strategies are skipped.
        /// </summary>
        private HashSet<DateTime> GetSnapshotTimes()
        {
            var timeBars = new HashSet<DateTime>();
            if (portfolio == null) return timeBars;
            if (portfolio.Strategies == null) return timeBars;
            if (state.SelectedPeriodicity == null) return timeBars;
            foreach (var s in portfolio.Strategies)
            {
                if (s.Value == null) continue;
                if (s.Value.HistoryData == null) continue;
                if (s.Value.Suspended) continue;
                ConcurrentDictionary<DateTime, PortfolioHistoryData> data =
                    s.Value.HistoryData.GetDataFromPeriodicity(state.SelectedPeriodicity);
                if (data == null) continue;
                foreach (var kvp in data)
                {
                    // Each raw key is mapped to its periodicity bar key, so snapshots from
                    // different strategies in the same bar fall into one entry of the set.
                    DateTime timeBar = galdaLio.Misc.MultiTimeframeHistory<PortfolioHistoryData>.GetDataKeyByPeriodicity(
                        kvp.Key,
                        state.SelectedPeriodicity);
                    timeBars.Add(timeBar);
                }
            }
            return timeBars;
        }
        /// <summary>
        /// A null pair is ignored and leaves the current periodicity and caption unchanged.
        /// </summary>
        private void SetPeriodicity(PeriodicityPair m)
        {
            if (m == null) return;
            state.SelectedPeriodicity = m;
            // Set before FullRedraw so that the redraw rebuilds the whole chart for the new
            // periodicity.
            m_fullRedrawRequired = true;
            // The date caption is used only for daily, weekly and monthly bars; intraday
            // periodicities get an empty caption.
            if (m.Periodicity == DataFeed.Periodicity.Daily ||
                m.Periodicity == DataFeed.Periodicity.Weekly ||
                m.Periodicity == DataFeed.Periodicity.Monthly)
                caption = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375084181, null); // the date pattern PortfolioAnalysisControl.AxisScale reads (hidden text)
            else
                caption = "";
            FullRedraw();
        }
        /// <summary>
        /// stabilisce fra i valori dei dats point dei grafici il massimo e minuimo
        /// </summary>
        private void UpdateAxisScale()
        {
            // Starting at the infinities means that if no point is counted, the bounds stay
            // infinite and the reset branch below is taken.
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series == null) continue;
                if (!series.Enabled) continue;
                foreach (DataPoint point in series.Points)
                {
                    var ctlSeries = point as DataPoint;
                    if (ctlSeries == null) continue;
                    if (ctlSeries.YValues == null) continue;
                    if (ctlSeries.YValues.Length < 1) continue;
                    if (ctlSeries.IsEmpty) continue;
                    min = Math.Min(min, ctlSeries.YValues[0]);
                    max = Math.Max(max, ctlSeries.YValues[0]);
                }
            }
            // No usable points, or all values equal, leaves no range to scale, so the axis goes
            // back to automatic bounds and default label format.
            if (double.IsInfinity(min) || double.IsInfinity(max) || min >= max)
            {
                chart.ChartAreas[0].AxisY2.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY2.Maximum = double.NaN;
                chart.ChartAreas[0].AxisY2.LabelStyle.Format = "";
                return;
            }
            // A 5% pad on each side: min 100 and max 200 give margin 5 and an axis from 95 to 205.
            double margin = (max - min) * 0.05;
            chart.ChartAreas[0].AxisY2.Minimum = min - margin;
            chart.ChartAreas[0].AxisY2.Maximum = max + margin;
            // The label format is based on the larger magnitude. For min -300 and max 50, delta is
            // 300.
            double delta = Math.Max(Math.Abs(max), Math.Abs(min));
            chart.ChartAreas[0].AxisY2.LabelStyle.Format = delta.ScaleString("", 1);
        }
    }
}
