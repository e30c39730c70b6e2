// The proxies of GammaExposureCalculator that the strikes chart (GammaExposureChartControl2) calls and no file holds: each
// does what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored, except where a
// member says it is key-switched.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureCalculator
    {
        internal static void AttachClickHandler<T0, T1>(T0 item, T1 handler, char key1, int key2) where T0 : ToolStripItem where T1 : Delegate { item.Click += (EventHandler)(object)handler; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 101): 0 MouseEnter (the handler takes the focus),
        // 1 MouseLeave (the handler clears the labels), 2 Resize (the handler lays the areas out again).
        internal static void AttachEventHandler<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : Delegate where T1 : Control
        {
            var eventHandler = (EventHandler)(object)handler;
            switch ((key1 ^ key2) - 101)
            {
                case 0:
                    control.MouseEnter += eventHandler;
                    break;
                case 1:
                    control.MouseLeave += eventHandler;
                    break;
                case 2:
                    control.Resize += eventHandler;
                    break;
            }
        }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 86): 0 MouseWheel (the handler steps the slider by
        // the wheel's notches), 1 MouseMove, 2 MouseDown, 3 MouseClick (each named by its handler).
        internal static void AttachMouseHandler<T0, T1>(T0 control, T1 handler, char key1, int key2) where T0 : Control where T1 : Delegate
        {
            var mouseHandler = (MouseEventHandler)(object)handler;
            switch ((key1 ^ key2) - 86)
            {
                case 0:
                    control.MouseWheel += mouseHandler;
                    break;
                case 1:
                    control.MouseMove += mouseHandler;
                    break;
                case 2:
                    control.MouseDown += mouseHandler;
                    break;
                case 3:
                    control.MouseClick += mouseHandler;
                    break;
            }
        }

        internal static string BuildFilePath<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class { return string.Concat(first as string, second as string); }

        internal static string BuildSaveDialogPath<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class { return string.Concat(first as string, second as string, third as string); }

        internal static object FindControlFromHandle(IntPtr handle, int key1, char key2) { return Control.FromHandle(handle); }

        internal static string FormatDate<T0>(ref DateTime date, T0 format, char key1, int key2) where T0 : class { return date.ToString(format as string); }

        internal static AnnotationCollection GetChartAnnotations<T0>(T0 chart, int key1, char key2) where T0 : Chart { return chart.Annotations; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 86): 0 red, 1 green, 2 blue (the order the colour is
        // made from them).
        internal static byte GetColorChannel(ref Color color, char key1, char key2)
        {
            switch ((key1 ^ key2) - 86)
            {
                case 0:
                    return color.R;
                case 1:
                    return color.G;
                case 2:
                    return color.B;
                default:
                    return 0;
            }
        }

        internal static object GetLegendText(Series series, int key1, int key2) { return series.LegendText; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 5): 0 the X position, 1 the Y position (a hit test
        // takes them in that order), 2 the wheel's delta (divided by 120 into notches).
        internal static int GetMouseValue<T0>(T0 args, char key1, int key2) where T0 : MouseEventArgs
        {
            switch ((key1 ^ key2) - 5)
            {
                case 0:
                    return args.X;
                case 1:
                    return args.Y;
                case 2:
                    return args.Delta;
                default:
                    return 0;
            }
        }

        // Key-switched: key 62 is white (pinned by the same code in 086's Obbeno.all.cs, the view's tab close box); the
        // strikes chart's spot and net price markers take that key too. The other keys (the text notes' back and line
        // colours) are not pinned and give no colour.
        internal static Color GetNamedColor(int key1, int key2) { return (key1 ^ key2) == 62 ? Color.White : Color.Empty; }

        internal static int GetPriceDecimalDigits(galdaLio.Security security, char key1, char key2) { return security.PriceDecimalDigits; }

        internal static double GetXValue<T0>(T0 point, int key1, int key2) where T0 : DataPoint { return point.XValue; }

        internal static object HitTestChart<T0>(T0 chart, int x, int y, int key1, int key2) where T0 : Chart { return chart.HitTest(x, y); }

        internal static void SetLegendBorderDashStyle(LegendItem item, ChartDashStyle style, int key1, char key2) { item.BorderDashStyle = style; }
    }
}
