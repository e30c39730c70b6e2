namespace PortfolioCharts
{
    // The chart set-up PortfolioChartControl3.2 and PortfolioChartControl5 call after InitializeComponent (as
    // CashFlowSettingsPanel.InitializeChart); no file holds it.
    internal partial class PortfolioAnalysisControl2
    {
        internal static void InitializeChart<T0>(T0 chart, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart => beeUI.ChartHelpers.InitializeChartControl(chart);
    }
}
