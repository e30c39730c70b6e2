/*
 * Direction options for an alert line; None is zero, the default.
 */
namespace StockChartDX
{
    public enum AlertLineDirection
    {
        None,
        Up,
        Down,
        Both
    }
}
