using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // H053w: the point colour setter PortfolioChartControl calls on its points and its series and the option's moneyness ChartZoomPanel.3 filters on (left out with
    // ctlIxroLioPortfolio's knot); no file holds them.
    internal sealed partial class ItemPickerForm
    {
        internal static void SetColors(DataPointCustomProperties point, Color color, int key1, int key2) => point.Color = color;

        internal static galdaLio.Options.OptionMoneyness GetMoneyness<T0>(T0 option, char key1, int key2) where T0 : galdaLio.Options.Option => option.Moneyness;
    }
}
