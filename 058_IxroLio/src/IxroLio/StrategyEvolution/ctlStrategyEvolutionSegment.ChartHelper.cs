using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using IxroLio.UI;
using DevComponents.DotNetBar;

namespace IxroLio.StrategyEvolution
{
    // Not in the source: the chart proxies the segment calls (ChartHelper, the missing ChartPropertyHelper members and
    // the crosshair's closure) and the ones the workspace control and the form call on the segment (SetBarSize,
    // RefreshControl, GetStrategyName, SetControlLayout, the font setter), written from their callers. Where one name
    // serves several values, key1 XOR key2 picks it.
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        internal static class ChartHelper
        {
            internal static PayoffChartData GetPayoffData<T0>(T0 snapshot, char key1, char key2) where T0 : StrategyContextSnapshot
            {
                return snapshot.PayoffData;
            }

            internal static bool IsValidValue(double value, int key1, int key2)
            {
                return !double.IsNaN(value) && !double.IsInfinity(value);
            }

            internal static void SetPayoffValue<T0>(T0 data, double value, int key1, int key2) where T0 : PayoffChartData
            {
                // 120: the upper bound, 121: the lower bound (RefreshChartData swaps bounds given in reverse order).
                if ((key1 ^ key2) == 120)
                    data.XMax = value;
                else if ((key1 ^ key2) == 121)
                    data.XMin = value;
            }

            internal static Color GetTemplateColor<T0>(T0 template, char key1, char key2) where T0 : PayoffChartTemplate
            {
                // 57: the titles' text colour, 58: the crosshair lines' colour.
                return (key1 ^ key2) == 58 ? template.CursorLinesColor : template.ForegroundColor;
            }

            internal static void SetTitleColor<T0>(T0 title, Color color, int key1, int key2) where T0 : Title
            {
                title.ForeColor = color;
            }

            internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, char key1, int key2) where T0 : Chart
            {
                return chart.ChartAreas;
            }

            internal static void PrepareChart(Chart chart)
            {
                // Drawn double-buffered with anti-aliased lines and text.
                chart.AntiAliasing = AntiAliasingStyles.All;
                chart.TextAntiAliasingQuality = TextAntiAliasingQuality.High;
            }

            internal static bool SendMessage(System.Runtime.InteropServices.HandleRef hwnd, uint message, IntPtr wParam, IntPtr lParam, char key1, int key2)
            {
                return beeUI.UIExtensions.PostMessage(hwnd, message, wParam, lParam);
            }
        }

        internal static void SetBarSize<T0>(T0 bar, Size size, char key1, int key2) where T0 : Bar
        {
            bar.Size = size;
        }

        internal sealed partial class ChartPropertyHelper
        {
            internal static double ReadPayoffValue<T0>(T0 data, int key1, char key2) where T0 : PayoffChartData
            {
                // 15: the lower bound, 16: the upper bound, 17: the step between points.
                switch (key1 ^ key2)
                {
                    case 15:
                        return data.XMin;
                    case 16:
                        return data.XMax;
                    default:
                        return data.Step;
                }
            }

            internal static void AddDataPoint<T0>(T0 points, double x, double y, int key1, int key2) where T0 : DataPointCollection
            {
                points.AddXY(x, y);
            }

            internal static StripLinesCollection GetStripLines<T0>(T0 axis, int key1, char key2) where T0 : Axis
            {
                return axis.StripLines;
            }

            internal static int GetMouseX<T0>(T0 e, int key1, int key2) where T0 : MouseEventArgs
            {
                return e.X;
            }

            internal static double ConvertPixelToValue<T0>(T0 axis, int pixel, int key1, int key2) where T0 : Axis
            {
                return axis.PixelPositionToValue(pixel);
            }

            internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                // 83 and 84: SuspendLayout (the designers' opening calls, resumed at their end). 82 (both constructors, after
                // InitializeComponent), 85 and 86 (after the message panel is shown, before the tabs are cleared): Refresh, as
                // the proxy's name says; a guess.
                switch (key1 ^ key2)
                {
                    case 83:
                    case 84:
                        control.SuspendLayout();
                        break;
                    case 82:
                    case 85:
                    case 86:
                        control.Refresh();
                        break;
                }
            }

            internal static string GetStrategyName<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
            {
                return strategy.Name;
            }

            internal static void SetControlLayout<T0>(T0 control, int tabIndex, int key1, int key2) where T0 : Control
            {
                control.TabIndex = tabIndex;
            }

            internal static void SetFont<T0, T1>(T0 control, T1 font, char key1, char key2) where T0 : Control where T1 : class
            {
                control.Font = font as Font;
            }
        }

        /// <summary>
        /// The crosshair's x value and the distances that pick the nearest point of each curve.
        /// </summary>
        internal sealed class CrosshairContext
        {
            internal double ReferenceValue;

            internal double DistanceToReference(DataPoint point)
            {
                return Math.Abs(point.XValue - ReferenceValue);
            }

            internal double DistanceToOffsetReference(DataPoint point)
            {
                return Math.Abs(point.XValue - ReferenceValue);
            }
        }
    }
}
