namespace PortfolioCharts
{
    // The ruler's third cap SimulationAnalysisView's designer sets after the
    // begin and end caps (the scale break cap, as its twin PayoffChartControl.AxisScale), which no file holds.
    internal abstract partial class SecurityPricer
    {
        internal static Nevron.GraphicsCore.NCapStyle GetCapStyle(Nevron.Chart.NRulerStyle ruler, int key1, int key2) => ruler.ScaleBreakCapStyle;
    }
}
