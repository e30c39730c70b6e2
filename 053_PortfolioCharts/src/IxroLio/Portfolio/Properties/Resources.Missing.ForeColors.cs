using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Properties
{
    // The greeks chart's foreground colour and the axis label colour setter
    // ChartPanel.Settings calls (axes, legend and titles take ForegroundColor, as its own direct lines), which no file holds.
    internal sealed partial class Resources
    {
        internal static Color GetForeColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewGreeksSettings => settings.ForegroundColor;

        internal static void SetLabelForeColor<T0>(T0 style, Color color, int key1, int key2) where T0 : LabelStyle => style.ForeColor = color;
    }
}
