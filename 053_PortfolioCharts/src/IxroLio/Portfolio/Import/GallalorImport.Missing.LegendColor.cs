namespace IxroLio.Portfolio.Import
{
    // The legend's text colour PortfolioChartControl3.2's designer sets;
    // no file holds it.
    public static partial class GallalorImport
    {
        internal static void SetLegendForeColor<T0>(T0 legend, System.Drawing.Color color, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend => legend.ForeColor = color;
    }
}
