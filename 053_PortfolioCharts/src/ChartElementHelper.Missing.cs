namespace PortfolioCharts
{
    // The security's name BloombergSecurityImporter.UnderlyingBuilding and SecurityFactory.EmptySecurities
    // give the future and the option they build (Security.Name), and a decoder-key type SimulationSettingsPanel takes
    // (typeof; the key carries nothing), which no file holds; the trailing keys are not read.
    internal static partial class ChartElementHelper
    {
        internal sealed class DelegateCache { }

        internal static void ႷႠ<T0, T1>(T0 security, T1 name, int key1, int key2) where T0 : galdaLio.Security where T1 : class => security.Name = (string)(object)name;
        internal static void SetName<T0, T1>(T0 security, T1 name, int key1, int key2) where T0 : galdaLio.Security where T1 : class => security.Name = (string)(object)name;
    }
}
