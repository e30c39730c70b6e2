using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The colours GreeksSettingsPanel's sixth and seventh pickers load as
    // BackgroundHelpers, which no file holds. Rows two to five take the top, bottom, fore and grid colours and the eighth the
    // negative values colour, so these two are the rest in the settings' order: an XOR of 91 reads the positive values colour,
    // 92 the disabled colour, any other pair gives no colour.
    internal static partial class BackgroundHelpers
    {
        internal static Color ႰႷ<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewGreeksSettings
        {
            switch ((key1 ^ key2) - 91)
            {
                case 0:
                    return settings.PositiveValuesColor;
                case 1:
                    return settings.DisabledColor;
                default:
                    return default(Color);
            }
        }
    }
}
