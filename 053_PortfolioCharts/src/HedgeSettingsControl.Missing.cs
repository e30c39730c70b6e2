using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The colour getters BreakDownSettingsPanel and GreeksSettingsPanel call
    // (the breakdown pickers in the settings' order: the keys 91 pick the top background, 90 the grid, as its foreground picker
    // between them shows) and the region key RegionCodeMap groups by (as its twins RegionNameMap and CurrencyRegionIndex do);
    // no file holds them.
    internal sealed partial class HedgeSettingsControl
    {
        internal static Color GetBreakDownColor(PortfolioViewBreakDownSettings settings, char key1, int key2)
        {
            switch (key2 ^ key1)
            {
                case 91:
                    return settings.BackgroundTopColor;
                case 90:
                    return settings.GridColor;
                default:
                    return default(Color);
            }
        }

        internal static Color GetNegativeValuesColor(PortfolioViewGreeksSettings settings, char key1, char key2) => settings.NegativeValuesColor;

        internal static string GetRegionKey(System.Globalization.RegionInfo region, int key1, char key2) => region.TwoLetterISORegionName;
    }
}
