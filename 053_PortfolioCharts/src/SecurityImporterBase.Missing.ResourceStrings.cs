using System.ComponentModel;

namespace PortfolioCharts
{
    // The designer's resource apply PortfolioChartControl3.2 calls; no
    // file holds it.
    internal abstract partial class SecurityImporterBase
    {
        internal static void ApplyResourceStrings<T0, T1, T2>(T0 resources, T1 value, T2 name, char key1, char key2) where T0 : ComponentResourceManager where T2 : class
            => resources.ApplyResources(value, (string)(object)name);
    }
}
