namespace PortfolioCharts
{
    // The one-argument debug log the importers and SecurityFactory.Import call
    // (as SuspendedContextPair.LogDebug's DebugFormat) and the selection's expiry ChartPartControl.ChartState returns, which no file
    // holds; the trailing keys are obfuscation and are not read.
    internal sealed partial class ColorSettingsControl
    {
        internal static void LogDebugMessage<T0, T1, T2>(T1 logger, T0 format, T2 arg, int key1, int key2) where T0 : class where T1 : zalneBex.Logger
            => logger.DebugFormat((string)(object)format, arg);
        internal static System.DateTime GetExpiry<T0>(T0 selection, int key1, char key2) where T0 : DataFeed.OptionChainTradingClassExpirySelection => selection.Expiry;
    }
}
