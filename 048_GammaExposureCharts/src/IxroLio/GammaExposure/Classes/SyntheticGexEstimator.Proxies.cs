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
