using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The point adder its bar fill calls, which no file holds; the twin
    // line in ChartPanel.SliderEvents adds the value the same way (series.Points.AddY) and reads the point back by the index.
    internal sealed partial class PortfolioChartControl
    {
        internal static int AddDataPointY<T0>(T0 points, double value, char key1, int key2) where T0 : DataPointCollection
        {
            return points.AddY(value);
        }
    }
}
