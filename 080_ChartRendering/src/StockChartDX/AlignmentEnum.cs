/*
 * Left is 1 and right is 2, so a default zero matches neither.
 */
namespace StockChartDX
{
    public enum AlignmentEnum
    {
        LEFT = 1,
        RIGHT = 2
    }
}
