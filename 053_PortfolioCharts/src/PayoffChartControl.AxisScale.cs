/*
 * Configures the payoff chart's axes and validates the axis ranges. ConfigureAxisScale builds the
 * depth axis scale according to the Y parameter's input kind. ApplyAxisStyling titles the primary
 * Y axis with the measure type. Both derive foreground and tick colors from the canvas luminance
 * and pass them to ApplyScaleFormatting, which styles ticks, ruler, grid, title and labels. The
 * two TryApply methods read a min/max pair from HostWindow, reject non-finite values, put the pair
 * in ascending order and write it back.
 */
using System.Drawing;
using System.Windows.Forms;

using calneVo;

using galdaLio.Analysis;

using beeUI;

using DevComponents.DotNetBar;

using IxroLio.Portfolio.Views;

using Nevron.Chart;
using Nevron.Dom;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl : UserControl
    {
        /// <summary>
        /// Replaces the depth axis scale configurator, so any formatting set on it earlier is lost
        /// and must be reapplied, which each case does through ApplyScaleFormatting.
        /// </summary>
        private void ConfigureAxisScale()
        {
            // Every step depends on HostWindow, the first chart and its depth axis, so any missing
            // one ends the method without changes.
            if (HostWindow.Y is null) return;

            if (HostWindow.Portfolio is null) return;

            var chart = chartControl.Charts[0];

            if (chart is null) return;

            var axis = chart.Axis(StandardAxis.Depth);

            if (axis is null) return;

            #region Coordinate

            // A luminance above 127 counts as a light canvas, which gets black text; a darker
            // canvas gets white.
            var luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            var color = luminance > 127 ? Color.Black : Color.White;

            #endregion
            #region Tick Label

            // Tick color follows the same threshold: silver on light canvases, dim gray on dark
            // ones.
            var ticks = luminance > 127 ? Color.Silver : Color.DimGray;

            #endregion

            // the scale depends on the kind of the input parameter
            switch (HostWindow.Y.InputParameter)
            {
                case InputParameterType.UnderlyingPrice:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleFormatting(axis.ScaleConfigurator, color, ticks, fontData);
                    axis.ScaleConfigurator.Title.Text = HedgeHistoryPanel.DecodeString(null, 1, 1728778993, '9');
                    break;

                // A date parameter needs a date-time configurator so ApplyScaleFormatting can
                // attach its date label formatter.
                case InputParameterType.AnalisysDate:
                    axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
                    ApplyScaleFormatting(axis.ScaleConfigurator, color, ticks, fontData);
                    axis.ScaleConfigurator.Title.Text = PortfolioWorkspaceControl.LookupStringB('\u001A', 0, 864652322);
                    break;

                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleFormatting(axis.ScaleConfigurator, color, ticks, fontData);
                    axis.ScaleConfigurator.Title.Text = PortfolioWorkspaceControl.LookupStringB('\u001A', 0, 864652322);
                    break;

                case InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleFormatting(axis.ScaleConfigurator, color, ticks, fontData);
                    axis.ScaleConfigurator.Title.Text = PortfolioWorkspaceControl.LookupString(2016743289, 7, null, '@');
                    break;

                // Unlisted kinds keep the existing configurator and its formatting; only the title
                // text changes.
                default:
                    axis.ScaleConfigurator.Title.Text = Simulation.DecodeText(21, 692730316, null, 8);
                    break;
            }

            // Applied after the switch so every case, default included, ends with a non-inverted
            // scale.
            axis.ScaleConfigurator.Invert = false;
        }
        /// <summary>
        /// Unlike ConfigureAxisScale, keeps the existing primary Y configurator and restyles it in
        /// place.
        /// </summary>
        private void ApplyAxisStyling()
        {
            var chart = chartControl.Charts[0];

            if (chart is null) return;

            var axis = chart.Axis(StandardAxis.PrimaryY);

            if (axis is null) return;

            // The title is the enum member name of the measure type as returned by ToString.
            axis.ScaleConfigurator.Title.Text = HostWindow.MeasureType.ToString();

            #region Coordinate

            var luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            var color = luminance > 127 ? Color.Black : Color.White;

            #endregion
            #region Tick Label

            var ticks = luminance > 127 ? Color.Silver : Color.DimGray;

            #endregion

            ApplyScaleFormatting(axis.ScaleConfigurator, color, ticks, fontData);
        }

        /// <summary>
        /// Returns true only when HostWindow.X has finite bounds, and writes them back in ascending
        /// order.
        /// </summary>
        private bool TryApplyPriceRange(out double minimum, out double maximum)
        {
            // Zeroes are returned only when X is null; on NaN or infinity the outputs keep the
            // values read from X.
            minimum = maximum = 0d;

            if (HostWindow.X is null)
                return false;

            minimum = HostWindow.X.Minimum;
            maximum = HostWindow.X.Maximum;

            if (double.IsNaN(minimum) || double.IsNaN(maximum))
                return false;

            if (double.IsInfinity(minimum) || double.IsInfinity(maximum))
                return false;

            // Reversed bounds are swapped rather than rejected, e.g. min 50, max 10 becomes 10 to
            // 50.
            if (maximum < minimum)
            {
                var swap = minimum;
                minimum = maximum;
                maximum = swap;
            }

            // effectively update the range
            HostWindow.X.Minimum = minimum;
            // Writing the ordered pair back keeps X consistent with the returned values.
            HostWindow.X.Maximum = maximum;

            return true;
        }
        /// <summary>
        /// Same validation and ordering as TryApplyPriceRange, applied to HostWindow.Y.
        /// </summary>
        private bool TryApplyPayoffRange(out double minimum, out double maximum)
        {
            // Zeroes are returned only when Y is null; rejected non-finite bounds still appear in
            // the outputs.
            minimum = maximum = 0d;

            if (HostWindow.Y is null)
                return false;

            minimum = HostWindow.Y.Minimum;
            maximum = HostWindow.Y.Maximum;

            if (double.IsNaN(minimum) || double.IsNaN(maximum))
                return false;

            if (double.IsInfinity(minimum) || double.IsInfinity(maximum))
                return false;

            // For example min 5, max -3 is returned and stored as -3 to 5.
            if (maximum < minimum)
            {
                var swap = minimum;
                minimum = maximum;
                maximum = swap;
            }

            // effectively update the range
            HostWindow.Y.Minimum = minimum;
            HostWindow.Y.Maximum = maximum;

            return true;
        }

        /// <summary>
        /// Styles a scale in place: major ticks, ruler and title use the front color. The title is
        /// always bold and two points larger than style, or four if style is already bold; 9pt
        /// regular gives 11pt bold, 9pt bold gives 13pt. Linear and date-time scales also get
        /// labels in the style font and front color, with minor ticks and minor wall grid lines
        /// off. Date-time scales also get a date label formatter.
        /// </summary>
        private static void ApplyScaleFormatting(NScaleConfigurator scale, Color front, Color grid, FontData style)
        {
            // exit condition
            if (scale is null) return;

            #region Initialization

            // A missing style falls back to a default FontData so the font code below always has
            // values to read.
            if (style is null)
                style = new FontData();

            #endregion

            #region Ticks

            // Inner and outer major ticks extend three units on each side of the ruler.
            scale.InnerMajorTickStyle.Length = new NLength(3f);
            scale.InnerMajorTickStyle.Visible = true;
            scale.InnerMajorTickStyle.LineStyle.Color = front;

            scale.OuterMajorTickStyle.Length = new NLength(3f);
            scale.OuterMajorTickStyle.Visible = true;
            scale.OuterMajorTickStyle.LineStyle.Color = front;

            #endregion

            #region Ruler

            // No caps at either end or at scale breaks, so the ruler is drawn as a plain bar.
            scale.RulerStyle.BeginCapStyle.Style = CapStyle.NoCap;
            scale.RulerStyle.EndCapStyle.Style = CapStyle.NoCap;
            scale.RulerStyle.ScaleBreakCapStyle.Style = CapStyle.NoCap;
            scale.RulerStyle.BorderStyle.Color = front;
            scale.RulerStyle.FillStyle = new NColorFillStyle(front);

            #endregion

            #region Grid

            // The major grid stays hidden; its color is still set so the grid matches the theme if
            // it is later turned on.
            scale.MajorGridStyle.Visible = false;
            scale.MajorGridStyle.LineStyle.Color = grid;

            #endregion

            // compute the title offset
            float offset = 2f;

            // evaluate title style
            if (style.Style.HasFlag(FontStyle.Bold))
                offset = 4f;

            // Title is displayed in bold with a bigger font
            scale.Title.TextStyle = new NTextStyle(new Font(
                    style.FontFamily,
                    style.Size + offset,
                    style.Style | FontStyle.Bold),

                // change the color
                front);

            // special case for linear scale
            if (scale is NLinearScaleConfigurator linear)
            {
                // Set the color of the labels
                linear.LabelStyle.TextStyle = new NTextStyle(style.GetFont(), front);

                // Turn off inner minor ticks
                linear.InnerMinorTickStyle.Visible = false;

                // Turn off outer minor ticks
                linear.OuterMinorTickStyle.Visible = false;

                // Turn off vertical minor grid lines at back walls
                linear.MinorGridStyle.ShowAtWalls = System.Array.Empty<ChartWallType>();
            }

            // special case for date time scale
            if (scale is NDateTimeScaleConfigurator dateTime)
            {
                // Use 'Date' format for the value labels
                dateTime.LabelValueFormatter = new NDateTimeValueFormatter(ctlViewHistoryMesh.ResolveCachedText(1, 1365469647, typeof(BloombergImportForm)));

                // Set the color of the labels
                dateTime.LabelStyle.TextStyle = new NTextStyle(style.GetFont(), front);

                // Turn off inner minor ticks
                dateTime.InnerMinorTickStyle.Visible = false;

                // Turn off outer minor ticks
                dateTime.OuterMinorTickStyle.Visible = false;

                // Turn off vertical minor grid lines at back walls
                dateTime.MinorGridStyle.ShowAtWalls = System.Array.Empty<ChartWallType>();
            }
        }
    }
}
