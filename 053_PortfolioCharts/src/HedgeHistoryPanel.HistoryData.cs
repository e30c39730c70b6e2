/*
 * Picks one pre-bucketed hedge history dictionary that matches the panel's chosen periodicity and
 * interval, and adds single chart points with an axis label and empty-point marking. Both methods
 * read panel state: periodicityPair drives the choice of bucket, and
 * portfolioData.HedgeHistoryData supplies the dictionaries, which are keyed by time.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using DataFeed;
using IxroLio.UI;

namespace PortfolioCharts {
    internal sealed partial class HedgeHistoryPanel : AbstractPartControl
    {

        /// <summary>
        /// Returns one of the stored dictionaries as it is, never a new one; a periodicity with no
        /// case of its own falls back to the daily data.
        /// </summary>
        private ConcurrentDictionary<DateTime, galdaLio.Portfolio.PortfolioHedgeHistoryData> BuildHedgeHistory()
        {
            switch (this.periodicityPair.Periodicity)
            {
                case DataFeed.Periodicity.Ticks:      return this.portfolioData.HedgeHistoryData.Data_1Minute;
                case DataFeed.Periodicity.Minutely:
                    // Only intervals 1, 5, 10, 15 and 30 map to their own buckets; any other
                    // minute interval, such as 3, gets the 1-minute data.
                    switch (this.periodicityPair.Interval)
                    {
                        case 1:     return this.portfolioData.HedgeHistoryData.Data_1Minute;
                        case 5:     return this.portfolioData.HedgeHistoryData.Data_5Minutes;
                        case 10:    return this.portfolioData.HedgeHistoryData.Data_10Minutes;
                        case 15:    return this.portfolioData.HedgeHistoryData.Data_15Minutes;
                        case 30:    return this.portfolioData.HedgeHistoryData.Data_30Minutes;
                    }
                    return this.portfolioData.HedgeHistoryData.Data_1Minute;
                case DataFeed.Periodicity.Hourly:
                    switch (this.periodicityPair.Interval)
                    {
                        case 1:     return this.portfolioData.HedgeHistoryData.Data_1Hour;
                        case 2:     return this.portfolioData.HedgeHistoryData.Data_2Hours;
                        // Interval 3 falls through to case 4, so a 3-hour request gets the 4-hour
                        // data.
                        case 3:
                        case 4:     return this.portfolioData.HedgeHistoryData.Data_4Hours;
                    }
                    return this.portfolioData.HedgeHistoryData.Data_1Hour;
                case DataFeed.Periodicity.Daily:       return this.portfolioData.HedgeHistoryData.Data_Daily;
                case DataFeed.Periodicity.Weekly:      return this.portfolioData.HedgeHistoryData.Data_Weekly;
                case DataFeed.Periodicity.Monthly:     return this.portfolioData.HedgeHistoryData.Data_Weekly;
            }
            return this.portfolioData.HedgeHistoryData.Data_Daily;
        }

        /// <summary>
        /// The X value is the caller's running index, not a time, and the label text becomes the
        /// point's axis label.
        /// </summary>
        private void ApplyPointStyle(
                System.Windows.Forms.DataVisualization.Charting.Series currentSeries,
                Int32 SeriesPointIndex,
                string backgroundColorType,
                double pointCoordinate)
        {
            try
            {
                if (currentSeries == null) return;

                int pointIndex = currentSeries.Points.AddXY(SeriesPointIndex, pointCoordinate);

                if (pointIndex < 0)
                {
                    return;
                }

                var point = currentSeries.Points[pointIndex] as System.Windows.Forms.DataVisualization.Charting.DataPoint;

                if (point == null)
                {
                    return;
                }

                point.AxisLabel = backgroundColorType;

                // A NaN value still adds a point, so later indices stay aligned, but the point is
                // drawn as empty.
                if (double.IsNaN(pointCoordinate)) { 
                    point.IsEmpty = true; 
                }
                else if (Math.Abs(pointCoordinate) < double.Epsilon)
                {
                    // The epsilon test passes only for exactly 0 or -0; such a zero is hidden only
                    // while no point in the series has a non-empty tooltip.
                    if 
                    (
                        !currentSeries.Points.Any(x => x.LabelToolTip != "")
                    )
                    {
                        point.IsEmpty = true;
                    }
                }
            }
            catch (Exception ex) {
                // Any failure is logged and swallowed, so a point added before the failure stays
                // in the series.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
