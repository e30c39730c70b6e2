namespace PortfolioCharts
{
    // The security's name the Bloomberg importers give a new stock or ETF
    // from the snapshot's label; no file holds it.
    internal sealed partial class BloombergCurrencyForm2
    {
        internal static void SetSecurityName<T0, T1>(T1 security, T0 name, char key1, int key2) where T1 : galdaLio.Security => security.Name = name as string;
    }
}
