/*
 * Front is 1 and back is -1, so a default zero matches neither.
 */
namespace StockChartDX
{
    public enum ZOrder
    {
        zOrderFront = 1,
        zOrderBack = -1
    }
}
