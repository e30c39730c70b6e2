/*
 * Display state of a chart panel; Normal is zero, the default.
 */
namespace StockChartDX
{
    public enum ChartPanelStatus
    {
        Normal,
        Maximized,
        Minimized
    }
}
