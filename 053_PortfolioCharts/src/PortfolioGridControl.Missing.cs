namespace PortfolioCharts
{
    // The ruler's border PortfolioAnalysisControl.AxisScale colours
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal sealed partial class PortfolioGridControl
    {
        internal static Nevron.GraphicsCore.NStrokeStyle LineOf(Nevron.Chart.NRulerStyle ruler, int key1, int key2) => ruler.BorderStyle;
    }
}
