using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The history chart's settings and colour getters PortfolioChartControl5.ViewSettings themes with, read as its twin PortfolioHistoryControl.Settings does (strip lines in the foreground colour,
    // back top/bottom, positive, negative, the titles' see-through foreground; the keys pick foreground or back top for one name), and the legend value cell's
    // text setter PortfolioChartControl5.LegendCells clears with (as .ChartPaint does); no file holds them.
    internal sealed partial class PayoffChartStyleEditor
    {
        internal static PortfolioViewHistoryDataSettings GetHistoryDataSettings<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewSettings => settings.HistoryChart;
    }

    internal sealed partial class BloombergRatesRow
    {
        internal static Color GetHistoryColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings => settings.PositiveColor;
    }

    internal sealed partial class CashFlowSettingsPanel
    {
        internal static Color MakeColor(int alpha, Color color, int key1, int key2) => Color.FromArgb(alpha, color);
    }

    internal sealed partial class HedgeSettingsForm2
    {
        internal static Color GetMarkerColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings => settings.NegativeColor;
    }
}

namespace IxroLio.Portfolio.Simulation.Views
{
    public partial class ctlSimulationSummary
    {
        internal static Color GetFontColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings => (key1 ^ key2) == 28 ? settings.ForegroundColor : settings.BackgroundTopColor;
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal partial class Simulation
    {
        internal static Color GetSecondaryBackColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings => settings.BackgroundBottomColor;

        internal static void ApplyLegend<T0, T1>(T1 cell, T0 text, int key1, int key2) where T0 : class where T1 : LegendCell => cell.Text = text as string;
    }
}
