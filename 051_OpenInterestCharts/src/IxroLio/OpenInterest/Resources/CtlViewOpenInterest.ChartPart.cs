// The IxroLio.OpenInterest.Resources.CtlViewOpenInterest proxies the open interest by expiry chart (OpenInterestChartPart)
// calls and no file holds: each does what its name and arguments say (pinned by the same lines of the option pain chart's
// designer, OpenInterestChartControl.InitializeComponent.cs, which sets those properties plainly); the trailing char/int arguments are
// obfuscation and are ignored, except where a member says it is key-switched.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.OpenInterest.Resources
{
    internal static partial class CtlViewOpenInterest
    {
        // One colour for the line, as 061's SetStripLineColors of the same form sets it.
        internal static void SetStripLineColors<T0>(T0 stripLine, Color color, int key1, char key2) where T0 : StripLine { stripLine.BorderColor = color; }

        internal static void SetStripLineText<T0, T1>(T1 stripLine, T0 text, int key1, int key2) where T0 : class where T1 : StripLine { stripLine.Text = (string)(object)text; }

        // The printed page's heading: the strategy's name (the option pain chart's print page reads strategy.Name there).
        internal static string GetSecurityName(galdaLio.Strategies.StrategyContext strategy, char key1, int key2) { return strategy.Name; }

        internal static partial class ControlHelpers
        {
            internal static void SetBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control { control.BackColor = color; }

            // Key-switched: selector (key1 ^ key2) 17 is the axis' IsLabelAutoFit (the option pain chart's designer sets
            // AxisX.IsLabelAutoFit and AxisY2.IsLabelAutoFit to false at the same places). Other selectors are not pinned
            // and set nothing.
            internal static void SetAxisFlags<T0>(T0 axis, bool value, int key1, char key2) where T0 : Axis
            {
                if ((key1 ^ key2) == 17)
                    axis.IsLabelAutoFit = value;
            }

            internal static void SetTextLineAlignment<T0>(T0 stripLine, StringAlignment alignment, char key1, int key2) where T0 : StripLine { stripLine.TextLineAlignment = alignment; }

            // Key-switched: the designer calls it twice on its series, selector (key1 ^ key2) 63 with a chart area's name
            // and 64 with the legend's (the option pain chart's designer sets series.Legend from the same string).
            internal static void SetSeriesChartArea<T0, T1>(T0 series, T1 name, int key1, int key2) where T0 : Series where T1 : class
            {
                switch (key1 ^ key2)
                {
                    case 63:
                        series.ChartArea = (string)(object)name;
                        break;
                    case 64:
                        series.Legend = (string)(object)name;
                        break;
                }
            }

            // OpenInterestPanel (left out) rescales the value axis with it after a legend click, as it does plainly with
            // beeUI's AutoRecalculateYScale after each redraw.
            internal static void AutoRecalculateScale(Chart chart, int seriesIndex, bool a, AxisType axisType, bool b, double value, bool c, char key1, char key2)
            {
                beeUI.UIExtensions.AutoRecalculateYScale(chart, seriesIndex, a, axisType, b, value, c);
            }

            internal static Color FromArgbValues(int alpha, int red, int green, int blue, int key1, int key2) { return Color.FromArgb(alpha, red, green, blue); }

            // Key-switched, as BlendColors uses the results (selector key1 ^ key2): 100 alpha, 97 red, 98 green. Other
            // selectors are not pinned and give 0.
            internal static int GetColorChannel(ref Color color, int key1, int key2)
            {
                switch (key1 ^ key2)
                {
                    case 100:
                        return color.A;
                    case 97:
                        return color.R;
                    case 98:
                        return color.G;
                    default:
                        return 0;
                }
            }
        }
    }
}
