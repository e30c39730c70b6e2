namespace PortfolioCharts
{
    // The wrappers ExposureChartControl (PortfolioCharts.bd: its settings
    // are the by-underlying exposure, the chart ExposureChartControl.8 says it shows), PortfolioHistoryControl.Settings
    // (a grid's line colour) and StrategyPartControl.ActiveStrategyBinder call, which no file holds. StrategyPartControl.ActiveStrategyBinder's two grid
    // switches stand where its twin GridPartControl.ColumnPanelSetup sets AllowEdit and ShowTreeButtons; the keys XORed pick which.
    internal sealed partial class PortfolioSettingsForm
    {
        internal static galdaLio.Portfolio.PortfolioViewExposureSettings GetExposureSettings<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings => settings.ExposureByUnderlying;

        internal static void SetGridLineColor<T0>(T0 grid, System.Drawing.Color color, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Grid => grid.LineColor = color;

        internal static void ApplyGridOptions<T0>(T0 panel, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((key1 ^ key2) == 41)
                panel.AllowEdit = value;
            else
                panel.ShowTreeButtons = value;
        }
    }
}
