using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The holder SimulationAnalysisView's designer and SimulationChartPanel.ChartState
    // call as ColorHelper (a panel style colour's scheme part, its fore colour, the zero test on a price), which no file holds.
    internal static partial class ColorHelper
    {
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx => color.ColorSchemePart = part;

        internal static ColorEx GetForeColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => style.ForeColor;

        internal static bool IsZero(double value, int key1, int key2) => value == 0d;
    }
}
