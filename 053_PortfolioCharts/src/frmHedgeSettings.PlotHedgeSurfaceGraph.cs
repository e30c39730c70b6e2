/*
 * Draws a 3D triangulated surface from a list of analysis points, taking X and depth from two
 * chosen input parameters and height from the selected measure. The two axis inputs are swapped
 * whenever the axis setting is not None, and then both axes and the title are configured before
 * the first series is refilled. A colour palette is built from the lowest and highest heights: six
 * evenly spaced stops plus a final stop at the maximum. Errors are logged, and the finally block
 * always resumes layout and redraws the chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using zalneBex;
using galdaLio;
using beeUI;
using Nevron.Chart;

namespace PortfolioCharts
{

    /// <summary>
    /// Surface grafico per payoff di opzione
    /// </summary>
    internal sealed partial class AnalysisChartControl
    {
        private void RenderSurface(AnalysisMeasureType measure, ref List<AnalysisPointData> data, ref OptionEvaluatorInput xAxisInput, ref OptionEvaluatorInput zAxisInput, int width, int height)
        {
            // Any missing input leaves the chart as it is.
            if (data == null)
                return;
            if (xAxisInput == null)
                return;
            if (zAxisInput == null)
                return;

            NChart chart = null;
            bool layoutSuspended = false;

            try
            {
                // A size of zero or less keeps the control's current dimension.
                if (width > 0)
                    this.chartControl.Width = width;
                if (height > 0)
                    this.chartControl.Height = height;

                OptionEvaluatorInput xAxisTemp;
                OptionEvaluatorInput zAxisTemp;
                // When the setting is not None, the X input drives the depth axis and the Z input
                // drives the horizontal axis.
                if (this.axisInput == Chart3DAxisInput.None)
                {
                    xAxisTemp = xAxisInput;
                    zAxisTemp = zAxisInput;
                }
                else
                {
                    xAxisTemp = zAxisInput;
                    zAxisTemp = xAxisInput;
                }

                this.statusLabel.Text = measure.ToString();

                this.ApplyPrimaryAxis(ref xAxisTemp);
                this.ApplySecondaryAxis(ref zAxisTemp);
                this.SetMeasureTitle(measure);

                // Returning here or on the next check still runs the finally block, so the chart
                // is redrawn.
                chart = this.chartControl.Charts[0] as NChart;
                if (chart == null)
                    return;

                // Serie
                NTriangulatedSurfaceSeries series = chart.Series[0] as NTriangulatedSurfaceSeries;
                if (series == null)
                    return;

                UIFunct.ClearChart(series, true);
                series.ValueFormatter.FormatSpecifier = ColorReader.GetText(typeof(AlertsPartControl.AlertGridPanel.ItemHolder12), 15, 6, 1164518881);

                // Emptying all three lists lets them grow in step below, so the same index in each
                // describes one point.
                series.Values.Clear();
                series.XValues.Clear();
                series.ZValues.Clear();

                // Repaints the emptied chart before layout is suspended for the fill.
                this.Refresh();
                this.SuspendLayout();
                layoutSuspended = true;

                double maxValue = double.NegativeInfinity;
                double minValue = double.PositiveInfinity;
                int counter = 0;

                // Points are added in this sort order: payoff, then profit, loss, exposure and
                // margin.
                IEnumerable<AnalysisPointData> sortedData = data
                    .OrderBy(p => p.Payoff)
                    .ThenBy(p => p.Profit)
                    .ThenBy(p => p.Loss)
                    .ThenBy(p => p.Exposure)
                    .ThenBy(p => p.Margin);

                foreach (AnalysisPointData xzy in sortedData)
                {
                    // Each pass adds one X, one depth and one height, keeping the three lists at
                    // matching indexes.
                    double measureValue = xzy.GetByMeasureType(measure);
                    switch (xAxisTemp.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            series.XValues.Add(xzy.StockPrice);
                            break;
                        case InputParameterType.Volatility:
                            series.XValues.Add(xzy.ImpliedVolatility);
                            break;
                        case InputParameterType.Dividend:
                            series.XValues.Add(xzy.Dividend);
                            break;
                        case InputParameterType.DaysToExpiration:
                            series.XValues.Add(xzy.DaysToExpiration);
                            break;
                    }
                    switch (zAxisTemp.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            series.ZValues.Add(xzy.StockPrice);
                            break;
                        case InputParameterType.Volatility:
                            series.ZValues.Add(xzy.ImpliedVolatility);
                            break;
                        case InputParameterType.Dividend:
                            series.ZValues.Add(xzy.Dividend);
                            break;
                        case InputParameterType.DaysToExpiration:
                            series.ZValues.Add(xzy.DaysToExpiration);
                            break;
                    }
                    series.Values.Add(measureValue);
                    // The running extremes of the heights set the palette range after the loop.
                    maxValue = Math.Max(measureValue, maxValue);
                    minValue = Math.Min(measureValue, minValue);
                    counter++;
                    // Forces a synchronous repaint every 100 points, so the form updates during a
                    // long fill.
                    if (counter % 100 == 0)
                    {
                        this.Invalidate();
                        this.Update();
                    }
                }
                // Automatic colouring is turned off so only the stops added below are used.
                series.AutomaticPalette = false;
                series.Palette.Clear();
                // A flat surface would give a zero step, so the range is widened by 5% each way:
                // heights all 100 become 95 to 105, step 10/6, about 1.67.
                if (Math.Abs(maxValue - minValue) < double.Epsilon)
                {
                    maxValue *= 1.05;
                    minValue *= 0.95;
                }

                // Six equal bands span the range: min 0 and max 60 give stops at 0, 10, 20, 30,
                // 40, 50, and purple at 60.
                var step = (maxValue - minValue) / 6d;
                double value = minValue;

                // On return, value has advanced five steps to min + 5*step, one step below the
                // maximum.
                SurfacePaletteColors(series, ref value, ref step);

                series.Palette.Add(maxValue, Color.FromArgb(192, Color.Purple));
                series.SmoothPalette = true;
            }
            catch (Exception ex)
            {
                // Log
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // 2. FORZARarchitetturale del refresh
                if (layoutSuspended)
                    this.ResumeLayout();
                this.chartControl.AutoRefresh = true; // Fondamentale se lo avevi spento
                this.chartControl.Refresh();          // Ridisegna il controllo WinForms
                if (chart != null)
                    chart.Refresh();
            }
        }

        /// <summary>
        /// Imposta il palette di colori per la serie
        /// </summary>
        /// <param name="series"></param>
        /// <param name="value"></param>
        /// <param name="step"></param>
        private static void SurfacePaletteColors(NTriangulatedSurfaceSeries series, ref double value, ref double step)
        {
            series.Palette.Add(value, Color.FromArgb(192, Color.Red));
            value += step;
            series.Palette.Add(value, Color.FromArgb(192, Color.Orange));
            value += step;
            series.Palette.Add(value, Color.FromArgb(192, Color.Yellow));
            value += step;
            series.Palette.Add(value, Color.FromArgb(192, Color.Green));
            value += step;
            series.Palette.Add(value, Color.FromArgb(192, Color.Blue));
            value += step;
            series.Palette.Add(value, Color.FromArgb(192, Color.Indigo));
        }

        /// <summary>
        /// Formats the horizontal X axis for the given input; a null input or a first chart that is
        /// not an NChart leaves the axis unchanged.
        /// </summary>
        private void ApplyPrimaryAxis(ref OptionEvaluatorInput axisInput)
        {
            if (axisInput == null)
                return;
            var chart = this.chartControl.Charts[0] as NChart;
            if (chart == null)
                return;
            this.ConfigureAxis(chart.Axis(StandardAxis.PrimaryX), axisInput.InputParameter, this.fontSettings);
        }

        /// <summary>
        /// Same as the primary version, but for the depth axis, which carries the Z input.
        /// </summary>
        private void ApplySecondaryAxis(ref OptionEvaluatorInput axisInput)
        {
            if (axisInput == null)
                return;
            var chart = this.chartControl.Charts[0] as NChart;
            if (chart == null)
                return;
            this.ConfigureAxis(chart.Axis(StandardAxis.Depth), axisInput.InputParameter, this.fontSettings);
        }
    }
}
