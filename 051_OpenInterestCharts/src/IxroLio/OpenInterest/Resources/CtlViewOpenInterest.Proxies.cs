// Written: the proxy holder IxroLio.OpenInterest.Resources.CtlViewOpenInterest (and its nested ControlHelpers) that the
// option pain chart (OpenInterestChartControl) calls is in no file. Each member does what its name and arguments say; the
// trailing char/int arguments are obfuscation and are ignored, except where a member says it is key-switched.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.OpenInterest.Resources
{
    internal static partial class CtlViewOpenInterest
    {
        internal static void SetStripLineBorderWidth(StripLine stripLine, int width, int key1, int key2) { stripLine.BorderWidth = width; }

        internal static System.Windows.Forms.Form GetActiveForm(int key1, char key2) { return System.Windows.Forms.Form.ActiveForm; }

        internal static bool AreHandlesEqual(System.IntPtr first, System.IntPtr second, char key1, int key2) { return first == second; }

        internal static System.Windows.Forms.Control ControlFromHandle(System.IntPtr handle, int key1, int key2) { return System.Windows.Forms.Control.FromHandle(handle); }

        internal static partial class ControlHelpers
        {
            // SymbolSelection's != operator: its one caller formats the price with the symbol's own format only when there is a
            // symbol (second argument null), as OpenInterestChartPart's copy of that code tests it with != null.
            internal static bool AreSymbolSelectionsEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection { return first != second; }

            internal static int CompareExpirySelections(OptionChainTradingClassExpirySelection first, OptionChainTradingClassExpirySelection second, int key1, int key2) { return Comparer<OptionChainTradingClassExpirySelection>.Default.Compare(first, second); }

            internal static object GetControlForm<T0>(T0 control, char key1, char key2) where T0 : System.Windows.Forms.Control { return control.FindForm(); }

            internal static System.Windows.Forms.MouseButtons GetMouseButton<T0>(T0 args, int key1, int key2) where T0 : System.Windows.Forms.MouseEventArgs { return args.Button; }

            // Key-switched, as its callers show (selector (key1 ^ key2) - 91, the order of CtlTradingClassExpiry_it's
            // GetMouseValue): 0 the wheel's delta (divided by 120 into notches), 1 X, 2 Y (a hit test takes them in that
            // order). Other selectors are not pinned and give 0.
            internal static int GetMouseValue<T0>(T0 args, int key1, int key2) where T0 : System.Windows.Forms.MouseEventArgs
            {
                switch ((key1 ^ key2) - 91)
                {
                    case 0:
                        return args.Delta;
                    case 1:
                        return args.X;
                    case 2:
                        return args.Y;
                    default:
                        return 0;
                }
            }

            // Key-switched, as its callers show (selector (key1 ^ key2) - 23, the order of 048's IsInvalidPrice): 0 the
            // value is NaN (an axis left to automatic scaling, a range end not set), 1 it is a valid price (the per strike chart
            // adds a strike's point only then, as 048's order and the sibling AddSeriesPoint's strike test show), 2 it is
            // infinite (tested beside NaN). Other selectors are not pinned and give false.
            internal static bool IsValidNumber(double value, int key1, char key2)
            {
                switch ((key1 ^ key2) - 23)
                {
                    case 0:
                        return double.IsNaN(value);
                    case 1:
                        return calneVo.Extensions.IsValidPrice(value);
                    case 2:
                        return double.IsInfinity(value);
                    default:
                        return false;
                }
            }

            internal static TitleCollection GetChartTitles<T0>(T0 chart, char key1, char key2) where T0 : Chart { return chart.Titles; }

            internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext { return strategy.PayoffTemplate; }

            // Key-switched, as its callers show (selector (key1 ^ key2) - 54): 0 the width, 1 the height (each scales the
            // chart area's matching figure). Other selectors are not pinned and give 0.
            internal static int GetSizeComponent(ref Size size, int key1, char key2)
            {
                switch ((key1 ^ key2) - 54)
                {
                    case 0:
                        return size.Width;
                    case 1:
                        return size.Height;
                    default:
                        return 0;
                }
            }

            internal static StripLinesCollection GetStripLines(Axis axis, int key1, int key2) { return axis.StripLines; }

            internal static SymbolSelection GetSymbolSelection<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security { return security.Symbol; }

            internal static void SetIntervalOffset(StripLine stripLine, double offset, char key1, char key2) { stripLine.IntervalOffset = offset; }

            internal static void SetRange<T0>(T0 slider, NRange1DD range, char key1, char key2) where T0 : NRangeSlider { slider.Range = range; }

            internal static void SetStripLineDashStyle(StripLine stripLine, ChartDashStyle style, int key1, char key2) { stripLine.BorderDashStyle = style; }

            internal static void SetTitleForeColor<T0>(T0 title, Color color, int key1, int key2) where T0 : Title { title.ForeColor = color; }

            internal static void SetTitleVisible<T0>(T0 title, bool visible, int key1, int key2) where T0 : Title { title.Visible = visible; }
        }
    }
}
