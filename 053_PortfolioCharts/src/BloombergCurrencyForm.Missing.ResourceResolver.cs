namespace PortfolioCharts
{
    // What the portfolio window's files call on BloombergCurrencyForm and no file holds.
    // EnsureResourceResolver (six constructors) and Initialize (SeriesPartControl's static constructors) are the obfuscator's
    // set-up calls; what they set up is not in the source: they do nothing (as 008's beeOptimizationDialogManager.Initialize).
    // PortfolioColorSettingsPanel's foreground button reads the hedge-history foreground colour.
    internal static partial class BloombergCurrencyForm
    {
        internal static void EnsureResourceResolver()
        {
        }

        internal static void Initialize()
        {
        }

        internal static System.Drawing.Color GetForegroundColor<T0>(T0 settings, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.ForegroundColor;
    }
}
