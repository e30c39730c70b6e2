namespace PortfolioCharts
{
    using System.Windows.Forms.DataVisualization.Charting;

    // The chart's titles and legends CashFlowChartPanel.Styling colours, which no
    // file holds.
    internal static partial class ChartTextHelper
    {
        internal static TitleCollection GetTitles<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Titles;

        internal static LegendCollection GetLegends<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Legends;
    }
}
