using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Import
{
    // The grid line and axis label colour setters ChartPanel.Settings and
    // ChartPartControl3.ViewSettings call, which no file holds.
    public partial class GallalorImportPhysical
    {
        internal static void SetGridLineColor<T0>(T0 grid, Color color, int key1, int key2) where T0 : Grid => grid.LineColor = color;

        internal static void SetLabelForeColor<T0>(T0 style, Color color, int key1, int key2) where T0 : LabelStyle => style.ForeColor = color;
    }
}
