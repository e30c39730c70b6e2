using DevComponents.DotNetBar;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.GreeksLoading (zero amount), GridPartControl.ControlBuilding (the
    // detail panel's colour scheme parts and fore colour, as ColorHelper's), SimulationAnalysisView's designer (an infinite bound) and
    // ixrolio.portfolio_decompiled (the strategy's label in its bar summary) call on ComparisonHelper; no file holds them.
    internal sealed partial class ComparisonHelper
    {
        internal static bool IsZero(double value, char key1, char key2) => value == 0d;

        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, char key2) where T0 : ColorEx => color.ColorSchemePart = part;

        internal static ColorEx GetForeColor<T0>(T0 style, char key1, int key2) where T0 : ItemStyle => style.ForeColor;

        internal static bool IsInfinite(double value, char key1, char key2) => double.IsInfinity(value);

        internal static string GetStrategyLabel<T0>(T0 strategy, char key1, char key2) where T0 : StrategyContext => strategy.Name;
    }
}
