// The IxroLio.GammaExposure.Resources proxies the strikes chart (GammaExposureChartControl2) calls and no file holds: each
// does what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored, except where a
// member says it is key-switched.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio.Strategies;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.GammaExposure.Resources
{
    internal static partial class CtlStrikes
    {
        internal static void AddPaintHandler<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : Delegate where T1 : Control { control.Paint += (PaintEventHandler)(object)handler; }

        internal static bool CheckUserPermission(UserPermissions permission, int key1, int key2) { return UserInfo.HasPermission(permission); }

        internal static ChartElementType GetHitTestElementType<T0>(T0 result, char key1, char key2) where T0 : HitTestResult { return result.ChartElementType; }

        internal static LegendItemsCollection GetLegendItems(CustomizeLegendEventArgs args, char key1, int key2) { return args.LegendItems; }

        // Key-switched, as its callers show (GammaExposureChartControl2.StrategyLoading's legend builder reads five colours of a series,
        // selectors (key1 ^ key2) 40 to 44): 44 the marker border colour (it is set as the legend item's MarkerBorderColor),
        // 43 the colour (rebuilt channel by channel into the item's colour, applied last). 40, 41 and 42 are not pinned and
        // give no colour.
        internal static Color GetPointColor(DataPointCustomProperties properties, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 43:
                    return properties.Color;
                case 44:
                    return properties.MarkerBorderColor;
                default:
                    return Color.Empty;
            }
        }

        internal static string GetSeriesLegendName(Series series, int key1, int key2) { return series.Legend; }

        internal static void InvokeOnControl(Control control, Delegate method, int key1, char key2) { control.Invoke(method); }

        internal static bool IsToolItemEnabled<T0>(T0 item, int key1, int key2) where T0 : ToolStripItem { return item.Enabled; }

        // resource texts: the resource table is not in the source
        internal static string GetResourceText02() { return string.Empty; }
        internal static string GetResourceText03() { return string.Empty; }
        internal static string GetResourceText04() { return string.Empty; }
        internal static string GetResourceText06() { return string.Empty; }
        internal static string GetResourceText07() { return string.Empty; }
        internal static string GetResourceText10() { return string.Empty; }
        internal static string GetResourceText11() { return string.Empty; }
        internal static string GetResourceText12() { return string.Empty; }
    }

    internal static partial class CtlTradingClassExpiry
    {
        // The slider takes the Metro theme's colours, as every plain slider set-up of these charts does it
        // (GammaExposurePanel.Lifetime, GammaExposureChartControl.Constructor: UIStyler.SetMetroStyle).
        internal static void ApplyMetroStyle<T0>(T0 slider, int key1, char key2) where T0 : NRangeSlider
        {
            if (slider is NHRangeSlider horizontal)
                beeUI.UIStyler.SetMetroStyle(horizontal);
        }

        internal static bool AreHandlesEqual(IntPtr first, IntPtr second, char key1, char key2) { return first == second; }

        internal static object FindParentForm<T0>(T0 control, char key1, int key2) where T0 : Control { return control.FindForm(); }

        internal static Form GetActiveForm(char key1, int key2) { return Form.ActiveForm; }

        internal static string GetControlName<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext { return strategy.Name; }

        internal static ElementPosition GetInnerPlotPosition<T0>(T0 area, char key1, char key2) where T0 : ChartArea { return area.InnerPlotPosition; }

        internal static bool GetPointVisibleInLegend(DataPointCustomProperties properties, int key1, int key2) { return properties.IsVisibleInLegend; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 122): 0 the price is NaN (the fallbacks to the first
        // or last strike), 1 the price is valid (a strike's point is added only then), 2 the price is infinite (tested
        // beside NaN). Other selectors are not pinned and give false.
        internal static bool IsInvalidPrice(double price, int key1, char key2)
        {
            switch ((key1 ^ key2) - 122)
            {
                case 0:
                    return double.IsNaN(price);
                case 1:
                    return Extensions.IsValidPrice(price);
                case 2:
                    return double.IsInfinity(price);
                default:
                    return false;
            }
        }

        internal static bool SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, int key1, char key2) { return beeUI.UIExtensions.PostMessage(handle.Handle, message, wParam, lParam); }

        // Its callers hand it line annotations, which show no text of their own: the text is the line's tooltip (a guess).
        internal static void SetAnnotationText<T0, T1>(T1 annotation, T0 text, int key1, char key2) where T0 : class where T1 : Annotation { annotation.ToolTip = text as string; }

        internal static void SetControlState(Control control, bool visible, char key1, int key2) { control.Visible = visible; }

        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, int key1, int key2) where T0 : Series { series.Enabled = enabled; }
    }

    internal static partial class CtlViewGammaExposure
    {
        internal static int AddDataPoint<T0>(T0 points, double xValue, double yValue, char key1, int key2) where T0 : DataPointCollection { return points.AddXY(xValue, yValue); }

        // Key-switched, as its callers show (GammaExposureChartControl2.StrategyLoading sets four colours of a legend item in a row,
        // selectors (key1 ^ key2) 126 to 129): 129 the item's colour (the series' colour rebuilt channel by channel). 126,
        // 127 and 128 are not pinned and set nothing.
        internal static void ApplyLegendItemColors(LegendItem item, Color color, char key1, int key2)
        {
            if ((key1 ^ key2) == 129)
                item.Color = color;
        }

        internal static void AttachSelectedIndexChanged<T0, T1>(T1 combo, T0 handler, char key1, int key2) where T0 : Delegate where T1 : ComboBox { combo.SelectedIndexChanged += (EventHandler)(object)handler; }

        internal static void BindRangeChanged<T0, T1>(T0 slider, T1 handler, int key1, char key2) where T0 : NRangeSlider where T1 : Delegate { slider.RangeChanged += (RangeSliderEventHandler)(object)handler; }

        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, int key1, int key2) where T0 : Chart { return chart.ChartAreas; }

        // Key-switched (the left-out GammaExposurePanel's calls pass selectors (key1 ^ key2) 26 to 29): 28 is the X axis, the
        // strikes' axis a mouse position is turned into a strike on (GammaExposureChartControl2.Painting). The others are not pinned
        // and give no axis.
        // Key-switched: (key1 ^ key2) 28 the X axis (the strikes chart); 26, 27, 28 and 29 are the Y, secondary Y, X and
        // secondary X axes of the history panel's designer (GammaExposurePanel.InitializeComponent.cs), which sets them in the designer's
        // order X, X2, Y, Y2, and whose axis settings (GammaExposurePanel.Axes.cs) set 26's range from series 1 (the primary
        // axis) and 27's minimum beside a plain AxisY2.Maximum.
        internal static Axis GetChartAxis<T0>(T0 area, char key1, int key2) where T0 : ChartArea
        {
            switch (key1 ^ key2)
            {
                case 26: return area.AxisY;
                case 27: return area.AxisY2;
                case 28: return area.AxisX;
                case 29: return area.AxisX2;
                default: return null;
            }
        }

        internal static MouseButtons GetMouseButton<T0>(T0 args, int key1, int key2) where T0 : MouseEventArgs { return args.Button; }

        internal static DataPointCollection GetDataPoints<T0>(T0 series, int key1, int key2) where T0 : Series { return series.Points; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 81): 0 the value's sign (the flip search compares
        // it with a sign), 1 the count of the value's decimal places (the strike labels' precision).
        internal static int GetDecimalPlaces(double value, int key1, int key2)
        {
            switch ((key1 ^ key2) - 81)
            {
                case 0:
                    return Math.Sign(value);
                case 1:
                    return value.GetDecimalDigits();
                default:
                    return 0;
            }
        }

        // The resolver and its table are not in the source: nothing to register.
        internal static void InitializeResolver() { }

        // Key-switched: its callers read two flags of the control before invoking on it; the expiries chart's twin
        // (GammaExposureChartControl.Plotting.cs ApplyStrategyState) reads IsDisposed, then Disposing.
        internal static bool ReadControlFlag<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            switch ((key1 ^ key2) - 67)
            {
                case 0:
                    return control.IsDisposed;
                case 1:
                    return control.Disposing;
                default:
                    return false;
            }
        }

        internal static void SetTitleVisible<T0>(T0 title, bool visible, int key1, int key2) where T0 : Title { title.Visible = visible; }
    }
}
