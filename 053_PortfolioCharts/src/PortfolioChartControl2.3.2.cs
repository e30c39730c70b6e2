/*
 * Picks the hedge-history buffer that matches the chart's current periodicity and fills single
 * chart points, blanking some of them. GetHedgeHistory reads chartState.Periodicity and
 * chartState.Data to choose a bucket. FillSeriesPoint looks up a point in a series by index,
 * labels it and may mark it empty. Any failure in FillSeriesPoint is logged rather than thrown.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using galdaLio;
    using DataFeed;
    using IxroLio.Portfolio.Import;
    using IxroLio.UI;
    using galdaLio.Portfolio;
    using IxroLio.Portfolio.Resources.Controls;

    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        /// <summary>
        /// Returns one time-keyed dictionary from HedgeHistoryData, chosen by coarse periodicity
        /// first and then by the interval within that periodicity.
        /// </summary>
        private ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> GetHedgeHistory()
        {
            int interval;
            object data = null;
            // The coarse periodicity picks the branch below. Minute and hourly charts also read an
            // interval from the same chartState.Periodicity.
            DataFeed.Periodicity periodicity = PortfolioLine.GetPeriodicity(this.chartState.Periodicity, 847, 805);

            switch (periodicity)
            {
                // Tick charts have no tick bucket of their own, so they share the 1-minute data.
                case DataFeed.Periodicity.Tick:
                    data = this.chartState.Data.HedgeHistoryData.Data_1Minute;
                    break;
                case DataFeed.Periodicity.Minute:
                    // Only intervals 5, 10, 15 and 30 have their own bucket. Any other value, such
                    // as 1 or 20, uses the 1-minute data.
                    interval = ctlCommitmentPieChart.ႳႭ(this.chartState.Periodicity, 359, 'Ş');
                    switch (interval)
                    {
                        case 5:
                            data = this.chartState.Data.HedgeHistoryData.Data_5Minutes;
                            break;
                        case 10:
                            data = this.chartState.Data.HedgeHistoryData.Data_10Minutes;
                            break;
                        case 15:
                            data = this.chartState.Data.HedgeHistoryData.Data_15Minutes;
                            break;
                        case 30:
                            data = this.chartState.Data.HedgeHistoryData.Data_30Minutes;
                            break;
                        default:
                            data = this.chartState.Data.HedgeHistoryData.Data_1Minute;
                            break;
                    }
                    break;
                case DataFeed.Periodicity.Hourly:
                    // Only 2 and 4 have their own bucket. For example, 3 falls to the 1-hour data.
                    interval = ctlCommitmentPieChart.ႳႭ(this.chartState.Periodicity, 58, '\u0003');
                    switch (interval)
                    {
                        case 2:
                            data = this.chartState.Data.HedgeHistoryData.Data_2Hours;
                            break;
                        case 4:
                            data = this.chartState.Data.HedgeHistoryData.Data_4Hours;
                            break;
                        default:
                            data = this.chartState.Data.HedgeHistoryData.Data_1Hour;
                            break;
                    }
                    break;
                case DataFeed.Periodicity.Daily:
                    data = this.chartState.Data.HedgeHistoryData.Data_Daily;
                    break;
                case DataFeed.Periodicity.Weekly:
                    data = this.chartState.Data.HedgeHistoryData.Data_Weekly;
                    break;
                case DataFeed.Periodicity.Monthly:
                    data = this.chartState.Data.HedgeHistoryData.Data_Weekly;
                    break;
                // An unrecognised periodicity uses the daily data.
                default:
                    data = this.chartState.Data.HedgeHistoryData.Data_Daily;
                    break;
            }

            // The as cast gives null instead of throwing when the chosen field is null or holds
            // another type, so callers must handle null.
            return data as ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData>;
        }

        private void FillSeriesPoint(Series series, Int32 index, String label, Double value)
        {
            try
            {
                if (series == null)
                    return;

                // A negative result means no usable point was found for this index and value, so
                // nothing is changed.
                Int32 pointIndex = GallalorImportPhysical.Ⴐ(ChartPartControl.GetSeriesPoints(series, 805, 879), index, value, 738, 728);
                if (pointIndex < 0)
                    return;

                // The series points are fetched a second time here, by the index from the lookup
                // above.
                DataPoint point = ChartPartControl.GetSeriesPoints(series, 640, 714)[pointIndex];
                if (point == null)
                    return;

                // The label is applied before any emptiness check, so a point that is blanked
                // below still keeps its label.
                JsonRestSerializer.SetAxisLabel<string, DataPointCustomProperties>(point, label, 92, '4');

                // Points are blanked in two cases. The first is when this check on the value is
                // true. The second is when the rounded value is below double.Epsilon while some
                // point in the series passes IsPositivePoint.
                if (ExecutionHelper.ႠႠ(value, 668, 757))
                {
                    this.SetPointIsEmpty(point, true, 795, 891);
                }
                else if (PortfolioAnalysisControl2.ApplyRounding(value, 428, 'ƣ') < double.Epsilon
                    && ChartPartControl.GetSeriesPoints(series, 272, 346).Any(ChartDelegates.Instance.IsPositivePoint))
                {
                    point.IsEmpty = true;
                }
            }
            catch (Exception px)
            {
                // Errors are logged and swallowed, so the caller never sees an exception and the
                // point may be left partly updated.
                zalneBex.Logger.Iceberg.Error(px);
            }
        }
    }
}
