namespace PortfolioCharts
{
    // The multiplier rule's price multiplier the importers read and the
    // two-part join SecurityFactory.Forwards builds the forward's name and strike format with, which no file holds.
    internal sealed partial class CorrelationSettingsControl
    {
        internal static double GetPriceMultiplier<T0>(T0 rule, char key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergMultipliers => rule.PriceMultiplier;
        internal static string BuildFileName<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class => string.Concat(first, second);
    }
}
