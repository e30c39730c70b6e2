/*
 * Picks one of a bar's four price fields; Open is zero.
 */
namespace StockChartDX
{
    public enum OHLCElements
    {
        Open,
        High,
        Low,
        Close
    }
}
