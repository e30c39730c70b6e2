namespace IxroLio.Volatility.Controls.Charts
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using zalneBex;
    using galdaLio;
    using galdaLio.Misc;
    using galdaLio.Options;
    using DataFeed;
    using IxroLio.UI;
    using VolatilityCharts;
    using VolatilityResources = IxroLio.Volatility.Resources;

    public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            if (strategy == null || IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 913, 921) == null || viewState.timeFrame == null)
                return;

            try
            {
                var dateFilter = new DateFilter();
                dateFilter.AnchorDate = UiPropertyHelpers.GetTimestamp(272, 332);
                DateTime endDate = VolatilityResources.CtlSkewness.AddSecondsToDate(ref dateFilter.AnchorDate, 2d * SnapshotCache.GetSeconds(viewState.timeFrame, 'Ć', 358), 607, 'ɋ');

                if (strategy != null && strategy.Expiries != null && strategy.Expiries.Count > 0)
                {
                    DateTime expiryDate = strategy.Expiries
                        .Select(OptionSelectors.Instance.GetExpirySelectionDate)
                        .Where(dateFilter.IsMatchingDate)
                        .OrderBy(OptionSelectors.Instance.IdentityDate)
                        .FirstOrDefault();

                    if (expiryDate != DateTime.MinValue && expiryDate != DateTime.MaxValue
                        && VolatilityResources.CtlRealTimeImpliedVolatility.CompareDates(endDate, expiryDate, 994, 927))
                    {
                        endDate = VolatilityResources.CtlSkewness.AddSecondsToDate(ref expiryDate, -1d, 348, 'ň');
                    }
                }

                SuspendAndClearSeries();
                PeriodicityPair timeFrame = viewState.timeFrame;
                string periodicityText = timeFrame == null ? null : timeFrame.ToString();
                volatilityChart.Titles[1].Text = VolatilityViewSettings.GetSecurityName(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 466, 474), 'Ǖ', 'ǎ');
                volatilityChart.Titles[2].Text = ChartPartControl.FormatMessage<object, string>(VolatilityResources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604672616), periodicityText, 'Ǻ', 461);

                var seriesDates = CollectHistoryDates(endDate) as List<DateTime>;
                if (seriesDates == null || seriesDates.Count < 1)
                    return;

                foreach (Series series in volatilityChart.Series)
                {
                    if (!series.Enabled || series == viewState.series)
                        continue;

                    var option = series.Tag as Option;
                    if (option == null || IsSecurityDisposed<Security>(option, 835, 893))
                        continue;

                    double? lastValue = null;
                    var history = GetImpliedVolatilityHistory(option) as ConcurrentDictionary<DateTime, double>;
                    if (history == null || history.Count < 2)
                        continue;

                    int index = 0;
                    foreach (DateTime date in seriesDates)
                    {
                        DateTime pointDate = date;
                        double value;
                        if (!history.TryGetValue(pointDate, out value))
                        {
                            AddHistoryPoint(series, index, VolatilityResources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673496), double.NaN, pointDate);
                        }
                        else
                        {
                            string label = ChartPartControl.FormatDate(ref pointDate, LocalizedText, 731, 671) as string;
                            if (value <= 0.2)
                            {
                                if (lastValue.HasValue)
                                {
                                    AddHistoryPoint(series, index, label, lastValue.Value, pointDate);
                                }
                                else
                                {
                                    AddHistoryPoint(series, index, VolatilityResources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673497), double.NaN, pointDate);
                                }
                            }
                            else
                            {
                                AddHistoryPoint(series, index, label, value, pointDate);
                                lastValue = value;
                            }
                        }

                        index++;
                    }
                }

                if (viewState.series != null && viewState.series.Enabled
                    && IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 38, 46).LastPriceHistory != null)
                {
                    var underlyingHistory = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 465, 473).LastPriceHistory.GetDataFromPeriodicity(viewState.timeFrame) as ConcurrentDictionary<DateTime, double>;
                    if (underlyingHistory != null && underlyingHistory.Count > 1)
                    {
                        int pointIndex = 0;
                        foreach (DateTime date in seriesDates)
                        {
                            DateTime pointDate = date;
                            double price;
                            if (!underlyingHistory.TryGetValue(pointDate, out price))
                            {
                                AddHistoryPoint(viewState.series, pointIndex, VolatilityResources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673503), double.NaN, pointDate);
                            }
                            else
                            {
                                string label = ChartPartControl.FormatDate(ref pointDate, LocalizedText, 615, 547) as string;
                                AddHistoryPoint(viewState.series, pointIndex, label, price, pointDate);
                            }

                            pointIndex++;
                        }
                    }
                }

                double maxValue = 0d;
                foreach (Series series in volatilityChart.Series)
                {
                    if (!series.Enabled || series.Points == null || series.Points.Count < 1)
                        continue;

                    double seriesMax = series.Points.Select(OptionSelectors.Instance.GetPointYValue).Max();
                    maxValue = StringTable.ComputeTickPrice(maxValue, seriesMax, 720, 741);
                }

                int paddingCount = (int)Math.Round(seriesDates.Count * 20d / MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME);
                paddingCount = Math.Max(paddingCount, 1);

                foreach (Series series in volatilityChart.Series)
                {
                    if (!series.Enabled)
                        continue;

                    int pointIndex = seriesDates.Count - 1;
                    pointIndex++;
                    for (int padded = 0; padded < paddingCount; padded++)
                    {
                        AddHistoryPoint(series, pointIndex, VolatilityResources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673500), double.NaN, DateTime.MaxValue);
                        pointIndex++;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                UpdateRangeSlider();
                ResumeSeriesUpdates();
            }
        }
    }
}
