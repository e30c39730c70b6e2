// Proxy wrappers of GammaExposureData that its callers name and no file holds; the trailing char/int arguments are obfuscation.
using System;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using calneVo;
using DataFeed;

namespace IxroLio.GammaExposure.Classes
{
    public partial class GammaExposureData
    {
        internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }

        internal static DateTime GetExpiry(OptionChainTradingClassExpirySelection selection, int key1 = 0, char key2 = '\0')
        {
            return selection.Expiry;
        }

        internal static void SetThreadSafeValue(ThreadSafeDouble target, double value, int key1, int key2)
        {
            target.Value = value;
        }

        internal static bool ResetWaitHandle<T0>(T0 handle, int key1, char key2) where T0 : EventWaitHandle
        {
            return handle.Reset();
        }

        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 strategy, char key1, char key2) where T0 : StrategyContext
        {
            return strategy.PayoffTemplate;
        }

        internal static void ApplyPayoffToChart<T0, T1>(T0 template, T1 chart, int key1, int key2) where T0 : PayoffChartTemplate where T1 : Chart
        {
            template.ApplyToChart(chart);
        }

        internal static string GetAppDataPath()
        {
            return UserFolders.AppData;
        }
    }
}

// The proxies of GammaExposureData that the strikes chart (GammaExposureChartControl2) calls and no file holds.
namespace IxroLio.GammaExposure.Classes
{
    public partial class GammaExposureData
    {
        internal static System.Drawing.Color CreateColor(byte red, byte green, byte blue, char key1, int key2) { return System.Drawing.Color.FromArgb(red, green, blue); }

        internal static ChartDashStyle GetBorderDashStyle(DataPointCustomProperties properties, char key1, char key2) { return properties.BorderDashStyle; }

        internal static string GetElementName<T0>(T0 element, int key1, int key2) where T0 : ChartNamedElement { return element.Name; }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 126, the order of 051's GetPositionValue): 0 the width,
        // 1 X, 2 Y, 3 the height (each scaled by the matching pixel size). Other selectors are not pinned and give 0.
        internal static float GetElementPositionValue<T0>(T0 position, char key1, int key2) where T0 : ElementPosition
        {
            switch ((key1 ^ key2) - 126)
            {
                case 0:
                    return position.Width;
                case 1:
                    return position.X;
                case 2:
                    return position.Y;
                case 3:
                    return position.Height;
                default:
                    return 0f;
            }
        }

        internal static System.Globalization.CultureInfo GetInvariantCulture(char key1, char key2) { return System.Globalization.CultureInfo.InvariantCulture; }

        internal static string GetSecurityName(galdaLio.Security security, int key1, int key2) { return security.Name; }

        internal static int GetSplineCount(Spline spline, int key1, char key2) { return spline.Count; }

        internal static void SetAnnotationBounds<T0>(T0 annotation, double x, char key1, int key2) where T0 : Annotation { annotation.X = x; }

        internal static void SetLegendImageStyle(LegendItem item, LegendImageStyle style, int key1, int key2) { item.ImageStyle = style; }

        internal static void SetSliderRange<T0>(T0 slider, Nevron.GraphicsCore.NRange1DD range, char key1, char key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider { slider.Range = range; }

        internal static void SetTitleText<T0, T1>(T1 title, T0 text, int key1, int key2) where T0 : class where T1 : Title { title.Text = text as string; }
    }
}
