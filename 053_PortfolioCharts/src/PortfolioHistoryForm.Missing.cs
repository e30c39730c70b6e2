namespace PortfolioCharts
{
    // The alert text's trim StrategyPartControl.CellToolTips makes before it skips empty lines and
    // the main underlying's symbol StrategyPartControl.StrategyOpening names a strategy's file by (its symbol's text, as SecurityFactory sets
    // SymbolSelection.Symbol), which no file holds.
    internal sealed partial class PortfolioHistoryForm
    {
        internal static string TrimText<T0>(T0 text, int key1, int key2) where T0 : class => (text as string).Trim();

        internal static string GetSecuritySymbol<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Symbol.Symbol;
    }
}
