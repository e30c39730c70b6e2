namespace PortfolioCharts
{
    // The security checks BloombergStrategyImporter calls before it builds on an underlying: a disposed one is not used, as the twin BloombergSecurityImporter.SecurityCreation tests.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static bool IsInvalidSecurity<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.IsDisposed;
        }

        internal static bool IsUnavailable<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.IsDisposed;
        }
    }
}
