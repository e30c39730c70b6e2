using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The deviation's square root and the legs view's colours PortfolioChartControl3.2 calls; no file holds them. GetLegColor is one name for two getters, told apart by the keys:
    // the marker border and the label colours, which PortfolioChartControl sets from the negative and disabled colours.
    internal sealed partial class BloombergRatesRow
    {
        internal static double ComputeRootValue(double value, char key1, int key2) => System.Math.Sqrt(value);

        internal static Color GetLegColor<T0>(T0 view, char key1, char key2) where T0 : PortfolioViewLegs
            => key1 == 'Z' ? view.NegativeValueColor : view.DisabledColor;
    }
}
