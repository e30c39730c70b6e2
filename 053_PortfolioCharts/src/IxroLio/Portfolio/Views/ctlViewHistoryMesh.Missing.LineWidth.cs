namespace IxroLio.Portfolio.Views
{
    // The series' line width PortfolioChartControl5 sets and decoder-key types PortfolioChartControl's and PortfolioChartControl3.2's designers hand a decoder (no text:
    // its table is not in the source), which no file holds; they carry nothing.
    public partial class ctlViewHistoryMesh
    {
        internal static void ApplyWidth<T0>(T0 series, int width, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series => series.BorderWidth = width;

        internal sealed class ChartWindowState
        {
        }

        internal sealed class MeshPoint
        {
        }
    }
}
