namespace PortfolioCharts
{
    // The font ctlAnalysis.ui applies when ChartFont is set and once the
    // chart is created; the axes take axisFont where a run (PortfolioAnalysisControl.cs) styles them, in the same order (as
    // PayoffChartControl.ApplyChartFont); no file holds it.
    internal sealed partial class PortfolioAnalysisControl
    {
        private void ApplyChartFont()
        {
            ConfigureAxes();
            ApplyAxisConfiguration();
            ApplyAxisColors();
        }
    }
}
