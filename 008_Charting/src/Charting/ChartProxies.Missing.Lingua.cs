// Not in the source: a proxy wrapper the report menu of ctlChart2 calls that no
// class held. Trailing numbers are obfuscation and are ignored.
namespace Charting
{
    internal sealed partial class OptimizationEstimateControl
    {
        // Sets the report window's language (as 009's twin proxy ChartDescriptor.SetLingua does).
        internal static void SetLingua<T0>(T0 ui, beeAnalyzer.Lingua lingua, int key1, int key2) where T0 : beeAnalyzer.beeAnalyzerUI
        {
            ui.Lingua = lingua;
        }
    }
}
