namespace PortfolioCharts
{
    // The title text setter PortfolioChartControl's designer calls; no file holds it.
    internal sealed partial class ControlDockHelper
    {
        internal static void SetTitleString(System.Windows.Forms.DataVisualization.Charting.Title title, string text, char key1, int key2) => title.Text = text;
    }
}
