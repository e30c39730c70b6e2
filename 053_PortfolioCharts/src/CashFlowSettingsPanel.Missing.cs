namespace PortfolioCharts
{
    // The chart title's text colour PortfolioHistoryControl.Settings sets;
    // no file holds it.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static void SetTitleForeColor(System.Windows.Forms.DataVisualization.Charting.Title title, System.Drawing.Color color, int key1, int key2) => title.ForeColor = color;
    }
}
