/*
 * Declares an enumeration of five named footprint drawing styles, numbered from zero.
 */
namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public enum FootprintDrawingStyle
    {
        Transparency,
        BarWidth,
        DeltaColoredTransparency,
        DeltaColoredBarWidth,
        TextOnly
    }
}
