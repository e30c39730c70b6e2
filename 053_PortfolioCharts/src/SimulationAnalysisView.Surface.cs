/*
 * Turns a snapshot of analysis points into a coloured 3D surface and sets up the chart's depth
 * axis. RenderSurface sorts the points and appends, for each one, the measure value and two
 * input-parameter coordinates to the snapshot's series. While it does so it tracks the value range
 * and repaints every hundred points. It then builds a smooth seven-stop palette across that range.
 * Its finally block always releases the cancellation source, publishes the points to the view
 * model and clears the busy flag. ConfigureAxes picks a scale type and title for the depth axis
 * from the first input parameter, and chooses text and line colours from the canvas luminance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Analysis;
using InputParameterType = galdaLio.InputParameterType;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using beeUI;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using System.Linq;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;
using ContextMenu = System.Windows.Forms.ContextMenu;
using Application = System.Windows.Forms.Application;
using DataFormats = System.Windows.Forms.DataFormats;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using Image = System.Drawing.Image;
using ListDictionary = System.Collections.Specialized.ListDictionary;
using ListView = System.Windows.Forms.ListView;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Padding = System.Windows.Forms.Padding;
using UserControl = System.Windows.Forms.UserControl;
using Cursors = System.Windows.Forms.Cursors;

namespace PortfolioCharts
{
    sealed partial class SimulationAnalysisView : UserControl
    {
        /// <summary>
        /// Fills snapshot.Series in place: X comes from InputType, Z from SecondInputType and the
        /// plotted value from MeasureType. Every exit, including the early returns and any caught
        /// exception, runs the finally block.
        /// </summary>
        private void RenderSurface(ChartSnapshot snapshot)
        {
            // These start at the opposite infinities so the first point's value replaces both of
            // them.
            double maxValue = double.NegativeInfinity
                , minValue = double.PositiveInfinity;
            int pointCount = 0;
            try
            {
                #region clean
                // Returning here still reaches the finally block, so the UI is unlocked even when
                // nothing is drawn.
                if (snapshot == null || snapshot.Points == null || snapshot.Series == null) return;
                if (this.cancellationSource.IsCancellationRequested) return;
                #endregion

                // Points are added in a fixed order, by payoff, then ratio-adjusted, yield and
                // base value. XValues, ZValues and Values share one index per point, so the three
                // lists must grow together.
                foreach (var point in from x in (IEnumerable<AnalysisPointData>)snapshot.Points orderby x.PayoffValue, x.RatioAdjustedValue, x.YieldValue, x.BaseValue select x)
                {
                    var value = IxroLio.Portfolio.Resources.Import.GetMeasureValue(point, (galdaLio.Analysis.AnalysisMeasureType)snapshot.MeasureType, 469, 385);

                    // Only the four listed input types add an X coordinate; any other type adds
                    // none for this point.
                    switch (snapshot.InputType)
                    {
                        case InputParameterType.UnderlyingPrice:
                            snapshot.Series.XValues.Add(CorrelationSettingsControl.GetUnderlyingPriceValue(point, 266, '\u0118'));
                            break;
                        case InputParameterType.AnalisysDate:
                            snapshot.Series.XValues.Add(GetAnalysisDate(point, '\u013F', 337));
                            break;
                        case InputParameterType.Volatility:
                            snapshot.Series.XValues.Add(PortfolioSettingsPanel4.GetVolatility(point, '\u026B', 575));
                            break;
                        case InputParameterType.RiskFreeRate:
                            snapshot.Series.XValues.Add(HistoryMeshDialog.ComputeRiskRate(point, 704, 661));
                            break;
                    }
                    // The same mapping as for X, applied to the second input, fills the depth (Z)
                    // coordinates.
                    switch (snapshot.SecondInputType)
                    {
                        case InputParameterType.UnderlyingPrice:
                            snapshot.Series.ZValues.Add(CorrelationSettingsControl.GetUnderlyingPriceValue(point, 464, '\u01C2'));
                            break;
                        case InputParameterType.AnalisysDate:
                            snapshot.Series.ZValues.Add(GetAnalysisDate(point, 'p', 30));
                            break;
                        case InputParameterType.Volatility:
                            snapshot.Series.ZValues.Add(PortfolioSettingsPanel4.GetVolatility(point, '\u00AF', 251));
                            break;
                        case InputParameterType.RiskFreeRate:
                            snapshot.Series.ZValues.Add(HistoryMeshDialog.ComputeRiskRate(point, 406, 451));
                            break;
                    }
                    snapshot.Series.Values.Add(value);

                    // The running range feeds the palette built after the loop.
                    maxValue = Math.Max(value, maxValue);
                    minValue = Math.Min(value, minValue);

                    pointCount++;
                    // Invalidate followed by Update forces a synchronous repaint every 100 points,
                    // so the control redraws while a long loop is still running.
                    if (pointCount % 100 == 0)
                    {
                        this.Invalidate();
                        this.Update();
                    }
                }

                snapshot.Series.AutomaticPalette = false;
                snapshot.Series.Palette.Clear();

                // With a flat surface the range would be zero and every palette stop would
                // coincide. Scaling widens it: for a constant value of 100, min becomes 95 and max
                // becomes 105.
                if (Math.Abs(maxValue - minValue) < double.Epsilon)
                {
                    maxValue *= 1.05;
                    minValue *= 0.95;
                }

                {
                    // Six equal steps divide the range into stops at min+0..5 steps, and the
                    // seventh stop is max. For min 0 and max 60 the stops fall at 0, 10, 20, 30,
                    // 40, 50 and 60.
                    var step = (maxValue - minValue) / 6;
                    var level = minValue;
                    snapshot.Series.Palette.Add(level, Color.FromArgb(192, HedgeSettingsForm.GetDefaultColor(405, 408)));
                    level += step;
                    snapshot.Series.Palette.Add(level, Color.FromArgb(192, Color.Orange));
                    level += step;
                    snapshot.Series.Palette.Add(level, Color.FromArgb(192, Color.Yellow));
                    level += step;
                    snapshot.Series.Palette.Add(level, Color.FromArgb(192, Color.Green));
                    level += step;
                    snapshot.Series.Palette.Add(level, Color.FromArgb(192, Color.Blue));
                    level += step;
                    snapshot.Series.Palette.Add(level, Color.FromArgb(192, Color.Indigo));
                }
                // Pinning the last stop to maxValue itself keeps the top colour exact, whatever
                // rounding the repeated additions of step produce.
                snapshot.Series.Palette.Add(maxValue, Color.FromArgb(192, Color.Purple));
                snapshot.Series.SmoothPalette = true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                #region clean
                // The source is disposed and set to null, so a later render must create a new one
                // before it checks cancellation.
                if (this.cancellationSource != null) { this.cancellationSource.Dispose(); this.cancellationSource = null; }

                this.bottomPanel.Visible = false;
                // The view model gets the points even when rendering threw partway through, so it
                // holds what was passed in, not only what was plotted.
                if (snapshot != null) this.ChartViewModel.Points = snapshot.Points;

                this.chartControl.AutoRefresh = true;
                this.chartControl.Refresh();
                if (snapshot != null && snapshot.Chart != null) snapshot.Chart.Refresh();
                this.busyFlag.Value = false;
                #endregion
            }
        }

        /// <summary>
        /// Replaces the depth axis's scale configurator with one that suits the first input
        /// parameter, then styles it and sets its title.
        /// </summary>
        private void ConfigureAxes()
        {
            // Both inputs must be set, although only Input decides the depth axis here.
            if (this.ChartViewModel.Input == null || this.ChartViewModel.SecondInput == null) return;

            var chart = this.chartControl.Charts[0];
            if (chart == null) return;
            var axis = chart.Axis(StandardAxis.Depth);
            if (axis == null) return;

            var colorParameters = PortfolioChartControl2.GetMetroColorParameters('\u02CD', 662);
            var luminance = SuspendedContextPair.GetColorLuminance(CashFlowSettingsPanel.GetCanvasColor(ref colorParameters, 949, '\u03D6'), '\u0336', 891);
            // A luminance above 127 counts as a light canvas and selects one text and line colour
            // pair; anything else selects the other pair.
            var textColor = luminance > 127 ? HedgeSettingsForm.GetDefaultColor(309, 313) : ChartPartControl3.ResolveColor('D', '}');
            var lineColor = luminance > 127 ? ChartPartControl3.ResolveColor('\u00D0', '\u00EA') : VarSettingsControl.ColorFromIndex(717, 699);
            var inputType = ChartPartControl4.GetInputParameterType(this.ChartViewModel.Input, '\u03E4', 953);

            // The date input gets a date-time scale; the other three get linear scales. Every
            // handled case styles the axis with the same colours and font and leaves it
            // uninverted.
            switch (inputType)
            {
                case InputParameterType.UnderlyingPrice:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, this.axisFont);
                    axis.ScaleConfigurator.Title.Text = ChartPartControl2.DecodeString(8, 1813050361, typeof(PayoffSettingsPanel), 12L);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.AnalisysDate:
                    axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, this.axisFont);
                    axis.ScaleConfigurator.Title.Text = ChartPartControl3.DecodeString(6, typeof(ctlViewHistoryMesh.MeshState), typeof(GallalorImport.ImportRow), 1105044121);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, this.axisFont);
                    axis.ScaleConfigurator.Title.Text = ReflectionHelper.DecodeString(4, 0, typeof(GridPartControl.CellClickHandler), 27350623);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, this.axisFont);
                    axis.ScaleConfigurator.Title.Text = ctlGreeksHistogram.DecodeString(null, 1713409920, 4, 3);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                // For an unhandled input type the axis keeps its current configurator.
                default:
                    return;
            }
        }
    }
}
