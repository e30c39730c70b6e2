// Proxy wrappers ctlSimplePayoff calls on the classes below (missing from the tree); each does what its name and
// arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageNative(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        internal static void SendWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int a, char b) { SendMessageNative(hWnd, msg, wParam, lParam); }

        internal static Form FindParentForm<T0>(T0 control, char a, char b) where T0 : Control { return control.FindForm(); }

        internal static void SetCursorColor<T0>(T0 cursor, Color color, int a, int b) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor { cursor.LineColor = color; }
    }

    public partial class ctlXHistoryRiskReward
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageNative(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        internal static void PostWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int a, int b) { PostMessageNative(hWnd, msg, wParam, lParam); }

        internal static void SignalWaitHandle<T0>(T0 handle, int a, int b) where T0 : EventWaitHandle { handle.Set(); }
    }
}

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlSimplePayoff
    {
        internal static int GetColorLuminance(Color color, int a, int b) { return (color.R * 299 + color.G * 587 + color.B * 114) / 1000; }
    }
}

namespace IxroLio.Payoff.Forms
{
    public partial class frmPayoffTemplateSettings
    {
        internal static int GetBarSerieCount<T0>(T0 bars, int a, int b) where T0 : DataFeed.BarSerieInterface { return bars.Count; }
    }

    public partial class frmComparisonPayoffSettings
    {
        internal static void FillBarArrays<T0>(T0 bars, int maxBars, ref double[] dates, ref double[] open, ref double[] high, ref double[] low, ref double[] close, ref double[] volume, int a, int b) where T0 : DataFeed.BarSerieInterface
        {
            bars.GetArrays(maxBars, ref dates, ref open, ref high, ref low, ref close, ref volume);
        }
    }
}

namespace Support
{
    internal sealed partial class ColorSettingsPanel
    {
        internal static void DisposeObject<T0>(T0 value, int a, int b) where T0 : IDisposable { value.Dispose(); }

        internal static void DisposeTimer(System.Threading.Timer timer, int a, int b) { timer.Dispose(); }
    }
}
