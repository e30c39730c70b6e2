namespace Charting
{
    // Stands in for the TPO price style's renderer while its pieces (ChartTooltipProvider.cs, .2 to .11, .Helpers, .Profile,
    // Regions.View.cs) are left out: they need the TPO profile members of PageCache2, PlotBox and StockChartControl, not in the tree.
    // Remove this file when those pieces come into the build.
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        internal sealed class DelegateCache
        {
        }
    }
}
