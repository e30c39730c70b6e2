namespace PortfolioCharts
{
    // The chart set-up its constructor runs after InitializeComponent (also
    // PortfolioChartControl2 and ExposureChartControl), which no file holds; as the twins in 022 and 024, through
    // beeUI.ChartHelpers.InitializeChartControl. The trailing keys are obfuscation.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static void InitializeChart<T0>(T0 chart, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            beeUI.ChartHelpers.InitializeChartControl(chart);
        }
    }
}
