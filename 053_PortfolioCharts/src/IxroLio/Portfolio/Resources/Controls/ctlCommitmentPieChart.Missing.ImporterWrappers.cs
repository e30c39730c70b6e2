using System;
using galdaLio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers the importers (BloombergImportApplier.SecurityCreation,
    // BloombergUnderlyingFactory.SecurityCreation, BloombergSecurityImporter.UnderlyingBuilding/.SecurityImport, SecurityFactory.Import) and ChartDashboardControl.Nested call on this
    // class, which no file holds: the date tests their comments and twins name, the security's expiry (as ChartSettingsHelper.
    // SetExpiryDate) and the analysis price-percent flag (as the twin BloombergStrategyImporter.UnderlyingUpdate sets it).
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static bool IsAfter(DateTime date, DateTime limit, int key1, char key2) => date > limit;

        internal static bool IsOnOrBefore(DateTime date, DateTime limit, int key1, char key2) => date <= limit;

        internal static bool CheckExpiry(DateTime date, DateTime other, int key1, char key2) => date != other;

        internal static void SetPercentMode(Security security, bool value, int key1, char key2) => security.AnalysisPricePercent = value;

        internal static void SetExpiryDate<T0>(T0 security, DateTime expiry, int key1, char key2) where T0 : Security => security.ExpiryDate = expiry;
    }
}
