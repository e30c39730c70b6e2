namespace PortfolioCharts
{
    // The wrappers BloombergSecurityImporter.SecurityImport and SecurityFactory call on
    // ComparisonHelper (a decoder-key type) and no file holds: a negative delta rejects the row (as its comment says);
    // the exotic kind's text comparison (as PortfolioTabsControl.AreStringsEqual); the new underlying is added to the context
    // (as the twin BloombergImportApplier.SecurityCreation after AbortDownloadThread). The trailing keys are obfuscation.
    internal sealed partial class ComparisonHelper
    {
        internal static bool IsNegative(double value, char key1, char key2) => value < 0d;

        internal static bool AreEqual<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class => string.Equals(first as string, second as string);

        internal static void AddSecurity<T0, T1>(T1 context, T0 security, char key1, int key2) where T0 : galdaLio.Security where T1 : galdaLio.Strategies.StrategyContext => context.AddSecurity(security);
    }
}
