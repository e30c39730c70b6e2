using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The underlying's dividend list its cash-flow fill walks, which no
    // file holds.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static renlaVel.Dividends GetDividends<T0>(T0 underlying, int key1, int key2) where T0 : Underlying
        {
            return underlying.Dividends;
        }
    }
}
