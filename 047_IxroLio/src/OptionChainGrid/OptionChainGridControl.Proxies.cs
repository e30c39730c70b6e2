using System.Threading;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        internal static void ChangeTimer<T0>(Timer timer, int dueTime, int period, char salt, int key)
        {
            timer.Change(dueTime, period);
        }

        // ChainGridPanel.PostRefreshMessage calls it without the type argument.
        internal static void ChangeTimer(Timer timer, int dueTime, int period, char salt, int key)
        {
            timer.Change(dueTime, period);
        }
    
        internal static bool IsResultValid(galdaLio.Options.PutCallParity.PutCallParityResults results, int key, char salt)
        {
            return results.IsValid;
        }

        internal static string GetBaseDirectory<T0>(T0 domain, char key, char salt) where T0 : class
        {
            return (domain as System.AppDomain).BaseDirectory;
        }

        internal static double GetDisplayPrice2<T0>(T0 quotation, int key, char salt) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            return quotation.DisplayPrice;
        }
}
}
