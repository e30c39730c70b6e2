using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The importers' positive-value check (SecurityFactory.Forwards, BloombergSecurityImporter.StockCreation:
    // a strike, point value or barrier that fails it skips the row; the name ႰႰ is the same check, its keys' xor is IsPositive's 36), the
    // legs' background top colour PortfolioSettingsPanel2 saves (read back from the same picker) and the option's underlying price
    // SecurityFactory.EmptySecurities sets, which no file holds.
    internal sealed partial class AxisAccess
    {
        internal static bool IsPositive(double value, int key1, int key2) => value > 0;

        internal static bool ႰႰ(double value, int key1, int key2) => value > 0;

        internal static void SetLegsColor<T0>(T0 legs, Color color, int key1, int key2) where T0 : PortfolioViewLegs => legs.BackgroundTopColor = color;

        internal static void SetUnderlyingPrice<T0>(T0 option, double price, int key1, int key2) where T0 : galdaLio.Options.Option => option.UnderlyingPrice = price;
    }
}
