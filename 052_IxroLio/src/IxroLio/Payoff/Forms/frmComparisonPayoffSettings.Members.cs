// The members the comparison settings dialog's constructor and LoadExpiries call and no file holds. The proxy
// wrappers do what their name and arguments say (the trailing char/int arguments are obfuscation); the two holder classes
// are the dialog's expiry filter and selector cache (the other version, Payoff/frmComparisonPayoffSettings.cs, keeps the
// expiries after today and takes each one's Expiry date).
using System;
using DataFeed;

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings
    {
        internal static object BuildSavePath<T0, T1, T2>(T0 first, T1 second, T2 third, int a, char b) where T0 : class where T1 : class where T2 : class
        {
            return System.IO.Path.Combine(first as string, second as string, third as string);
        }

        internal static AppDomain GetCurrentAppDomain(int a, char b) { return AppDomain.CurrentDomain; }

        internal sealed class ExpiryDateFilter
        {
            internal DateTime CutoffDate;

            internal bool IsAfterCutoff(OptionChainTradingClassExpirySelection expiry) { return expiry.Expiry > CutoffDate; }
        }

        [Serializable]
        internal sealed class ExpirySelectionCache
        {
            internal static readonly ExpirySelectionCache Instance = new ExpirySelectionCache();

            internal DateTime ToExpiryDate(OptionChainTradingClassExpirySelection expiry) { return expiry.Expiry; }

            internal DateTime ToAltExpiryDate(OptionChainTradingClassExpirySelection expiry) { return expiry.Expiry; }
        }
    }
}
