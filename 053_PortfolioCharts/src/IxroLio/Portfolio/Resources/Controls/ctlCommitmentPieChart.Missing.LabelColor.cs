using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The legs view's colours ChartPartControl3.ViewSettings reads under one name, told
    // apart by the keys' xor (as SecurityFactory.GetNegativeValueColor's switch): 74 the foreground (the axes, as the twin
    // PortfolioChartControl colours them), 75 the positive, 76 the disabled and 77 the bottom back colour (as the twin's first,
    // third and secondary back colours), which no file holds.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static Color GetLabelColor<T0>(T0 view, char key1, char key2) where T0 : PortfolioViewLegs
            => (key1 ^ key2) switch { 75 => view.PositiveValueColor, 76 => view.DisabledColor, 77 => view.BackgroundBottomColor, _ => view.ForegroundColor };
    }
}
