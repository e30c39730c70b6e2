namespace PortfolioCharts
{
    // The series' marker border width and the title's chart area PortfolioChartControl3.2's designer sets; no file holds them.
    internal sealed partial class PayoffChartStyleEditor
    {
        internal static void SetMarkerBorderWidth<T0>(T0 properties, int width, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => properties.MarkerBorderWidth = width;

        internal static void SetTitleDockedArea<T0, T1>(T1 title, T0 area, char key1, int key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Title => title.DockedToChartArea = (string)(object)area;
    }
}
