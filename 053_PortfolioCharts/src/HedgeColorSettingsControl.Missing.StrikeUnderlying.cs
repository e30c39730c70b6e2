namespace PortfolioCharts
{
    // The option's strike PortfolioChartControl3.2 shows as moneyness (as the twin PortfolioChartControl reads it); no file holds it.
    internal sealed partial class HedgeColorSettingsControl
    {
        internal static double ReadStrikeUnderlying<T0>(T0 option, char key1, int key2) where T0 : galdaLio.Options.Option => option.Strike;
    }
}
