using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio;

namespace PortfolioCharts
{
    // The holder SimulationAnalysisView's designer calls as HedgeChartControl (a
    // panel style's border colour; the chart's back colour ChartPartControl3.ViewSettings sets, the disposal test ChartPartControl3.UnderlyingValues makes on a security), which no file holds.
    internal static partial class HedgeChartControl
    {
        internal static ColorEx GetBorderColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => style.BorderColor;

        internal static void SetChartBackColor<T0>(T0 chart, Color color, int key1, int key2) where T0 : Chart => chart.BackColor = color;

        internal static bool IsSecurityDisposed<T0>(T0 security, int key1, int key2) where T0 : Security => security.IsDisposed;
    }
}
