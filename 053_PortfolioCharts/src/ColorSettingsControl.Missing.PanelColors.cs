using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The panel colour and title colour setters and the option's underlying
    // that SimulationAnalysisView's designer, ChartPanel.Settings, ChartPartControl3.UnderlyingValues and SimulationChartPanel.ChartState call, which no file holds.
    internal sealed partial class ColorSettingsControl
    {
        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx => panel.CanvasColor = color;

        internal static void SetPanelDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx => panel.DisabledBackColor = color;

        internal static void SetForeColor<T0>(T0 title, Color color, int key1, int key2) where T0 : Title => title.ForeColor = color;

        internal static galdaLio.Underlyings.Underlying GetOptionUnderlying<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.Underlying;
    }
}
