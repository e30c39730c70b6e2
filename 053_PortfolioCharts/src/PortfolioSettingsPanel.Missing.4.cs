namespace PortfolioCharts
{
    // The option's strike PortfolioChartControl shows as moneyness; no file holds it.
    internal sealed partial class PortfolioSettingsPanel
    {
        internal static double GetOptionStrike(galdaLio.Options.Option option, char key1, char key2) => option.Strike;
    }
}
