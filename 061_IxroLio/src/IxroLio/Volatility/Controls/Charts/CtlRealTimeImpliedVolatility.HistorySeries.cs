/*
 * Builds and resets the history view of a real-time implied-volatility chart. AddHistoryPoint
 * appends one point to a series, stores its date in the point's Tag, and can blank a value that is
 * NaN or near zero. SuspendAndClearSeries and ResumeSeriesUpdates wrap a rebuild: the first stops
 * redraws and empties each non-null series, the second restarts them, and the library's
 * SuspendUpdates and ResumeUpdates calls come in pairs. CollectHistoryDates returns the sorted,
 * distinct dates from enabled option series and the main underlying's price history. ResetMarkers
 * clears marker labels and resets the X-axis strip line and a title. Each method logs and swallows
 * its exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility
    {

        #region Chart.

        /// <summary>
        /// Returns the new point, or null if the series is null, the add fails, or an exception is
        /// logged. Callers can read the date back from the point's Tag.
        /// </summary>
        private static DataPoint AddHistoryPoint(Series series, int x, string label, double value, DateTime date)
        {
            int index;
            try 
            {
                if (series == null)
                {
                    return null;
                }

                // AddXY returns the index of the new point, and the X value is the integer
                // position, not the date.
                index = series.Points.AddXY(x, value);

                if (index < 0)
                {
                    return null;
                }
                else
                {
                    var point = series.Points[index];
                    if (point == null)
                    {
                        return null;
                    }

                    point.Tag = date;
                    ctlVolatility.SetLabelText<string, DataPointCustomProperties>(point, label, 'ʼ', 746);

                    if (double.IsNaN(value))
                    {
                        // An empty point leaves a gap in the line instead of plotting NaN.
                        point.IsEmpty = true;
                    }
                    else if (IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value, '\u0001', 51) < double.Epsilon)
                    {
                        // A near-zero value is blanked only while no point in the series,
                        // including the new one, has a nonzero Y. For example, adding 0 to a
                        // series holding 0 and 0 blanks it, but adding 0 after a 0.2 keeps it
                        // plotted.
                        if (!series.Points.Any(p => p.YValues[0] != 0d))
                        {
                            point.IsEmpty = true;
                        }
                    }

                    return point;
                }
            }
            catch (Exception ex) 
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
        }


        private void SuspendAndClearSeries()
        {
            
            try 
            {
                foreach (var series in volatilityChart.Series)
                {
                    if (series == null)
                    {
                        continue;
                    }

                    // Updates are suspended before Clear so that clearing and the points added
                    // later do not each trigger a redraw.
                    series.Points.SuspendUpdates();

                    series.Points.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }

        }

        private void ResumeSeriesUpdates()
        {

            try 
            {
                foreach (var series in volatilityChart.Series)
                {

                    if (series == null)
                    {
                        continue;
                    }

                    series.Points.ResumeUpdates();
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Returns null if there is no time frame, no strategy or no main underlying, or if an
        /// error is logged. A HashSet drops dates that several series and the price history share.
        /// </summary>
        private List<DateTime> CollectHistoryDates(DateTime date)
        {
            try 
            {
                if (viewState.timeFrame == null)
                {
                    return null;
                }

                if (strategy == null)
                {
                    return null;
                }

                if (IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 980, 988) == null)
                {
                    return null;
                }

                var dates = new HashSet<DateTime>();
                foreach (var series in volatilityChart.Series)
                {
                    if (series == null)
                    {
                        continue;
                    }

                    if (!series.Enabled)
                    {
                        continue;
                    }

                    // The series held in viewState is left out, so its points do not add
                    // positions.
                    if (series == viewState.series)
                    {
                        continue;
                    }

                    if (!(series.Tag is Option option))
                    {
                        continue;
                    }

                    if (IsSecurityDisposed<Security>(option, 1016, 966))
                    {
                        continue;
                    }

                    var history = GetImpliedVolatilityHistory(option);
                    if (history == null)
                    {
                        continue;
                    }

                    // Options with fewer than two history entries add no dates.
                    if (history.Count < 2)
                    {
                        continue;
                    }

                    foreach (var pair in history.OrderBy(p => p.Key))
                    {
                        if (IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.CompareDates(pair.Key, date, 709, 696))
                        {
                            continue;
                        }

                        dates.Add(pair.Key);
                    }
                }

                if (IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 460, 452).LastPriceHistory != null)
                {
                    // The price history is resampled to the current time frame, so its dates
                    // follow the same periodicity as the chart.
                    var prices = IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 692, 700).LastPriceHistory.GetDataFromPeriodicity(viewState.timeFrame);
                    if (prices != null)
                    {
                        if (prices.Count > 0)
                        {
                            foreach (var pair in prices.OrderBy(p => p.Key))
                            {
                                if (IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.CompareDates(pair.Key, date, 477, 416))
                                {
                                    continue;
                                }

                                dates.Add(pair.Key);
                            }
                        }


                    }

                }

                var result = new List<DateTime>(dates);
                // The final order comes from this sort, because the HashSet keeps no order from
                // the earlier OrderBy loops.
                result.Sort();
                return result;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Uses ChartAreas[0], StripLines[0] and Titles[1], so the chart needs at least one chart
        /// area, one X-axis strip line and two titles. If any is missing, the indexer throws and
        /// the error is only logged, after the marker labels were already removed.
        /// </summary>
        private void ResetMarkers()
        {
            
            try 
            {
                RemoveMarkerLabels();

                SetStripLineInterval<StripLine>(volatilityChart.ChartAreas[0].AxisX.StripLines[0], double.NegativeInfinity, 'á', '÷');
                volatilityChart.Titles[1].Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask2();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion
        
        
    }
}
