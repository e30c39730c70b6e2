using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Simulation.Views
{
    // The history view's colours PortfolioSettingsControl3's load reads under one name,
    // told apart by the keys' xor in the settings' order (its pickers go top, bottom, foreground, as PortfolioSettingsPanel2's legs
    // pickers): 29 the background top, 28 the foreground; the margins view's background top colour ChartPartControl.Styling gives the chart's
    // control (its bottom colour goes to the chart's secondary colour, as the twin PortfolioCharts.bd); the group column a hidden column
    // is still refreshed for (PortfolioPartControl, as the twin PortfolioViewForm tests IsGroupColumn) and the 3D chart's auto refresh
    // ctlAnalysis.ui sets before it selects the chart (as the twin SimulationAnalysisView), which no file holds.
    public partial class ctlSimulationSummary
    {
        internal static Color GetSettingsColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings
            => (key1 ^ key2) == 28 ? settings.ForegroundColor : settings.BackgroundTopColor;

        internal static Color GetMarginsColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings => settings.BackgroundTopColor;

        internal static bool GetIsGroupColumn<T0>(T0 column, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn => column.IsGroupColumn;

        internal static void SetChartFlag<T0>(T0 chart, bool value, int key1, char key2) where T0 : Nevron.Chart.WinForm.NChartControl => chart.AutoRefresh = value;
    }
}
