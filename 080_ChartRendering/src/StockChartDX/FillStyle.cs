/*
 * Transparent or opaque fill choice; fsTransparent is zero, the default.
 */
namespace StockChartDX
{
    public enum FillStyle
    {
        fsTransparent,
        fsOpaque
    }
}
