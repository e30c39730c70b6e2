using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The exposure settings' colours PortfolioCharts.bd and
    // PortfolioExposureSettingsControl read (GetForegroundColor is one name for the foreground and the top background,
    // told apart by the keys: the axes and labels take the foreground, the chart's back colour the top background) and
    // the forward's foreign rate the importers set, as the twin BloombergStrategyImporter2.SetForeignRiskFreeRate, and the
    // editing image GridAccessor's designer hides (between ShowCheckBox and ShowRowGridIndex, as StrategyPartControl.16's).
    internal sealed partial class PortfolioSettingsPanel
    {
        internal static Color GetForegroundColor<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewExposureSettings
            => (key1 ^ key2) == 35 ? settings.BackgroundTopColor : settings.ForegroundColor;

        internal static Color GetBackgroundBottomColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewExposureSettings => settings.BackgroundBottomColor;

        internal static void SetGridPanelOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.ShowEditingImage = value;

        internal static void SetForeignRiskFreeRate<T0>(T0 security, double rate, char key1, char key2) where T0 : galdaLio.Security => security.ForeignRiskFreeRate = rate;
    }
}
