/*
 * Fills a 3D triangulated surface chart with analysis points for one measure. The host's axis mode
 * decides which of two inputs goes on the X axis and which on the depth axis. RenderSurface sets
 * up the axes and title, clears the first series of the first chart and adds the points in sorted
 * order while tracking the lowest and highest value. It then builds a colour palette across that
 * range. Both axis helpers read that same first chart and pass its X or depth axis, with the
 * shared axisFont, to ConfigureAxisScale; errors are logged and the chart is refreshed in every
 * case.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    using Nevron.Chart;
    using Nevron.Chart.WinForm;

    using calneVo;
    using zalneBex;
    using galdaLio;
    using beeUI;
    using IxroLio.Portfolio.Resources.Controls;
    using IxroLio.Portfolio.Resources.Forms;


    using static IxroLio.Portfolio.Properties.Resources;

    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        #region Methods

        /// <summary>
        /// Draws measure m over the grid in points, where fixedInput and variableInput describe the
        /// two swept parameters; any null argument returns before the chart is touched or
        /// refreshed.
        /// </summary>
        private void RenderSurface(
            AnalysisMeasureType m,
            ref List<AnalysisPointData> points,
            ref OptionEvaluatorInput fixedInput,
            ref OptionEvaluatorInput variableInput,
            int fixed_input_step,
            int var_input_step)
        {
            if (points == null) return;

            if (fixedInput == null) return;

            if (variableInput == null) return;

            NChart chart = null;

            try
            {
                // The control is resized only for positive step counts, so zero or negative keeps
                // its current size.
                if (fixed_input_step > 0)
                    this.chartHost.ChartControl.Width = fixed_input_step;

                if (var_input_step > 0)
                    this.chartHost.ChartControl.Height = var_input_step;

                // In Standard mode the fixed input goes on X and the variable input on depth; any
                // other mode swaps them.
                OptionEvaluatorInput xInput = this.chartHost.AxisInput == Chart3DAxisInput.Standard ? fixedInput : variableInput;
                OptionEvaluatorInput zInput = this.chartHost.AxisInput == Chart3DAxisInput.Standard ? variableInput : fixedInput;

                this.chartHost.StatusLabel.Text = m.ToString();

                ApplyPrimaryAxis(ref xInput);
                ApplySecondaryAxis(ref zInput);
                ApplyMeasureTitle(m);

                // Axis setup and data filling use only the first chart and its first series; if
                // either is missing or not a triangulated surface, the method returns, but the
                // finally block still refreshes.
                chart = this.chartHost.ChartControl.Charts[0];
                if (chart == null) return;

                NTriangulatedSurfaceSeries surfaceSeries = chart.Series[0] as NTriangulatedSurfaceSeries;
                if (surfaceSeries == null) return;

                surfaceSeries.SmoothPalette = true;
                surfaceSeries.ValueFormatter.FormatSpecifier = ctlGreeksHistogram.DecodeString(5, 4, 456480145);
                // Values, XValues and ZValues are parallel lists, so all three are cleared
                // together and filled one entry per point below.
                surfaceSeries.Values.Clear();
                surfaceSeries.XValues.Clear();
                surfaceSeries.ZValues.Clear();
                this.Invalidate();
                this.Update();

                double zMAX = double.NegativeInfinity;
                double zMIN = double.PositiveInfinity;

                int counter = 0;

                // The five sort keys give the points a fixed order before they are added to the
                // surface.
                foreach (var p in points
                    .OrderBy(DelegateCache.Instance.ComputeVolatility)
                    .ThenBy(DelegateCache.Instance.ComputeForward)
                    .ThenBy(DelegateCache.Instance.ComputeCarry)
                    .ThenBy(DelegateCache.Instance.ComputeBreakeven)
                    .ThenBy(DelegateCache.Instance.ComputeProbability))
                {
                    var value = p.GetValue(m);
                    // Only these four parameter kinds map to an X coordinate; the depth switch
                    // below follows the same mapping.
                    switch (xInput.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            surfaceSeries.XValues.Add(p.UnderlyingPrice);
                            break;
                        case InputParameterType.AnalisysDate:
                            surfaceSeries.XValues.Add(p.AnalysisDate);
                            break;
                        case InputParameterType.Volatility:
                            surfaceSeries.XValues.Add(p.Volatility);
                            break;
                        case InputParameterType.RiskFreeRate:
                            surfaceSeries.XValues.Add(p.RiskFreeRate);
                            break;
                    }

                    switch (zInput.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            surfaceSeries.ZValues.Add(p.UnderlyingPrice);
                            break;
                        case InputParameterType.AnalisysDate:
                            surfaceSeries.ZValues.Add(p.AnalysisDate);
                            break;
                        case InputParameterType.Volatility:
                            surfaceSeries.ZValues.Add(p.Volatility);
                            break;
                        case InputParameterType.RiskFreeRate:
                            surfaceSeries.ZValues.Add(p.RiskFreeRate);
                            break;
                    }

                    surfaceSeries.Values.Add(value);

                    zMAX = Math.Max(value, zMAX);
                    zMIN = Math.Min(value, zMIN);
                    // The control repaints after every 100th point while the series fills.
                    if (++counter % 100 == 0)
                    {
                        this.Invalidate();
                        this.Update();
                    }
                }

                surfaceSeries.AutomaticPalette = false;
                surfaceSeries.Palette.Clear();
                // A flat surface would give a zero step and stacked palette stops, so the range is
                // widened: min and max of 10 become 9.5 and 10.5.
                if (Math.Abs(zMAX - zMIN) < double.Epsilon)
                {
                    zMAX = zMAX * 1.05;
                    zMIN = zMIN * 0.95;
                }
                // For a range 0 to 12 the step is 2, giving stops at 0, 2, 4, 6, 8 and 10, with
                // purple added at 12.
                double step = (zMAX - zMIN) / 6.0; // 6 steps
                double color_step = zMIN;

                // Start with red for the lowest values
                surfaceSeries.Palette.Add(color_step, Color.FromArgb(192, Color.Red));
                // Orange
                color_step += step;
                surfaceSeries.Palette.Add(color_step, Color.FromArgb(192, Color.Orange));
                // Yellow
                color_step += step;
                surfaceSeries.Palette.Add(color_step, Color.FromArgb(192, Color.Yellow));
                // Green
                color_step += step;
                surfaceSeries.Palette.Add(color_step, Color.FromArgb(192, Color.Green));
                // Blue
                color_step += step;
                surfaceSeries.Palette.Add(color_step, Color.FromArgb(192, Color.Blue));
                // Indigo
                color_step += step;
                surfaceSeries.Palette.Add(color_step, Color.FromArgb(192, Color.Indigo));

                surfaceSeries.Palette.Add(zMAX, Color.FromArgb(192, Color.Purple));

                surfaceSeries.SmoothPalette = true;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
            finally
            {
                // Runs after success, early return or a logged exception, so the control is always
                // switched back to auto refresh and redrawn.
                this.chartHost.ChartControl.AutoRefresh = true;
                this.chartHost.ChartControl.Refresh();
                if (chart != null)
                {
                    chart.Refresh();
                }
            }
        }
        /// <summary>
        /// Sets up the first chart's primary X axis for the parameter of input m; a null input
        /// leaves the axis unchanged.
        /// </summary>
        private void ApplyPrimaryAxis(ref OptionEvaluatorInput m)
        {
            // Early validation
            if (m == null) return;

            NChart chart = this.chartHost.ChartControl.Charts[0];

            switch (chart)
            {
                // The guard skips setup when the first chart is null.
                case NChart chartCase when chartCase != null:
                    ConfigureAxisScale(chartCase.Axis(StandardAxis.PrimaryX), m.InputParameter, axisFont);
                    break;
            }
        }
        /// <summary>
        /// Same as ApplyPrimaryAxis but sets up the depth axis, which holds the Z input of the
        /// surface.
        /// </summary>
        private void ApplySecondaryAxis(ref OptionEvaluatorInput m)
        {
            // Early validation
            if (m == null) return;

            NChart chart = this.chartHost.ChartControl.Charts[0] as NChart;

            switch (chart)
            {
                case NChart chartCase when chartCase != null:
                    ConfigureAxisScale(chartCase.Axis(StandardAxis.Depth), m.InputParameter, axisFont);
                    break;
            }
        }
        #endregion

    }
}
