using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.Histogram and PortfolioChartControl2.ChartPopulation call for an
    // axis's custom labels and a label text's length, which no file holds; the keys are obfuscation and are not read.
    internal static partial class SimulationOptions
    {
        internal static object GetCustomLabels<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.CustomLabels;
        internal static int GetTextLength<T0>(T0 text, int key1, int key2) where T0 : class => ((string)(object)text).Length;
    }
}
