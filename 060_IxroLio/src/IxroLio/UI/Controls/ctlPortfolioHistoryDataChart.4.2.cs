/*
 * Supplies the history chart's helpers: it picks the history data to draw, adds points to the
 * series, and sets two title lines with a standard deviation and a historical volatility of the
 * underlying's price changes. ClearSeriesData empties every series and suspends its updates,
 * FormatSeriesPoint then adds points one at a time, and ResumeSeriesUpdates has to run afterwards
 * for the series to show them. UpdateChartTitles reads the same dictionary shape that
 * GetHistoryData returns and writes only to title entries 3 and 4.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;

using galdaLio;
using PrinoTec.EasyScript;
using DataFeed;
using App.OptionInfo;
using galdaLio.Portfolio;

namespace IxroLio.UI.Controls {
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl {

        /// <summary>
        /// Suspending here keeps each added point from redrawing its series on its own; the
        /// suspension lasts until ResumeSeriesUpdates is called.
        /// </summary>
        private void ClearSeriesData() {
            foreach(Series series in chart.Series) {
                if (!(series is Series)) continue;
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
            return;
        }

        /// <summary>
        /// Ends the suspension started in ClearSeriesData, one call per series.
        /// </summary>
        private void ResumeSeriesUpdates() {
            foreach(Series series in chart.Series) {
                if (series is Series) (series as Series).Points.ResumeUpdates();
                continue;
            }
            return;
        }

        /// <summary>
        /// Title 3 shows the standard deviation and title 4 the historical volatility; a null
        /// dictionary or a chart type other than Prices hides both.
        /// </summary>
        private void UpdateChartTitles(ConcurrentDictionary<DateTime,PortfolioHistoryData> data) {
            if (data == null || chartType != ChartType.Prices) {
                chart.Titles[3].Visible = false;            
                chart.Titles[4].Visible = false;            
                return;
            }
            List<double> values = null;
            switch(chartType) {
                case ChartType.Prices:
                    values = data
                            .OrderBy(a=>a.Key)
                            .Select(a=>a.Value.UnderlyingLast)
                            .ToList();               
                break;
                case ChartType.Volumes:
                    values = data
                            .OrderBy(a=>a.Key)
                            .Select(a=>a.Value.UnderlyingVolume)
                            .ToList();               
                break;
            }
            // At least two values are needed to form one change, so with fewer both titles show
            // their not-available text.
            if (values.Count < 2) {
                chart.Titles[3].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.StdDevNotAvailable, numStdDev.ToString("0.00000",CultureInfo.InvariantCulture));
                chart.Titles[3].Visible = true;
                chart.Titles[4].Text = Resources.ctlPortfolioHistoryDataChart.HistVolNotAvailable;
                chart.Titles[4].Visible = true;
                return;
            }
            // compute the absolute changes between consecutive values
            List<double> changes = new List<double>(values.Count - 1);
            // Values 10, 12, 11 in date order give the changes 2 and 1; the sign is dropped, so a
            // fall counts like a rise.
            for(int i = 0; i < values.Count - 1; i++) {
                double d = values[i + 1] - values[i];
                d = Math.Abs(d);
                changes.Add(d);
            }
            TaSdkField t = new TaSdkField(changes);
            // The deviation needs at least StdDevPeriods changes; otherwise only its not-available
            // text is shown, and the volatility is still tried below.
            if (changes.Count < colorScheme.StdDevPeriods) {
                chart.Titles[3].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.StdDevNotAvailable, numStdDev.ToString("0.00000",CultureInfo.InvariantCulture));
                chart.Titles[3].Visible = true;
            }
            else {
                double sd = TASDK.StandardDeviation(t, colorScheme.StdDevPeriods, numStdDev, 1).Value;
                // A NaN or infinite result, or one equal to this fixed constant, hides the title
                // and shows no number.
                if (double.IsNaN(sd) || double.IsInfinity(sd) || Math.Abs(sd - -987654321.0) < double.Epsilon) {
                    chart.Titles[3].Visible = false;
                }
                else {
                    string currency = string.Empty;
                    // The currency comes from the strategy's symbol, is replaced by the exchange
                    // info symbol when that exists, and stays empty without a strategy.
                    if (strategy != null) {
                        currency = strategy.CurrencySymbol;
                        if (strategy.MonetaryExchangeInfo != null) currency = strategy.MonetaryExchangeInfo.CurrencySymbol;
                    }
                    // update title
                    chart.Titles[3].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.StdDev, numStdDev.ToString("0.00000",CultureInfo.InvariantCulture), ChainLookup.FormatAmount(sd, currency));
                    chart.Titles[3].Visible = true;
                }
            }
            // The volatility needs volatilityPeriods changes, checked apart from the deviation's
            // period count.
            if (changes.Count < volatilityPeriods) {
                chart.Titles[4].Text = Resources.ctlPortfolioHistoryDataChart.HistVolNotAvailable;
                chart.Titles[4].Visible = true;
                return;
            }
            double v = TASDK.HistoricalVolatility(t, volatilityPeriods, 365, 1d).Value;
            // normalize it by dividing it by 100
            v = v * 0.01;
            if (double.IsNaN(v) || double.IsInfinity(v) || Math.Abs(v - -987654321.0) < double.Epsilon) {
                chart.Titles[4].Visible = false;
                return;
            }
            chart.Titles[4].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.HistVol, v.ToString("0.00000",CultureInfo.InvariantCulture));
            chart.Titles[4].Visible = true;
            return;
        }

        /// <summary>
        /// Reads the portfolio's history when UsePortfolioData is set and the strategy's history
        /// otherwise, grouped by the current periodicity; a missing owner or HistoryData gives
        /// null, with no fallback to the other source.
        /// </summary>
        private ConcurrentDictionary<DateTime,PortfolioHistoryData> GetHistoryData() {
            if (colorScheme.UsePortfolioData) {
                if (portfolioData == null) return null;
                if (portfolioData.HistoryData == null) return null;
                // get the data to be displayed
                ConcurrentDictionary<DateTime,PortfolioHistoryData> tmpData = portfolioData.HistoryData.GetDataFromPeriodicity(periodicity);
                return tmpData;
            }
            if (strategy == null) return null;
            if (strategy.HistoryData == null) return null;
            return strategy.HistoryData.GetDataFromPeriodicity(periodicity);
        }

        /// <summary>
        /// The index argument is used as the x value and is then replaced by the position that
        /// AddXY returns, which is used to fetch the new point.
        /// </summary>
        private static void FormatSeriesPoint(Series series, int index, string toolTip, double Value) {
            try {
                if (series == null) return;
                index = series.Points.AddXY(index, Value);
                if (index < 0) return;
                object tmpDataPoint = series.Points[index];
                if (!(tmpDataPoint is DataPoint)) return;
                (tmpDataPoint as DataPoint).ToolTip = toolTip;
                // A NaN value leaves a gap. A zero is made empty only while the series has no
                // empty point yet, so for values 5, 0, 0 the second point is empty and the third
                // is drawn at zero.
                if (double.IsNaN(Value)) (tmpDataPoint as DataPoint).IsEmpty = true;
                else {
                    if (Math.Abs(Value - 0) < double.Epsilon) {
                        if (!series.Points.Any(a=>a.IsEmpty)) (tmpDataPoint as DataPoint).IsEmpty = true;
                    }
                }
            }
            catch (Exception ex) {
                // Any exception is logged and not rethrown, so the caller goes on with the next
                // point.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            return;
        }

    }

}
