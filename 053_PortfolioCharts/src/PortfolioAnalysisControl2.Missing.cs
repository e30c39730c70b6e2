using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The wrappers BreakDownSettingsPanel (the third picker's colour, as
    // LoadSettings reads it) and PortfolioGridControl2.AlertGridPanel/.AlertHolders (the panel's tree buttons, as the twin list GridPartControl.ColumnPanelSetup
    // sets them, and the data source its ResetPanelState clears) call as PortfolioAnalysisControl2, which no file holds.
    internal partial class PortfolioAnalysisControl2
    {
        internal static void SetForegroundColor<T0>(T0 settings, Color color, char key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewBreakDownSettings => settings.ForegroundColor = color;
        internal static void SetGridRowOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.ShowTreeButtons = value;
        internal static void CreateColumns<T0>(T0 panel, object source, int key1, char key2) where T0 : GridPanel => panel.DataSource = source;
    }
}
