using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The chart's legends ChartPanel.Settings recolours, which no file holds.
    internal partial class frmHedgeSettings
    {
        internal static LegendCollection GetLegends<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Legends;
    }
}
