namespace PortfolioCharts
{
    // The range's upper end AnalysisChartControl.AnalysisWorker sets (its twin
    // PayoffAnalysisControl.10.3 sets the maximum there), and the ruler's scale break cap PortfolioAnalysisControl.AxisScale styles (its
    // twin PayoffAnalysisControl.ScaleFont styles the ruler's three caps), which no file holds.
    internal sealed partial class PortfolioTabView
    {
        internal static void SetMaxValue<T0>(T0 range, double value, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.MaxValue = value;

        internal static Nevron.GraphicsCore.NCapStyle TextOf(Nevron.Chart.NRulerStyle ruler, int key1, int key2) => ruler.ScaleBreakCapStyle;
    }
}
