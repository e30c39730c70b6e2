namespace PortfolioCharts
{
    // The alert test ctlPortfolio.FormsControl.cs colours a row by, on
    // the holder the callers name, which no file holds: a strategy whose quick alerts have signalled.
    internal static partial class OptionBuilders
    {
        internal static partial class DateFormatter
        {
            internal static bool IsAlertSignaled<T0>(T0 strategy, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.HasSignaledQuickAlerts;
        }
    }
}
