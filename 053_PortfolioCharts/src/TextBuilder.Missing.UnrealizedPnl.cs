namespace PortfolioCharts
{
    // The unrealized P&L PortfolioChartControl3.2 shows of a security (in the asset's currency, as it reads it of
    // an option); no file holds it.
    internal static partial class TextBuilder
    {
        internal static double GetUnrealizedPnl<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security => security.UnRealized_AssetCurrency;
    }
}
