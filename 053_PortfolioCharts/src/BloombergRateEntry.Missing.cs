using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // GreeksSettingsControl.SaveSettings' setter for the hedge-positive
    // (keys 72: foreground) and positive-values (73) pickers, in LoadSettings' order, which no file holds.
    internal sealed partial class BloombergRateEntry
    {
        internal static void SetColorSetting(PortfolioViewGreeksSettings settings, Color color, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 72: settings.ForegroundColor = color; break;
                case 73: settings.PositiveValuesColor = color; break;
            }
        }
    }
}
