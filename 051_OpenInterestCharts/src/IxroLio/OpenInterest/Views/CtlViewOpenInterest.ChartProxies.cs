// The proxies of CtlViewOpenInterest that the option pain chart (OpenInterestChartControl) calls and no file holds: each does
// what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored, except where a member
// says it is key-switched.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest
    {
        // Key-switched: its callers give each series the template's main colour (125), secondary colour (126) and
        // foreground colour (127). OpenInterestPanel.ExpiryData sets the put series' secondary colour and both series' border
        // colour (the foreground) in plain lines at the same step, and reads the call series' BackSecondaryColor right
        // after: 125 is Color, 126 BackSecondaryColor, 127 BorderColor.
        internal static void ApplyPointColors<T0>(T0 properties, Color color, int key1, char key2) where T0 : DataPointCustomProperties
        {
            switch (key1 ^ key2)
            {
                case 125:
                    properties.Color = color;
                    break;
                case 126:
                    properties.BackSecondaryColor = color;
                    break;
                case 127:
                    properties.BorderColor = color;
                    break;
            }
        }

        internal static void ApplyTitleText(Title title, string text, int key1, int key2) { title.Text = text; }

        internal static Color CreateColor(int alpha, Color color, char key1, char key2) { return Color.FromArgb(alpha, color); }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 54): 0 the axis minimum, 1 its maximum (both tested
        // for NaN, an axis left to automatic scaling). Other selectors are not pinned and give NaN.
        internal static double GetAxisValue<T0>(T0 axis, int key1, char key2) where T0 : Axis
        {
            switch ((key1 ^ key2) - 54)
            {
                case 0:
                    return axis.Minimum;
                case 1:
                    return axis.Maximum;
                default:
                    return double.NaN;
            }
        }

        internal static ChartElementType GetHitElementType<T0>(T0 result, int key1, int key2) where T0 : HitTestResult { return result.ChartElementType; }

        internal static void SetControlLabel<T0, T1>(T1 control, T0 text, int key1, int key2) where T0 : class where T1 : Control { control.Text = text as string; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 56): 0 the slider's minimum (the first level), 1 its
        // maximum (the last level).
        internal static void SetSliderRange<T0>(T0 slider, double value, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            switch ((key1 ^ key2) - 56)
            {
                case 0:
                    slider.Minimum = value;
                    break;
                case 1:
                    slider.Maximum = value;
                    break;
            }
        }

        internal static SeriesCollection GetChartSeries<T0>(T0 chart, int key1, char key2) where T0 : Chart { return chart.Series; }

        // Key-switched: its callers leave before touching the control when it is going away: 17 IsDisposed, 18 Disposing,
        // as the plain twin step OpenInterestPanel.ApplyStrategy checks (IsDisposed || Disposing) where
        // OpenInterestChartControl and OpenInterestChartPart ask 17 then 18.
        internal static bool IsControlUsable<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 17:
                    return control.IsDisposed;
                case 18:
                    return control.Disposing;
                default:
                    return false;
            }
        }

        internal static bool NeedsFullRecalc(StrategyContext context, char key1, int key2) { return context.FullRecalcFromCalendar; }

        internal static object ResolveDataFeed<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection { return AvailableDataFeeds.GetBySymbolSelection(symbol); }
    }
}

// The assembly a resource set is read from (CtlStrikes' resource manager).
namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest
    {
        internal static System.Reflection.Assembly GetTypeAssembly(Type type, int key1, int key2) { return type.Assembly; }
    }
}
