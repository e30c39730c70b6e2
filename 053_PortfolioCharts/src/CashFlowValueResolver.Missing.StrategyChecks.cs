using System;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The strategy checks and date format BloombergStrategyImporter and SecurityImporterBase call; a strategy no longer usable is a disposed one, as the twin BloombergSecurityImporter.SecurityCreation tests.
    internal partial class CashFlowValueResolver
    {
        internal static bool IsClosed<T0>(T0 context, char key1, char key2) where T0 : StrategyContext
        {
            return context.IsClosed;
        }

        internal static bool IsUnavailable<T0>(T0 context, char key1, char key2) where T0 : StrategyContext
        {
            return context.IsDisposed;
        }

        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class
        {
            return date.ToString((string)(object)format);
        }
    }
}
