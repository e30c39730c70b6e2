namespace PortfolioCharts
{
    // AnalysisChartControl.AnalysisPoints's column resize mode and ChartPanel.ImageExport's
    // alpha-applied colour, which no file holds.
    internal sealed partial class ExposureSettingsControl
    {
        internal static void SetColumnResizeMode(DevComponents.DotNetBar.SuperGrid.GridColumn column, DevComponents.DotNetBar.SuperGrid.ColumnResizeMode mode, char key1, char key2) => column.ResizeMode = mode;
        internal static System.Drawing.Color ColorFromArgb(int alpha, System.Drawing.Color color, int key1, int key2) => System.Drawing.Color.FromArgb(alpha, color);
    }
}
