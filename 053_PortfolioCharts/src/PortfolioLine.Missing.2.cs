namespace PortfolioCharts
{
    // The title's font PortfolioChartControl3.2's designer sets; no file
    // holds it.
    internal sealed partial class PortfolioLine
    {
        internal static void SetTitleFont<T0, T1>(T1 title, T0 font, char key1, int key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Title => title.Font = (System.Drawing.Font)(object)font;
    }
}
