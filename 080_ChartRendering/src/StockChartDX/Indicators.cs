/*
 * Indicator kinds; the custom indicator is zero, NO_INDICATOR is one.
 */
namespace StockChartDX
{
    public enum Indicators
    {
        indCustomIndicator,
        NO_INDICATOR
    }
}
