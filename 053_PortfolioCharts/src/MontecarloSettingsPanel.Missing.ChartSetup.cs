namespace PortfolioCharts
{
    // The chart set-up ChartPanel's constructor runs after InitializeComponent,
    // which no file holds; as CashFlowSettingsPanel.InitializeChart (its keys differ), through beeUI.ChartHelpers.InitializeChartControl.
    internal sealed partial class MontecarloSettingsPanel
    {
        internal static void InitializeChart(System.Windows.Forms.DataVisualization.Charting.Chart chart, int key1, int key2)
        {
            beeUI.ChartHelpers.InitializeChartControl(chart);
        }
    }
}
