/*
 * Fills the chart's series from a list of volatility points, with one row of points per list
 * entry. The isReady flag chooses the strip-line offsets, the axis title and which extra series
 * are filled. Each series is then padded with ten empty days past the last update. Point updates
 * are suspended while the series are cleared, and resumed in the finally block so they resume even
 * when adding points throws. The range slider is then rescaled to the point count and, unless the
 * user had moved it, set to show the last 250 points.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace ImpliedVolatilityCharts;
internal sealed partial class VolatilityChartPanel : AbstractPartControl
    {
        private void RenderPoints(List<VolatilityPoint> value)
        {
            // A null list returns before anything is cleared, so the chart keeps its old points
            // and dataPoints is unchanged.
            if (value == null)
                return;

            ClearSeries();

            // The isReady check here must match the two later checks, so the right strip lines and
            // title go with the series being filled.
            if (isReady)
            {
                expiryStripLine.IntervalOffset = double.NegativeInfinity;
                chartControls.CenterStripLine.IntervalOffset = double.NegativeInfinity;
                chartControls.PriceChart.ChartAreas[1].AxisY.Title = "[alternate axis title]";
            }
            else
            {
                expiryStripLine.IntervalOffset = 25d;
                chartControls.CenterStripLine.IntervalOffset = 75d;
                chartControls.PriceChart.ChartAreas[1].AxisY.Title = "[axis title]";
            }

            try
            {
                // currentDate stays MinValue only when the list is empty, and that skips the
                // padding below.
                DateTime currentDate = DateTime.MinValue;

                foreach (VolatilityPoint point in value)
                {
                    currentDate = point.LastUpdate;

                    AddPoint(chartControls.PrimarySeries, point.LastUpdate, point.Offset);
                    AddPoint(impliedSeries, point.LastUpdate, point.Dividend);
                    AddPoint(chartControls.UpperBandSeries, point.LastUpdate, point.Rate);
                    AddPoint(historicalSeries, point.LastUpdate, point.Strike);
                    AddPoint(chartControls.ForecastSeries, point.LastUpdate, point.Spot);
                    AddPoint(chartControls.TertiarySeries, point.LastUpdate, point.Ask);
                    AddPoint(chartControls.SecondarySeries, point.LastUpdate, point.Bid);

                    if (isReady)
                    {
                        AddPoint(bandSeries, point.LastUpdate, point.Price);
                        AddPoint(centerSeries, point.LastUpdate, point.Yield);
                    }
                    else
                    {
                        // The Compute* values are only evaluated when isReady is false.
                        AddPoint(chartControls.VolumeSeries, point.LastUpdate, point.ComputeGamma());
                        AddPoint(chartControls.MidSeries, point.LastUpdate, point.ComputeDelta());
                        AddPoint(skewSeries, point.LastUpdate, point.ComputeRank());
                        AddPoint(chartControls.LowerBandSeries, point.LastUpdate, point.ComputeTerm());
                        AddPoint(coneSeries, point.LastUpdate, point.ComputeSkew());
                        AddPoint(chartControls.SignalSeries, point.LastUpdate, point.ComputeVega());
                    }
                }

                if (currentDate != DateTime.MinValue)
                {
                    // Ten NaN points, one day apart, extend the x axis past the data. For a last
                    // update on day D, they fall on D+1 through D+10. They go to the same series
                    // as the loop above, so the series keep matching point counts.
                    for (int counter = 0; counter < 10; counter++)
                    {
                        currentDate = currentDate.AddDays(1d);

                        AddPoint(chartControls.PrimarySeries, currentDate, double.NaN);
                        AddPoint(impliedSeries, currentDate, double.NaN);
                        AddPoint(chartControls.UpperBandSeries, currentDate, double.NaN);
                        AddPoint(historicalSeries, currentDate, double.NaN);
                        AddPoint(chartControls.ForecastSeries, currentDate, double.NaN);
                        AddPoint(chartControls.TertiarySeries, currentDate, double.NaN);
                        AddPoint(chartControls.SecondarySeries, currentDate, double.NaN);

                        if (isReady)
                        {
                            AddPoint(bandSeries, currentDate, double.NaN);
                            AddPoint(centerSeries, currentDate, double.NaN);
                        }
                        else
                        {
                            AddPoint(chartControls.VolumeSeries, currentDate, double.NaN);
                            AddPoint(chartControls.MidSeries, currentDate, double.NaN);
                            AddPoint(skewSeries, currentDate, double.NaN);
                            AddPoint(chartControls.LowerBandSeries, currentDate, double.NaN);
                            AddPoint(coneSeries, currentDate, double.NaN);
                            AddPoint(chartControls.SignalSeries, currentDate, double.NaN);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so any points added before it stay on the
                // chart.
                SkewnessSettingsForm.GetLogger().LogError(ex);
            }

            finally
            {
                if (strategy?.underlying != null)
                {
                    chartControls.PriceChart.Titles[1].Text = SkewnessSettingsForm.GetSecurityName(strategy.underlying);
                }

                ResumeSeriesUpdates();

                // rangeChanged is true only when IsLoaded is false and either end of the slider
                // range differs from its bound by more than double.Epsilon, meaning the view was
                // narrowed.
                bool rangeChanged = !chartControls.IsLoaded
                    && (Math.Abs(chartControls.RangeSlider.Range.Begin - chartControls.RangeSlider.Minimum) > double.Epsilon
                        || Math.Abs(chartControls.RangeSlider.Range.End - chartControls.RangeSlider.Maximum) > double.Epsilon);

                chartControls.IsLoaded = false;
                chartControls.RangeSlider.Minimum = 0d;
                // Maximum counts the ten padding points too. For example, 400 data points give a
                // Maximum of 410.
                chartControls.RangeSlider.Maximum = chartControls.PrimarySeries.Points.Count;

                if (!rangeChanged)
                {
                    // With a Maximum of 410 the view becomes 160 to 410. With fewer than 250
                    // points the start clamps to 0, so the whole series shows.
                    var vRange = Math.Max(chartControls.RangeSlider.Maximum - 250d, 0d);

                    chartControls.RangeSlider.Range = new NRange1DD(vRange, chartControls.RangeSlider.Maximum);
                }

                dataPoints = value;
            }
        }

        private void ClearSeries()
        {
            // Suspending here must be paired with ResumeSeriesUpdates, or the chart stops
            // redrawing these series.
            foreach (Series series in chartControls.PriceChart.Series)
            {
                if (series != null)
                {
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                }
            }
        }

        private void ResumeSeriesUpdates()
        {
            foreach (Series series in chartControls.PriceChart.Series)
            {
                if (series != null)
                {
                    series.Points.ResumeUpdates();
                }
            }
        }

        private static void AddPoint(Series series, DateTime date, double value)
        {
            if (series == null)
                return;

            // AddXY returns the new point's index, which is used to reach the point and mark it.
            int index = series.Points.AddXY(date, value);
            DataPoint point = series.Points[index];

            if (point == null)
                return;

            // Marking NaN points as empty makes the chart leave a gap for them instead of plotting
            // a value.
            if (double.IsNaN(value))
                point.IsEmpty = true;

            // The "d" format is the current culture's short date pattern.
            point.AxisLabel = date.ToString("d");
        }
    }
