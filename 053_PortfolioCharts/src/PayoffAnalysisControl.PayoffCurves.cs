/*
 * Draws a 3D triangulated surface of payoff analysis points for one chosen measure.
 * PlotPayoffCurves resizes the chart, picks which of two inputs drives the X axis and which drives
 * the depth axis, and has the two helpers label those axes. It then refills the first series of
 * the first chart with one value per point, in sorted order, while tracking the smallest and
 * largest value. Those bounds set a seven-stop colour palette, and the finally block redraws the
 * chart however plotting ended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Analysis;
using beeUI;
using Nevron.Chart;

namespace PortfolioCharts
{
    #region Class: PayoffAnalysisControl

    // *************************************************

    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Any null argument stops plotting before the chart is touched. Only a positive x or y
        /// changes the chart control's width or height. The ref parameters are only read here.
        /// </summary>
        private void PlotPayoffCurves(AnalysisMeasureType m, ref List<AnalysisPointData> s,
            ref OptionEvaluatorInput r, ref OptionEvaluatorInput r2, int x, int y)
        {
            if (s == null || r == null || r2 == null)
                return;

            NChart chart = null;

            try
            {
                if (x > 0)
                    chartHost.ChartControl.Width = x;
                if (y > 0)
                    chartHost.ChartControl.Height = y;

                // With no axis choice made, r drives the X axis and r2 the depth axis; any other
                // choice swaps them.
                var xInput = chartHost.AxisInput == Chart3DAxisInput.NotSelected ? r : r2;
                var zInput = chartHost.AxisInput == Chart3DAxisInput.NotSelected ? r2 : r;

                chartHost.StatusLabel.Text = m.ToString();
                ApplyAxisParameter(ref xInput);
                ApplySecondaryAxis(ref zInput);
                UpdateMeasureLabel(m);
                chart = (NChart)chartHost.ChartControl.Charts[0];

                if (chart == null)
                    return;

                var series = chart.Series[0] as NTriangulatedSurfaceSeries;

                if (series == null)
                    return;

                series.SyncPaletteWithAxisScale = true;
                series.ValueFormatter.FormatSpecifier = "";
                // All three value lists are cleared together so that old points cannot mix with
                // the new ones.
                series.Values.Clear();
                series.XValues.Clear();
                series.ZValues.Clear();
                Refresh();
                Refresh();

                var min = double.PositiveInfinity;
                var max = double.NegativeInfinity;

                var counter = 0;

                // Sorting by Price, then PF_YTE, Y, X and PF_OE gives the surface the same point
                // order on every call.
                var lls = s.OrderBy(o => o.Price).ThenBy(o => o.PF_YTE).ThenBy(o => o.Y).ThenBy(o => o.X).ThenBy(o => o.PF_OE);

                foreach (var pd in lls)
                {
                    var value = pd.GetValue(m);
                    // The X entry comes from the axis input's parameter: both price types use X,
                    // years to expire uses PF_YTE, and bias uses Bias. The depth switch below
                    // picks its value by the same rule.
                    switch (xInput.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                        case InputParameterType.UnderlyingPercentage:
                            series.XValues.Add(pd.X);
                            break;
                        case InputParameterType.YearsToExpire:
                            series.XValues.Add(pd.PF_YTE);
                            break;
                        case InputParameterType.Bias:
                            series.XValues.Add(pd.Bias);
                            break;
                    }

                    switch (zInput.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                        case InputParameterType.UnderlyingPercentage:
                            series.ZValues.Add(pd.X);
                            break;
                        case InputParameterType.YearsToExpire:
                            series.ZValues.Add(pd.PF_YTE);
                            break;
                        case InputParameterType.Bias:
                            series.ZValues.Add(pd.Bias);
                            break;
                    }

                    series.Values.Add(value);
                    min = Math.Min(value, min);
                    max = Math.Max(value, max);
                    counter++;
                    // Invalidate and Update force a repaint after every 100 points, so progress
                    // shows while a large set loads.
                    if (counter % 100 == 0)
                    {
                        Invalidate();
                        Update();
                    }
                }
                series.AutomaticPalette = false;
                series.Palette.Clear();

                // Equal bounds are spread apart. For example, min = max = 10 becomes 9.5 to 10.5,
                // so the palette step is not zero.
                if (Math.Abs(max - min) < double.Epsilon)
                {
                    max *= 1.05;
                    min *= 0.95;
                }

                // The stops split the range into sixths, at alpha 192. For example, min 0 and max
                // 60 put red at 0, then orange, yellow, green, blue and indigo at 10 to 50, and
                // purple at 60.
                var stepPalette = (max - min) / 6;
                var atValue = min;

                series.Palette.Add(atValue, Color.FromArgb(192, Color.Red));
                atValue += stepPalette;
                series.Palette.Add(atValue, Color.FromArgb(192, Color.Orange));
                atValue += stepPalette;
                series.Palette.Add(atValue, Color.FromArgb(192, Color.Yellow));
                atValue += stepPalette;
                series.Palette.Add(atValue, Color.FromArgb(192, Color.Green));
                atValue += stepPalette;
                series.Palette.Add(atValue, Color.FromArgb(192, Color.Blue));
                atValue += stepPalette;
                series.Palette.Add(atValue, Color.FromArgb(192, Color.Indigo));

                series.Palette.Add(max, Color.FromArgb(192, Color.Purple));

                series.SmoothPalette = true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // This runs after an early return or a caught exception too, so the control always
                // has auto refresh turned back on and is redrawn.
                chartHost.ChartControl.AutoRefresh = true;
                chartHost.ChartControl.Refresh();
                if (chart != null)
                    chart.Refresh();
            }
        }

        /// <summary>
        /// Labels the primary X axis for the input's parameter, using axisFont; a null input or a
        /// first chart that is not an NChart leaves it unchanged.
        /// </summary>
        private void ApplyAxisParameter(ref OptionEvaluatorInput o)
        {
            if (o == null)
                return;

            var axis = chartHost.ChartControl.Charts[0] as NChart;

            if (axis == null)
                return;

            ConfigureAxis(axis.Axis(StandardAxis.PrimaryX), o.InputParameter, axisFont);
        }

        /// <summary>
        /// Does the same for the depth axis, but its direct cast throws if the first chart is not
        /// an NChart, where the `as` cast above gives null.
        /// </summary>
        private void ApplySecondaryAxis(ref OptionEvaluatorInput o)
        {
            if (o == null)
                return;

            var axis = (NChart)chartHost.ChartControl.Charts[0];

            if (axis == null)
                return;

            ConfigureAxis(axis.Axis(StandardAxis.Depth), o.InputParameter, axisFont);
        }
    }

    // *************************************************

    #endregion
}
