using galdaLio;

namespace PortfolioCharts
{
    // The quantity wrapper, the strategy's name and the axis zero switch PortfolioChartControl3.2 and PortfolioChartControl5 call; no file holds the class.
    internal sealed partial class StrategyHedgeForm
    {
        internal static double GetQuantity<T0>(T0 security, int key1, int key2) where T0 : Security => security.Quantity;

        internal static object GetDisplayName<T0>(T0 strategy, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.Name;

        internal static void SetStartFromZero<T0>(T0 axis, bool value, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis => axis.IsStartedFromZero = value;
    }
}
