using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The holder SimulationAnalysisView's designer calls as StyleHelper (a panel's
    // colour scheme style, its style's first back colour), which no file holds.
    internal static partial class StyleHelper
    {
        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int key1, int key2) where T0 : PanelEx => panel.ColorSchemeStyle = style;

        internal static ColorEx GetBackColor1<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => style.BackColor1;
    }
}
