/*
 * Fills a 3D triangulated surface chart with one analysis measure plotted over two chosen input
 * parameters, then colours it with a seven-stop palette that spans the measured value range.
 * RenderSurfacePalette decides which input drives the X axis and which drives the depth axis, and
 * asks ApplyPrimaryInput and ApplySecondaryInput to set up those axes. It then clears the surface
 * and refills it from the sorted points. The chart control held in settings is shared state: its
 * first chart must be an NChart whose first series is an NTriangulatedSurfaceSeries, or drawing
 * stops early. Errors are logged, and the control is refreshed in every case.
 */
using zalneBex;
using galdaLio;
using beeUI;
using Nevron.Chart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Returns at once if any of the three arguments is null, so nothing is resized or cleared
        /// in that case.
        /// </summary>
        private void RenderSurfacePalette(AnalysisMeasureType measure, ref List<AnalysisPointData> series, ref OptionEvaluatorInput input, ref OptionEvaluatorInput other, int width, int height)
        {
            if (series == null)
                return;
            if (input == null)
                return;
            if (other == null)
                return;
            NChart chart = null;
            try
            {
                // A zero or negative width or height leaves the control's current size as it is.
                if (width > 0)
                    settings.ChartControl.Width = width;
                if (height > 0)
                    settings.ChartControl.Height = height;

                OptionEvaluatorInput primary;
                // With AsSeries, input drives the X axis and other drives depth; any other setting
                // swaps the two.
                if (settings.AxisInput == Chart3DAxisInput.AsSeries)
                    primary = input;
                else
                    primary = other;

                OptionEvaluatorInput secondary;
                if (settings.AxisInput == Chart3DAxisInput.AsSeries)
                    secondary = other;
                else
                    secondary = input;

                statusLabel.Text = measure.ToString();
                ApplyPrimaryInput(ref primary);
                ApplySecondaryInput(ref secondary);
                UpdateAxisTitle(measure);

                // A return from here still passes through the finally block, so the control is
                // refreshed even when no surface series is found.
                chart = settings.ChartControl.Charts[0] as NChart;
                if (chart == null)
                    return;
                var surface = chart.Series[0] as NTriangulatedSurfaceSeries;
                if (surface == null)
                    return;

                surface.SyncPaletteWithAxisScale = true;
                surface.ValueFormatter.FormatSpecifier = "";
                // All three lists are emptied together because the loop below appends to them
                // point by point.
                surface.Values.Clear();
                surface.XValues.Clear();
                surface.ZValues.Clear();
                this.Invalidate();
                this.Update();

                // t counts the points added so the control can repaint every 100 points during
                // long fills.
                int t = 0;
                // Starting at the opposite infinities means the first result sets both max and
                // min.
                double max = double.NegativeInfinity;
                double min = double.PositiveInfinity;

                // Points are appended in order of price, then yield, volatility, rate and time, so
                // the same data always fills the surface in the same order.
                foreach (AnalysisPointData Data in series.OrderBy(c => c.UnderlyingPrice).ThenBy(c => c.Yield).ThenBy(c => c.Volatility).ThenBy(c => c.InterestRate).ThenBy(c => c.Time))
                {
                    var result = Data.Z(measure);

                    // The primary parameter picks the X value; AnalisysDate maps to the point's
                    // Time.
                    switch (primary.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            surface.XValues.Add(Data.UnderlyingPrice);
                            break;
                        case InputParameterType.AnalisysDate:
                            surface.XValues.Add(Data.Time);
                            break;
                        case InputParameterType.Volatility:
                            surface.XValues.Add(Data.Volatility);
                            break;
                        case InputParameterType.RiskFreeRate:
                            surface.XValues.Add(Data.InterestRate);
                            break;
                        default:
                            break;
                    }
                    switch (secondary.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            surface.ZValues.Add(Data.UnderlyingPrice);
                            break;
                        case InputParameterType.AnalisysDate:
                            surface.ZValues.Add(Data.Time);
                            break;
                        case InputParameterType.Volatility:
                            surface.ZValues.Add(Data.Volatility);
                            break;
                        case InputParameterType.RiskFreeRate:
                            surface.ZValues.Add(Data.InterestRate);
                            break;
                        default:
                            break;
                    }
                    surface.Values.Add(result);
                    // Running extremes feed the palette stops below.
                    max = System.Math.Max(result, max);
                    min = System.Math.Min(result, min);
                    if (++t % 100 == 0)
                    {
                        this.Invalidate();
                        this.Update();
                    }
                }

                surface.AutomaticPalette = false;
                surface.Palette.Clear();
                // When every value is the same, the range is widened so the palette steps are not
                // zero; for example 100 gives min 95 and max 105.
                if (System.Math.Abs(max - min) < double.Epsilon)
                {
                    max *= 1.05;
                    min *= 0.95;
                }
                // r is one sixth of the range, and a starts one step below min so the first
                // increment lands on min. With min 0 and max 60, the stops fall at 0, 10, 20, 30,
                // 40 and 50, with purple at 60, each at alpha 192.
                double r = ((max - min) / 6);
                double a = min - r;
                surface.Palette.Add(a += r, Color.FromArgb(192, Color.Red));
                surface.Palette.Add(a += r, Color.FromArgb(192, Color.Orange));
                surface.Palette.Add(a += r, Color.FromArgb(192, Color.Yellow));
                surface.Palette.Add(a += r, Color.FromArgb(192, Color.Green));
                surface.Palette.Add(a += r, Color.FromArgb(192, Color.Blue));
                surface.Palette.Add(a += r, Color.FromArgb(192, Color.Indigo));
                surface.Palette.Add(max, Color.FromArgb(192, Color.Purple));
                surface.SmoothPalette = true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers never see a failure, and the
                // finally block still refreshes the chart.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                settings.ChartControl.AutoRefresh = true;
                settings.ChartControl.Refresh();
                if (chart != null)
                    chart.Refresh();
            }
        }

        /// <summary>
        /// Sets up the primary X axis for the given parameter using the shared axis font; a null
        /// input or a missing NChart leaves the axis unchanged.
        /// </summary>
        private void ApplyPrimaryInput(ref OptionEvaluatorInput m)
        {
            if (m == null)
                return;

            NChart chart = settings.ChartControl.Charts[0] as NChart;
            if (chart == null)
                return;

            ConfigureAxis(chart.Axis(StandardAxis.PrimaryX), m.InputParameter, settings.AxisFont);
        }

        /// <summary>
        /// Same as ApplyPrimaryInput, but for the depth axis that carries the secondary parameter.
        /// </summary>
        private void ApplySecondaryInput(ref OptionEvaluatorInput m)
        {
            if (m == null)
                return;

            NChart chart = settings.ChartControl.Charts[0] as NChart;
            if (chart == null)
                return;

            ConfigureAxis(chart.Axis(StandardAxis.Depth), m.InputParameter, settings.AxisFont);
        }
    }
}
