/*
 * Fills a 3D triangulated surface chart with one measure value per analysis point, then colours it
 * with a seven-stop palette spread over the range of values seen. PlotPremiumSurface picks which
 * of two evaluator inputs drives the X values and which drives the Z values, prepares the axis,
 * the chart and the title, and then adds matching X, Z and Y entries for each point.
 * ApplyInputParameter sets the primary X axis from the input chosen for X. Errors inside the plot
 * are logged, and the chart is refreshed afterwards even when plotting stops early.
 */
using galdaLio.Analysis;
using beeUI;
using Nevron.Chart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.UI;

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisExportControl : AbstractPartControl
    {
        #region Public methods

        /// <summary>
        /// Plots the premium surface for the given points.
        /// </summary>
        private void PlotPremiumSurface(AnalysisMeasureType type, ref List<AnalysisPointData> points,
            ref OptionEvaluatorInput inputHistorical,
            ref OptionEvaluatorInput inputImplied, int requestedWidth, int requestedHeight)
        {
            // These three checks sit outside the try, so returning here skips the refresh in the
            // finally block.
            if (points == null)
                return;

            if (inputHistorical == null)
                return;

            if (inputImplied == null)
                return;

            object chart = null;

            try
            {
                // A width or height of zero or less keeps the chart's current size.
                if (requestedWidth > 0)
                    premiumControl.ChartControl.Width = requestedWidth;

                if (requestedHeight > 0)
                    premiumControl.ChartControl.Height = requestedHeight;

                // With a Spot axis input, the historical input supplies X and the implied input
                // supplies Z; any other setting swaps the two.
                OptionEvaluatorInput firstInput = AxisInput == Chart3DAxisInput.Spot
                    ? inputHistorical
                    : inputImplied;
                OptionEvaluatorInput secondInput = AxisInput == Chart3DAxisInput.Spot
                    ? inputImplied
                    : inputHistorical;

                premiumControl.StatusLabel.Text = type.ToString();

                // The first input's parameter sets the X axis, and the chart is then built from
                // the second input.
                ApplyInputParameter(ref firstInput);
                BuildChart(ref secondInput);
                ApplyMeasureTitle(type);

                // The chart is stored in the outer variable so the finally block can refresh it;
                // if an exception occurs before this line, it stays null.
                chart = premiumControl.ChartControl.Charts[0];

                if (!(chart is NChart))
                    return;

                NTriangulatedSurfaceSeries series = ((NChart)chart).Series[0] as NTriangulatedSurfaceSeries;

                if (series == null)
                    return;

                PayoffChartPanel.ConfigurePalette<NSurfaceSeriesBase>(series, true, 452, 485);
                series.ValueFormatter.FormatSpecifier =
                    frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.SymbolContext), 2, 518045532);

                #region Add values to AnalysisChart

                // All three lists are cleared together so a new plot does not append to old data
                // and the lists keep equal lengths.
                series.XValues.Clear();
                series.Values.Clear();
                series.ZValues.Clear();

                IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.RefreshControl(this, 145, 162);
                PremiumEntryList.UpdateControl(this, 'Ă', 353);

                // Starting at the two infinities lets the first value set both the maximum and the
                // minimum.
                double max = double.NegativeInfinity;
                double min = double.PositiveInfinity;

                // This counts the points added; on every 100th point the control is invalidated
                // and updated so it repaints during long loops.
                int spk = 0;

                // Points are ordered by expiry, strike, volatility and premiums so the
                // triangulated surface receives them in a stable order; the X, Z and Y lists are
                // filled in step and must stay the same length.
                // The sort keys are the point's inputs mapped to these five by position (premiums -> the two rates); not pinned.
                foreach (AnalysisPointData p in points
                    .OrderBy(x => x.AnalysisDate)
                    .ThenBy(x => x.UnderlyingPrice)
                    .ThenBy(x => x.Volatility)
                    .ThenBy(x => x.RiskFreeRate)
                    .ThenBy(x => x.ForeignRiskFreeRate))
                {
                    // The measure value for this point becomes its Y value and also feeds the
                    // palette range.
                    double value = PayoffChartPanel.ReadPointValue(p, type, 'ǧ', 497);

                    // The X value comes from whichever property matches the first input's
                    // parameter, and the Z value uses the second input's parameter in the same
                    // way.
                    switch (firstInput.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            series.XValues.Add(ctlOptionEvaluatorChart2D.GetPointValue(p, 11, 69));
                            break;

                        case InputParameterType.AnalisysDate:
                            series.XValues.Add(ctlOptionEvaluatorChart2D.GetPointValue(p, 813, 866));
                            break;

                        case InputParameterType.Volatility:
                            series.XValues.Add(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue(p, 'ȁ', 531));
                            break;

                        case InputParameterType.RiskFreeRate:
                            series.XValues.Add(p.RiskFreeRate);
                            break;
                    }

                    switch (secondInput.InputParameter)
                    {
                        case InputParameterType.UnderlyingPrice:
                            series.ZValues.Add(ctlOptionEvaluatorChart2D.GetPointValue(p, 586, 516));
                            break;

                        case InputParameterType.AnalisysDate:
                            series.ZValues.Add(ctlOptionEvaluatorChart2D.GetPointValue(p, 517, 586));
                            break;

                        case InputParameterType.Volatility:
                            series.ZValues.Add(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue(p, 'ű', 355));
                            break;

                        case InputParameterType.RiskFreeRate:
                            series.ZValues.Add(p.RiskFreeRate);
                            break;
                    }

                    // Each point adds exactly one Y value.
                    series.Values.Add(value);

                    max = Math.Max(value, max);
                    min = Math.Min(value, min);

                    if (++spk % 100 == 0)
                    {
                        base.Invalidate();
                        base.Update();
                    }
                }

                #endregion Add values to AnalysisChart

                #region Palette

                // Automatic colouring is turned off so that the hand-built stops below are used.
                series
                    .AutomaticPalette = false;
                series.Palette.Clear();

                // If all values are equal, the range is widened so the step below is not zero; for
                // example, a constant 100 becomes a range from 95 to 105.
                if (Math.Abs(max - min) < double.Epsilon)
                {
                    max *= 1.05;
                    min *= 0.95;
                }

                // Six equal steps produce stops at min and at min plus one to five steps, and max
                // gets the last stop, for seven colours in all; for example, min 10 and max 70
                // give stops at 10, 20, 30, 40, 50, 60 and 70. Alpha 192 makes each colour partly
                // transparent.
                double step = (max - min) / 6;
                double v2 = min;

                series.Palette.Add(v2, Color.FromArgb(192,
                    Color.Red));

                v2 += step;

                series.Palette.Add(v2, Color.FromArgb(192,
                    Color.Orange));

                v2 += step;

                series.Palette.Add(v2, Color.FromArgb(192,
                    Color.Yellow));

                v2 += step;

                series.Palette.Add(v2, Color.FromArgb(192,
                    Color.Green));

                v2 += step;

                series.Palette.Add(v2, Color.FromArgb(192,
                    Color.Blue));

                v2 += step;

                series.Palette.Add(v2, Color.FromArgb(192,
                    Color.Indigo));

                series.Palette.Add(max, Color.FromArgb(192,
                    Color.Purple));

                // Smooth mode blends the colours between stops instead of banding them.
                series.SmoothPalette = true;

                #endregion Palette
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the caller gets no failure signal.
                zalneBex.Logger.Iceberg.Error(e);
            }
            finally
            {
                // This runs after the type checks inside the try return early as well as after
                // exceptions.
                premiumControl.ChartControl.AutoRefresh = true;
                premiumControl.ChartControl.Refresh();

                // The cast gives null when the chart was never read or is not an NChart, and the
                // panel refresh is then skipped.
                NPanel panel = chart as NChart;
                if (panel != null)
                    panel.Refresh();
            }
        }

        #endregion Public methods

        #region Auxilliary

        /// <summary>
        /// Applies the input parameter to the X axis of the chart.
        /// </summary>
        /// <param name="input">The input.</param>
        private void ApplyInputParameter(ref OptionEvaluatorInput input)
        {
            // The X axis is left as it is when there is no input, no strategy or no 3D chart.
            if (input == null)
                return;

            if (strategy == null)
                return;

            NChart knc = premiumControl.ChartControl.Charts[0] as NChart;

            if (knc == null)
                return;

            // Only the primary X axis is configured here, from the parameter of the input passed
            // in and the current font settings.
            ConfigureAxis(knc.Axis(StandardAxis.PrimaryX), input.InputParameter, FontSettings);
        }

        #endregion Auxilliary
    }
}
