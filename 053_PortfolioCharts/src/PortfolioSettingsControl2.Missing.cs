namespace PortfolioCharts
{
    // The ruler's begin cap PortfolioAnalysisControl.AxisScale styles
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static Nevron.GraphicsCore.NCapStyle RulerOf(Nevron.Chart.NRulerStyle ruler, int key1, int key2) => ruler.BeginCapStyle;
    }
}
