namespace PortfolioCharts
{
    // The ruler's fill PortfolioAnalysisControl.AxisScale sets
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal sealed partial class PayoffChartStyleEditor
    {
        internal static void ApplyFill(Nevron.Chart.NRulerStyle ruler, Nevron.GraphicsCore.NFillStyle fill, int key1, int key2) => ruler.FillStyle = fill;
    }
}
