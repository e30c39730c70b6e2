using System.Drawing;

namespace PortfolioCharts
{
    // The hedge history view's colours PortfolioColorSettingsPanel saves under
    // one name, told apart by the keys' xor in its picker order (background, secondary 33 the background bottom colour, foreground,
    // grid 34), and the foreground colour it saves through ResourceLookup; no file holds them.
    internal sealed partial class PortfolioCorrelationPanel
    {
        internal static void SetGridColors<T0>(T0 settings, Color color, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings
        {
            switch (key1 ^ key2)
            {
                case 33: settings.BackgroundBottomColor = color; break;
                case 34: settings.GridColor = color; break;
            }
        }
    }

    internal static partial class ResourceLookup
    {
        internal static void SetForegroundColor<T0>(T0 settings, Color color, char key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.ForegroundColor = color;
    }
}
