// The IxroLio.OpenInterest.Resources.CtlTradingClassExpiry proxies the option pain chart (OpenInterestChartControl) calls and
// no file holds: each does what its name and arguments say; the trailing char/int arguments are obfuscation and are
// ignored, except where a member says it is key-switched.
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using OpenInterest;

namespace IxroLio.OpenInterest.Resources
{
    internal sealed partial class CtlTradingClassExpiry
    {
        // The string decoder: its table is not in the source, so it gives no text.
        internal static string DecodeResourceString(int id, object context, int key) { return string.Empty; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 105): 0 MouseWheel, 1 MouseMove, 2 MouseDown,
        // 3 MouseClick (each named by its handler).
        internal static void AddMouseHandlers(Control control, MouseEventHandler handler, int key1, int key2)
        {
            switch ((key1 ^ key2) - 105)
            {
                case 0:
                    control.MouseWheel += handler;
                    break;
                case 1:
                    control.MouseMove += handler;
                    break;
                case 2:
                    control.MouseDown += handler;
                    break;
                case 3:
                    control.MouseClick += handler;
                    break;
            }
        }

        internal static void DisposeObject<T0>(T0 value, int key1, int key2) where T0 : class { (value as IDisposable)?.Dispose(); }

        // Key-switched (the left-out charts' calls pass selectors (key1 ^ key2) 17, 50 and 51): 50 is the X axis (the option
        // pain chart parks "the first two X-axis strip lines" through it), 51 the secondary Y axis (OpenInterestChartPart's
        // designer gives it what the option pain chart's designer gives AxisY2: label font, dotted grid, Rotated270, title;
        // its series are on the secondary axis and ApplyRangeToChart formats AxisY2's labels). 17 is not pinned: no axis.
        internal static Axis GetChartAxis<T0>(T0 area, char key1, int key2) where T0 : ChartArea
        {
            switch (key1 ^ key2)
            {
                case 50:
                    return area.AxisX;
                case 51:
                    return area.AxisY2;
                default:
                    return null;
            }
        }

        internal static object InvokeDelegate<T0, T1>(T0 control, T1 method, int key1, char key2) where T0 : Control where T1 : Delegate { return control.Invoke(method); }

        internal sealed partial class AssemblyResolver
        {
            // Key-switched, as its callers show (selector (key1 ^ key2) - 13): 0 MouseEnter (the handler gives the chart the
            // focus, so the wheel reaches it), 1 MouseLeave (the handler clears the labels and gives the focus back); the same
            // pair 048's strikes chart hooks (GammaExposureCalculator.AttachEventHandler).
            internal static void AddEventHandler(Control control, EventHandler handler, int key1, int key2)
            {
                switch ((key1 ^ key2) - 13)
                {
                    case 0:
                        control.MouseEnter += handler;
                        break;
                    case 1:
                        control.MouseLeave += handler;
                        break;
                }
            }

            internal static bool ChangeTimer<T0>(T0 timer, int dueTime, int period, int key1, int key2) where T0 : class { return ((System.Threading.Timer)(object)timer).Change(dueTime, period); }

            internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, int key1, int key2) where T0 : Chart { return chart.ChartAreas; }

            // Key-switched, as its callers show (selector (key1 ^ key2) - 82): 0 the larger (a range's begin against the
            // first level or the slider's minimum), 1 the smaller (its end against the last level or the slider's maximum,
            // the smallest gap between levels). Other selectors are not pinned and give NaN.
            internal static double ClampValue(double first, double second, int key1, int key2)
            {
                switch ((key1 ^ key2) - 82)
                {
                    case 0:
                        return Math.Max(first, second);
                    case 1:
                        return Math.Min(first, second);
                    default:
                        return double.NaN;
                }
            }

            internal static System.Drawing.Size GetControlSize<T0>(T0 control, int key1, char key2) where T0 : Control { return control.Size; }

            internal static Underlying GetMainUnderlying<T0>(T0 context, char key1, char key2) where T0 : StrategyContext { return context.UserDefinedMainUnderlying; }

            internal static DataFeed.SymbolSelection GetUnderlyingSymbol<T0>(T0 underlying, int key1, int key2) where T0 : Underlying { return underlying.Symbol; }

            internal static bool HasFlag<T0, T1>(T0 value, T1 flag, char key1, int key2) where T0 : Enum where T1 : Enum { return value.HasFlag(flag); }

            // The acquisition's date and the underlying's last price stored with the open interest.
            internal static void ReadLastPrice<T0>(T0 database, ref DateTime acquisitionDateTime, ref double last, int key1, char key2) where T0 : OpenInterestDB
            {
                database.GetGeneralInformation(out acquisitionDateTime, out last);
            }

            // Key-switched (selector key1 ^ key2): 104 is what each chart's hover timer invokes on the UI thread, so that the
            // chart's PrePaint handler reads the stored cursor position; 048's twin timer (GammaExposureChartControl) calls
            // RefreshChart there, which refreshes the chart. 103 (after the designer has built the chart) is not pinned and
            // does nothing.
            internal static void ResetChart(Chart chart, int key1, char key2)
            {
                if ((key1 ^ key2) == 104)
                    chart.Refresh();
            }

            internal static void SetItemVisible<T0>(T0 item, bool visible, int key1, int key2) where T0 : ToolStripItem { item.Visible = visible; }
        }
    }
}
