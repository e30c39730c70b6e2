using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The legs view's colour PortfolioChartControl3.2 reads under one name for two getters, told apart by the keys:
    // the chart's back colour (the view's top colour, as the twin PortfolioChartControl sets it) and, for the highlight,
    // the axes' lines, ticks, labels and titles, the foreground colour.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static Color GetViewColor<T0>(T0 view, int key1, int key2) where T0 : PortfolioViewLegs
            => key1 == 669 ? view.BackgroundTopColor : view.ForegroundColor;
    }
}
