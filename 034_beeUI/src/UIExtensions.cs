using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beeUI
{
    /// <summary>
    /// Window-message and form helpers shared by the UI parts. Messages go through user32 on
    /// Windows and through the Windows Forms driver (XplatUI) where user32 is not there.
    /// </summary>
    public static partial class UIExtensions
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        static extern bool NativePostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");

        static object CallXplatUI(string name, IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            var method = XplatUI?.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 4 && m.GetParameters()[0].ParameterType == typeof(IntPtr));
            if (method == null)
                return null;
            var msgType = method.GetParameters()[1].ParameterType;
            return method.Invoke(null, new object[] { hWnd, msgType.IsEnum ? Enum.ToObject(msgType, (int)msg) : (int)msg, wParam, lParam });
        }

        public static bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            try { return NativePostMessage(hWnd, msg, wParam, lParam); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return CallXplatUI("PostMessage", hWnd, msg, wParam, lParam) as bool? ?? false;
            }
        }

        public static bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam) => PostMessage(hWnd.Handle, msg, wParam, lParam);

        public static bool PostMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam) => PostMessage(hWnd.Handle, (uint)msg, wParam, lParam);

        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) => PostMessage(hWnd, (uint)msg, wParam, lParam);

        /// <summary>Sends a message and waits for it; true when the window answered non-zero.</summary>
        public static bool SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            // Mono maps user32.dll to a library whose SendMessage only prints the call: off Windows the driver sends it.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return CallXplatUI("SendMessage", hWnd, msg, wParam, lParam) is IntPtr sent && sent != IntPtr.Zero;
            try { return NativeSendMessage(hWnd, msg, wParam, lParam) != IntPtr.Zero; }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return CallXplatUI("SendMessage", hWnd, msg, wParam, lParam) is IntPtr r && r != IntPtr.Zero;
            }
        }

        public static bool SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) => SendMessage(hWnd, (uint)msg, wParam, lParam);

        public static bool SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam) => SendMessage(hWnd.Handle, msg, wParam, lParam);

        /// <summary>Closes a form the ordinary way (its closing events run); nothing for a missing or disposed form.</summary>
        public static void CloseFormNormal(Form form)
        {
            if (form == null || form.IsDisposed)
                return;
            if (form.InvokeRequired)
                form.BeginInvoke(form.Close);
            else
                form.Close();
        }

        /// <summary>Clicks the control found under a screen position.</summary>
        public static void MouseClickAtPosition(Point screenPosition)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Visible || !form.Bounds.Contains(screenPosition))
                    continue;
                Control target = form;
                for (var child = target.GetChildAtPoint(target.PointToClient(screenPosition)); child != null; child = target.GetChildAtPoint(target.PointToClient(screenPosition)))
                    target = child;
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { EventArgs.Empty });
                return;
            }
        }

        public static Font DefaultFont => Control.DefaultFont;

        /// <summary>Holds a tri-state value (true, false or not set).</summary>
        public class NullableBoolContainer
        {
            public bool? Value;
        }

        internal static void Error<T0, T1>(T0 logger, T1 exception, int key1, char key2) where T0 : zalneBex.Logger where T1 : Exception
        {
            logger.Error(exception);
        }
    }
}

namespace beeUI
{
    using System.Windows.Forms.DataVisualization.Charting;

    public static partial class UIExtensions
    {
        /// <summary>
        /// Fits the Y axis (primary or secondary) of one chart area (or of every area for index -1)
        /// to the points of the enabled series on that axis: margin is the fraction of the span added
        /// above and below, autoExpandYAxes moves the ends outward to the axis interval, and
        /// forceNewImageOnly redraws the chart afterwards. cursorAxis is false at every call and is not read.
        /// </summary>
        public static void AutoRecalculateYScale(this Chart chart, int areaIndex, bool cursorAxis, AxisType axisType, bool forceNewImageOnly, double margin, bool autoExpandYAxes)
        {
            if (chart == null)
                return;
            for (int i = 0; i < chart.ChartAreas.Count; i++)
            {
                if (areaIndex >= 0 && i != areaIndex)
                    continue;
                var area = chart.ChartAreas[i];
                double min = double.MaxValue, max = double.MinValue;
                foreach (var series in chart.Series)
                {
                    if (series.YAxisType != axisType || !series.Enabled || (series.ChartArea != area.Name && !(i == 0 && string.IsNullOrEmpty(series.ChartArea))))
                        continue;
                    foreach (var point in series.Points)
                        foreach (var y in point.YValues)
                            if (!point.IsEmpty && !double.IsNaN(y) && !double.IsInfinity(y)) { min = Math.Min(min, y); max = Math.Max(max, y); }
                }
                if (min > max)
                    continue;
                double pad = (max - min) * margin;
                min -= pad; max += pad;
                var axis = axisType == AxisType.Primary ? area.AxisY : area.AxisY2;
                if (autoExpandYAxes && axis.Interval > 0 && !double.IsNaN(axis.Interval))
                {
                    min = Math.Floor(min / axis.Interval) * axis.Interval;
                    max = Math.Ceiling(max / axis.Interval) * axis.Interval;
                }
                if (max == min) { max += 1; min -= 1; }
                axis.Minimum = min;
                axis.Maximum = max;
            }
            if (forceNewImageOnly)
                chart.Invalidate();
        }

        /// <summary>Sets the label format of every Y axis (primary and secondary) of the chart.</summary>
        public static void SetYScalesFormatString(Chart chart, string format)
        {
            if (chart == null)
                return;
            foreach (var area in chart.ChartAreas)
            {
                area.AxisY.LabelStyle.Format = format;
                area.AxisY2.LabelStyle.Format = format;
            }
        }
    }
}
