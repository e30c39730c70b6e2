namespace PortfolioCharts
{
    // The grid element's tag AnalysisChartControl.AnalysisPoints keeps each column's value
    // in, which no file holds.
    internal sealed partial class HistogramSettingsControl
    {
        internal static void SetGridElementTag<T0, T1>(T0 element, T1 tag, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.Tag = tag;
    }
}
