using System.Drawing;

namespace PortfolioCharts
{
    // The colour ChartDashboardControl's designer builds from its red, green
    // and blue (as the twin ChartPartControl4.Layout builds the same 31, 50, 56 back colour), which no file holds.
    internal static partial class ControlExtensions
    {
        internal static Color GetColor(int red, int green, int blue, int key1, int key2) => Color.FromArgb(red, green, blue);
    }
}
