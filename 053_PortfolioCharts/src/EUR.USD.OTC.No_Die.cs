/*
 * Picks the prebuilt hedge-history dictionary that matches the chart's periodicity, and adds
 * labelled values to chart series. LoadHedgeHistory reads chartControls.Periodicity and returns
 * one of the Data_* collections held by the portfolio's HedgeHistoryData. FormatSeriesPoint
 * appends one value to a series, attaches its label, and flags the point empty when the value is
 * NaN, or when it is zero and the whole series holds only zeros. Exceptions in that step are
 * logged and do not reach the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.UI;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
    {
        /// <summary>
        /// Gets the hedge history data that matches the chart's periodicity.
        /// </summary>
        /// <returns>The dictionary containing relevant <see cref="T:galdaLio.PortfolioHedgeHistoryData" /> objects.</returns>
        private ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> LoadHedgeHistory()
        {
            // Only the Minutely and Hourly branches read multiplier, so it stays unassigned
            // elsewhere.
            int multiplier;
            object data = null;
            // Any periodicity kind without its own case falls to the default branch and gets
            // Data_Daily.
            Periodicity periodicity = global::IxroLio.Portfolio.Import.GallalorImportPhysical.GetPeriodicity<PeriodicityPair>(this.chartControls.Periodicity, 939, 953);
            switch (periodicity)
            {
                // Tick charts are served from the 1-minute dictionary.
                case Periodicity.Ticks:
                    data = this.chartControls.Portfolio.HedgeHistoryData.Data_1Minute;
                    break;
                case Periodicity.Minutely:
                    // Minutely periodicity of 15 gives multiplier 15 and so Data_15Minutes, while
                    // an interval such as 20 has no case and falls back to Data_1Minute.
                    multiplier = global::IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetInterval<PeriodicityPair>(this.chartControls.Periodicity, 685, 748);
                    switch (multiplier)
                    {
                        case 1:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_1Minute;
                            break;
                        case 5:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_5Minutes;
                            break;
                        case 10:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_10Minutes;
                            break;
                        case 15:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_15Minutes;
                            break;
                        case 30:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_30Minutes;
                            break;
                        default:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_1Minute;
                            break;
                    }
                    break;
                case Periodicity.Hourly:
                    // Hourly periodicity of 2 gives Data_2Hours and 4 gives Data_4Hours, while
                    // intervals with no case fall back to Data_1Hour.
                    multiplier = global::IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetInterval<PeriodicityPair>(this.chartControls.Periodicity, 542, 607);
                    switch (multiplier)
                    {
                        case 1:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_1Hour;
                            break;
                        case 2:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_2Hours;
                            break;
                        case 3:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_1Hour;
                            break;
                        case 4:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_4Hours;
                            break;
                        default:
                            data = this.chartControls.Portfolio.HedgeHistoryData.Data_1Hour;
                            break;
                    }
                    break;
                case Periodicity.Daily:
                    data = this.chartControls.Portfolio.HedgeHistoryData.Data_Daily;
                    break;
                case Periodicity.Weekly:
                    data = this.chartControls.Portfolio.HedgeHistoryData.Data_Weekly;
                    break;
                case Periodicity.Monthly:
                    data = this.chartControls.Portfolio.HedgeHistoryData.Data_Weekly;
                    break;
                default:
                    data = this.chartControls.Portfolio.HedgeHistoryData.Data_Daily;
                    break;
            }

            // The explicit cast throws InvalidCastException if the chosen property holds another
            // type. A null property value comes back as null. There is no catch here, so either
            // outcome reaches the caller.
            return (ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData>)data;
        }

        /// <summary>
        /// Adds value at x = position, labels the new point, and decides whether to flag it empty.
        /// </summary>
        private void FormatSeriesPoint(Series series, int position, string label, double value)
        {
            int index;
            DataPointCustomProperties point;
            try
            {
                // A missing series ends the call with nothing added.
                if (series == null)
                {
                    return;
                }

                index = global::IxroLio.Portfolio.Views.ctlViewHistoryMesh.AddXY<DataPointCollection>(series.Points, position, value, 979, 903);
                // A negative index from AddXY is taken as no point added, and the method returns.
                if (index < 0)
                {
                    return;
                }

                point = series.Points[index];
                // The later calls need a DataPoint, so any other DataPointCustomProperties stops
                // here.
                if (!(point is DataPoint))
                {
                    return;
                }

                BloombergImportApplier.SetCustomAxisLabels<string, DataPointCustomProperties>(point as DataPoint, label, '\u0013', 'P');
                // A NaN value ends with the point flagged through SetIsEmpty, so the zero-value
                // check below is skipped.
                if (global::IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.IsNaN(value, 471, 509))
                {
                    global::IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetIsEmpty<DataPoint>((DataPoint)point, true, '\u0017', 41);
                    return;
                }

                // Values whose ComputeAbsoluteValue result reaches double.Epsilon keep the point
                // as added. Only a result below the smallest positive double goes on.
                if (PortfolioSettingsForm.ComputeAbsoluteValue(value, 378, 375) >= double.Epsilon)
                {
                    return;
                }

                // This scans every Y value of every point, including the new one, so each call
                // costs time in proportion to the series length. For existing values 0, 0 the new
                // zero point is flagged empty. For existing values 0, 5 it stays visible.
                if (!series.Points.Any(dataPoint => dataPoint.YValues.Any(y => y != 0d)))
                {
                    ((DataPoint)point).IsEmpty = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the caller cannot tell whether the point
                // was added.
                Logger.Iceberg.Error(ex);
                return;
            }

            return;
        }
    }
}
