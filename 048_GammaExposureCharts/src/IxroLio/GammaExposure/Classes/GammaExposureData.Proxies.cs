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

        internal static PayoffChartTemplate GetPayoffTemplate(StrategyContext strategy, char key1, char key2)
        {
            return strategy.PayoffTemplate;
        }

        internal static void ApplyPayoffToChart(PayoffChartTemplate template, Chart chart, int key1, int key2)
        {
            template.ApplyToChart(chart);
        }

        internal static string GetAppDataPath()
        {
            return UserFolders.AppData;
        }
    }
}
