using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The custom labels' start ChartPartControl.Histogram and
    // PortfolioChartControl2.ChartPopulation set, and GreeksSettingsControl.LoadSettings' picker setter and negative-values colour, which
    // no file holds.
    internal sealed partial class HistogramSettingsView
    {
        internal static void SetLabelFromPosition<T0>(T0 label, double position, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.CustomLabel => label.FromPosition = position;
        internal static void SetSelectedColor(DevComponents.DotNetBar.ColorPickerButton picker, Color color, char key1, int key2) => picker.SelectedColor = color;
        internal static Color GetNegativeValuesColor(PortfolioViewGreeksSettings settings, int key1, int key2) => settings.NegativeValuesColor;
    }
}
