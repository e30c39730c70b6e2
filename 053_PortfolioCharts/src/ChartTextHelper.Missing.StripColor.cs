using System.Drawing;

namespace PortfolioCharts
{
    // The strip line colour ChartDashboardPart.ChartSetup's chart takes (one key for
    // its back, border and text colour), which no file holds; white, as its twin PortfolioChartControl2.ChartPopulation's designer gets
    // through ChartPartControl3.ResolveColor.
    internal static partial class ChartTextHelper
    {
        internal static Color GetStripColor(char key1, int key2) => Color.White;
    }
}
