namespace PortfolioCharts
{
    // The line colour PayoffChartControl.Surface gives the depth axis on a light
    // canvas, which no file holds; a colour the obfuscator hid, so it answers empty as the tree's colour proxies do
    // (SuspendedStrategyPair.PickHighlightColor, the dark side's colour). The trailing keys are obfuscation.
    internal sealed partial class HistogramSettingsView
    {
        internal static System.Drawing.Color ResolveColor(char key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }
}
