/*
 * Rebuilds the portfolio chart from each strategy's history. After guard checks, every series is
 * cleared. Then, for each known date in ascending order, every series gets one column holding the
 * latest history value at or before that date, taken from the strategy whose key is the series
 * Tag. Valueless columns are appended past the last date, one period apart. The finally block
 * times the redraw and sizes the range slider from the column count.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using DataFeed;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            Stopwatch res = new Stopwatch();
            int totalColumns = 0;

            try
            {
                ExposureSettingsControl.RestartStopwatch<Stopwatch>(res, 918, 991);
                // Reset first so that an early return leaves DateMax at DateTime.MaxValue; it
                // becomes the last known date only after the data columns are built.
                chartState.DateMax = DateTime.MaxValue;

                if (portfolio == null)
                {
                    return;
                }

                if (portfolio.Strategies == null)
                {
                    return;
                }

                if (periodicity == null)
                {
                    return;
                }

                var lstKnownDates = CollectDataKeys();

                // Returning here still runs the finally block, so ApplyRangeSlider receives zero
                // columns.
                if (lstKnownDates == null || lstKnownDates.Count < 1)
                {
                    return;
                }

                // Updates are suspended for every series while points are cleared and refilled;
                // ResumeUpdates is called only after the padding columns are added too.
                foreach (Series current in chart.Series)
                {
                    current.Points.SuspendUpdates();
                    current.Points.Clear();
                }

                int columnNumber = 0;

                // Sorting makes columnNumber grow with time, and each date's column index is
                // shared by all series.
                var orderedDates = from a in lstKnownDates
                                   orderby a
                                   select a;
                foreach (var currentDate in orderedDates)
                {
                    DateTime pointDate = currentDate;
                    // The label is formatted once per date and reused for every series in that
                    // column.
                    var labelText = JsonSerializerAdapter.FormatDate<string>(ref pointDate, displayText, 558, 556) as string;

                    foreach (Series current in chart.Series)
                    {
                        try
                        {
                            if (current is Series == false)
                            {
                                continue;
                            }
                            // The Tag is used as the strategy key; a series whose key is missing,
                            // or whose strategy or history is null, gets no point in this column.
                            var stratID = current.Tag as string;

                            StrategyContext currentStrategy;
                            if ((!portfolio.Strategies.TryGetValue(stratID, out currentStrategy)))
                            {
                                continue;
                            }

                            if (currentStrategy == null)
                            {
                                continue;
                            }

                            var trades = currentStrategy.HistoryData.GetDataFromPeriodicity(periodicity);

                            if (trades == null)
                            {
                                continue;
                            }

                            // Takes the value of the newest entry not after the column date; for
                            // entries on the 1st and 5th and a column on the 3rd, the 1st's value
                            // is used. With no such entry, the default value is passed on.
                            var realisation = trades.Where(updX => updX.Key <= pointDate)
                                                    .OrderBy(updX => updX.Key)
                                                    .Select(updX => updX.Value)
                                                    .LastOrDefault();

                            BuildDataPoint(current, columnNumber, pointDate, labelText, realisation);
                        }
                        catch (Exception mz)
                        {
                            // Errors are caught per series and date, so one failing strategy does
                            // not stop the remaining points.
                            ValuePickerForm.LogError<Exception, zalneBex.Logger>(IxroLio.Portfolio.Import.GallalorImportPhysical.Ⴍ(206, 195), mz, 114, '\u0005');
                        }
                    }
                    columnNumber++;
                }

                totalColumns = lstKnownDates.Count;
                // The padding grows with the data: when columnNumber equals
                // NUM_POINTS_PER_TIMEFRAME the ratio is exactly 20.
                int extraColumns = (int)GridAccessor.RoundValue(1d * columnNumber * 20d / (1d * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME), 17, 117);
                extraColumns = BloombergCurrencyForm.MaxOf(extraColumns, 1, 359, 360);

                chartState.DateMax = lstKnownDates.Max();
                // The first padding date lies one periodicity interval after the latest known
                // date.
                DateTime nextDate = BloombergCurrencyForm.AddTime(ref chartState.DateMax, PortfolioView.GetPeriodSeconds<PeriodicityPair>(periodicity, 995, 909), 782, 769);

                for (int i = 0; i < extraColumns; i++)
                {
                    foreach (Series current in chart.Series)
                    {
                        if (current is Series == false)
                        {
                            continue;
                        }

                        // Padding points are built with a null value, so they extend the axis
                        // without plotting data.
                        var point = BuildDataPoint(current, columnNumber, nextDate, IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299968, null, 'r', 4), null) as DataPoint;
                        if (point != null)
                        {
                            BloombergImportApplier.SetCustomAxisLabels<string, DataPointCustomProperties>(point, IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299972, null, '£', 0), '3', 'p');
                        }
                    }
                    columnNumber++;
                    // Each padding column advances the date by one more period.
                    nextDate = BloombergCurrencyForm.AddTime(ref nextDate, PortfolioView.GetPeriodSeconds<PeriodicityPair>(periodicity, 806, 840), 1008, 1023);
                }

                // The slider sees the data columns plus the padding columns.
                totalColumns += extraColumns;

                foreach (Series current in chart.Series)
                {
                    current.Points.ResumeUpdates();
                }

                UpdateAxisScale();
            }
            finally
            {
                res.Stop();

                // On the first redraw the elapsed time becomes defaultScale directly; later ones
                // pass it to XAverage with 50.
                if (Math.Abs(defaultScale) < double.Epsilon)
                {

                    defaultScale = res.ElapsedMilliseconds;
                }
                else
                {
                    calneVo.Extensions.XAverage(defaultScale, (double)res.ElapsedMilliseconds, 50);
                }

                ApplyRangeSlider(totalColumns);
            }
        }
    }
}
