// Members ChartPartControl's pieces (.3, .10, .8.3) and GreeksSettingsControl use and no built piece holds.
using System.Drawing;
using calneVo;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl
    {
        // the caches CacheClosure and ChartCacheContext hand their results to (as .11 and .12 declare them)
        private readonly ThreadSafeObject<ChartState> threadSafeState = new ThreadSafeObject<ChartState>(null);
        private readonly ThreadSafeObject<ChartSnapshot> syncState = new ThreadSafeObject<ChartSnapshot>(null);

        // reading: repaints the chart after its axis range changed (.3's range slider)
        private void RedrawChart()
        {
            chartHost.Chart.Invalidate();
        }

        // the keys XORed pick the colour, as the getters LoadSettings pairs with the same pickers (77: primary marker, 78: greeks)
        internal static void SetGreeksColors(PortfolioViewGreeksSettings settings, Color color, int key1, int key2)
        {
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    settings.BackgroundTopColor = color;
                    break;
                case 1:
                    settings.DisabledColor = color;
                    break;
            }
        }
    }
}
