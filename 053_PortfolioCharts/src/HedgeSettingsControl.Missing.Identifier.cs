namespace PortfolioCharts
{
    // The pair name SecurityImporterBase puts in a per-pair volatility file's name, as 027's twins read it (FXPairIdentifier.Identifier).
    internal sealed partial class HedgeSettingsControl
    {
        internal static string GetIdentifier<T0>(T0 pair, int key1, int key2) where T0 : elbeRen.FXPairIdentifier
        {
            return pair.Identifier;
        }
    }
}
