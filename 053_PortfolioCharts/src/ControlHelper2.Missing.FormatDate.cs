using System;

namespace PortfolioCharts
{
    // The date wrapper BloombergStrategyImporter.CashAndSwaps calls through ControlHelper2; its twin PortfolioWorkspaceControl.FormatDate takes other key types.
    internal static partial class ControlHelper2
    {
        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class
        {
            return date.ToString((string)(object)format);
        }
    }
}
