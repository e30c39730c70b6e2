using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The holder ChartPanel.Settings calls as BloombergCurrencyForm (the greeks chart's
    // gradient bottom colour), which no file holds.
    internal static partial class BloombergCurrencyForm
    {
        internal static Color GetBackgroundBottomColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewGreeksSettings => settings.BackgroundBottomColor;
    }
}
