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
        // Sends a message and waits until the window has handled it. A window of a control here goes to the control's own
        // window procedure on its thread (the Windows Forms driver under Mono takes no send); any other through beeUI.UIExtensions.
        internal static void SendWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int a, char b)
        {
            Control control = Control.FromHandle(hWnd.Handle);
            if (control == null)
            {
                beeUI.UIExtensions.SendMessage(hWnd, msg, wParam, lParam);
                return;
            }
            MethodInvoker deliver = () =>
            {
                Message message = Message.Create(hWnd.Handle, (int)msg, wParam, lParam);
                control.WindowTarget.OnMessage(ref message);
            };
            if (control.InvokeRequired)
                control.Invoke(deliver);
            else
                deliver();
        }

        internal static Form FindParentForm<T0>(T0 control, char a, char b) where T0 : Control { return control.FindForm(); }

        internal static void SetCursorColor<T0>(T0 cursor, Color color, int a, int b) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor { cursor.LineColor = color; }
    }

    public partial class ctlXHistoryRiskReward
    {
        // Through beeUI.UIExtensions, as SendWindowMessage.
        internal static void PostWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int a, int b) { beeUI.UIExtensions.PostMessage(hWnd, msg, wParam, lParam); }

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
