namespace IxroLio.Portfolio.Import
{
    // The series' marker style PortfolioChartControl3.2's designer sets;
    // no file holds it.
    public partial class GallalorImportPhysical
    {
        internal static void SetMarkerStyle<T0>(T0 properties, System.Windows.Forms.DataVisualization.Charting.MarkerStyle style, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => properties.MarkerStyle = style;
    }
}
