using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The point colour setter PortfolioChartControl calls on its points and its series and the option's moneyness ChartZoomPanel.Labels filters on; no file holds them.
    internal sealed partial class ItemPickerForm
    {
        internal static void SetColors<T0>(T0 point, Color color, int key1, int key2) where T0 : DataPointCustomProperties
        {
            // The keys' xor 25 sets the gradient's second colour (PortfolioChartControl2.ChartPopulation gives the expiry points a TopBottom
            // gradient from 223 to 32 alpha); the other keys the fill.
            if ((key1 ^ key2) == 25)
                point.BackSecondaryColor = color;
            else
                point.Color = color;
        }

        internal static galdaLio.Options.OptionMoneyness GetMoneyness<T0>(T0 option, char key1, int key2) where T0 : galdaLio.Options.Option => option.Moneyness;
    }
}
