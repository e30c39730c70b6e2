using System;

namespace PortfolioCharts
{
    // The error log GridPartControl.StrategyActions writes (as the twin LogError of
    // Proxies.Missing.2) and the range maximum SimulationAnalysisView.RunContext clears (as PortfolioTabView.SetMaxValue); no file
    // holds them on BloombergImportForm.
    internal sealed partial class BloombergImportForm
    {
        internal static void LogError<T0, T1>(T1 logger, T0 exception, int key1, int key2) where T0 : Exception where T1 : zalneBex.Logger => logger.Error(exception);
        internal static void SetMaxValue<T0>(T0 range, double value, int key1, int key2) where T0 : galdaLio.PayoffRange => range.MaxValue = value;
    }
}
