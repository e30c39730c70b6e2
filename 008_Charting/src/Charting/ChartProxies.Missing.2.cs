// Written for the ctlChart2 closure (not in the source): a proxy wrapper the chart's report menu calls that no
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
