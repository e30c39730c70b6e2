/*
 * A three-way direction whose first member, UNDEFINED, is the zero default.
 */
namespace calneVo
{
    public enum TimeAndSalesDirection
    {
        UNDEFINED,
        BUY,
        SELL
    }
}
