namespace PortfolioCharts
{
    // Wrappers the portfolio window's files call on these classes and no file holds,
    // read from their callers and twins. The trailing keys are obfuscation.
    // CurrencyRateEditor's inverse-currency label; PortfolioSettingsControl3's series pickers 3 and the commitment picker
    // (keys XORed 96 and 95): the pickers before them are AtNow and UnRealized (their setters' names), the save writes
    // Commitment for the commitment picker, so the third is Realized, the settings' next colour.
    internal sealed partial class JsonRestSerializer
    {
        internal static string GetInverseCurrency(galdaLio.BloombergImport.DbBloombergCurrencies currency, int key1, char key2) => currency.InverseCurrency;

        internal static System.Drawing.Color GetHistoryColor(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings, int key1, int key2) => (key1 ^ key2) == 96 ? settings.Realized : settings.Commitment;
    }

    // PortfolioGridControl2.CellToolTips's quantity prefix joined to the security's text.
    internal abstract partial class SecurityImporterBase
    {
        internal static string ConcatStrings(string first, string second, int key1, int key2) => string.Concat(first, second);
    }

    // ChartPartControl.Selectors's accumulator colour: the strategy's own colour (as the twin closure in CryptoPRO.Portfolio reads
    // ChartPartControl.GetContextColor, Color).
    internal sealed partial class SecurityAdjuster
    {
        internal static System.Drawing.Color ResolveColor(galdaLio.Strategies.StrategyContext context, char key1, int key2) => context.Color;
    }

    // PortfolioColorSettingsPanel's disabled-colour button.
    internal sealed partial class PortfolioViewSettingsPanel
    {
        internal static System.Drawing.Color GetHedgeHistoryColor<T0>(T0 settings, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.DisabledColor;
    }

    // StrategyPartControl.StrategyOpening's log line: a format text with the strategy's name.
    internal sealed partial class HedgeHistoryPanel
    {
        internal static void LogError(zalneBex.Logger logger, string format, object arg, int key1, char key2) => logger.ErrorFormat(format, arg);
    }
}
