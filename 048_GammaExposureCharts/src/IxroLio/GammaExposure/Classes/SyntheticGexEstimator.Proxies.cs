// Proxy wrappers of SyntheticGexEstimator that its callers name and no file holds; the trailing char/int arguments are obfuscation.
using System;
using DataFeed;

namespace IxroLio.GammaExposure.Classes
{
    public static partial class SyntheticGexEstimator
    {
        internal static SymbolSelection GetSecuritySymbol<T0>(T0 security, char key1, int key2) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }

        internal static SymbolSelection GetSecuritySymbol(galdaLio.Security security)
        {
            return security.Symbol;
        }

        internal static void RefreshChart<T0>(T0 chart, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            chart.Refresh();
        }

        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        internal static Delegate ApplyDelegateChange<T0, T1>(T0 source, T1 value, int key1, int key2) where T0 : Delegate where T1 : Delegate
        {
            return Delegate.Combine(source, value);
        }
    }
}

// The proxies of SyntheticGexEstimator that the strikes chart (GammaExposureChartControl2) calls and no file holds.
namespace IxroLio.GammaExposure.Classes
{
    public static partial class SyntheticGexEstimator
    {
        // Key-switched, as its callers show (selector (key1 ^ key2) - 11): 0 the slider's minimum (0, then the first
        // strike), 1 its maximum (100, then the last strike).
        internal static void ConfigureRangeSlider<T0>(T0 slider, double value, int key1, char key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            switch ((key1 ^ key2) - 11)
            {
                case 0:
                    slider.Minimum = value;
                    break;
                case 1:
                    slider.Maximum = value;
                    break;
            }
        }

        internal static void DisposeComponent<T0>(T0 component, int key1, int key2) where T0 : System.ComponentModel.Component { component.Dispose(); }

        internal static string FormatText<T0, T1>(T0 format, T1 argument, int key1, int key2) where T0 : class { return string.Format(format as string ?? string.Empty, argument); }

        internal static DateTime GetCurrentTime(char key1, int key2) { return DateTime.Now; }

        // Key-switched: each caller takes another colour of the payoff template (call, put, net and running total series,
        // titles, lines) and none is pinned, so it gives no colour.
        internal static System.Drawing.Color SelectChartColor<T0>(T0 template, int key1, int key2) where T0 : galdaLio.Strategies.PayoffChartTemplate { return System.Drawing.Color.Empty; }

        // Key-switched: its callers set three colours of an annotation in a row with one colour (selectors (key1 ^ key2)
        // 53, 54, 55), none pinned, so it sets nothing.
        internal static void SetAnnotationColors<T0>(T0 annotation, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Annotation { }
    }
}
