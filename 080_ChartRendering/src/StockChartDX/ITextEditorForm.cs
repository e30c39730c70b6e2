/*
 * A form class that also holds static helpers, each forwarding to a single call on a Direct2D,
 * enum, control or market-depth value and returning that result unchanged. None of the helpers
 * reads its trailing short, char or int parameters. The static constructor registers a resource
 * resolver once, before any helper or instance is first used.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace StockChartDX
{
    public class ITextEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        public ITextEditorForm()
        {
        }

        [System.Security.SecuritySafeCritical]
        static ITextEditorForm()
        {
            // Runs once per application domain, before the first instance is created or any static
            // member is accessed.
            Charting.LineOnCloseRenderer.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static float ResolveMaximum(float first, float second, short code1, char code2)
        {
            // Math.Max gives NaN if either argument is NaN; otherwise, for example, 3 and 5 give
            // 5.
            return Math.Max(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool HitTestRect(ref unvell.D2DLib.D2DRect rect, unvell.D2DLib.D2DPoint point, float tolerance, char code1, int code2)
        {
            return rect.Contains(point, tolerance);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool HasFlagSet<T0, T1>(T1 value, T0 flag, short code1, char code2) where T0 : System.Enum where T1 : System.Enum
        {
            return value.HasFlag(flag);
        }

        [System.Security.SecuritySafeCritical]
        internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, short code1, short code2) where T0 : System.Windows.Forms.Control where T1 : System.Delegate
        {
            // Control.Invoke runs the delegate on the thread that owns the control's handle and
            // blocks until it returns.
            return control.Invoke(method);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color PickSeriesColor(short code1, short code2)
        {
            // Returns white whatever the arguments are.
            return System.Drawing.Color.White;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetItemSize<T0>(T0 item, short code1, char code2) where T0 : DataFeed.MarketDepthItem
        {
            return item.Size;
        }

        [System.Security.SecuritySafeCritical]
        internal static void DrawFilledEllipse<T0>(T0 graphics, unvell.D2DLib.D2DEllipse ellipse, unvell.D2DLib.D2DColor color, int code1, short code2) where T0 : unvell.D2DLib.D2DGraphics
        {
            graphics.FillEllipse(ellipse, color);
        }

        [System.Security.SecuritySafeCritical]
        internal static int CountDecimalDigits(double value, short code1, char code2)
        {
            return calneVo.Extensions.GetDecimalDigits(value);
        }
    }
}
