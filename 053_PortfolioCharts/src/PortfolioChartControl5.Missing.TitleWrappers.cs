using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The title's alignment and text PortfolioChartControl3.2's designer sets; no file holds them.
    internal sealed partial class PortfolioChartControl5
    {
        internal static void SetTitleAlignment<T0>(T0 title, System.Drawing.ContentAlignment alignment, int key1, int key2) where T0 : Title => title.Alignment = alignment;

        internal static void SetTitleText<T0, T1>(T0 title, T1 text, int key1, char key2) where T0 : Title where T1 : class => title.Text = (string)(object)text;
    }
}
