/*
 * Long or short side; Buy and Sell alias those two values.
 */
namespace StockChartDX
{
    public enum OrderSide
    {
        osLong,
        osShort,
        Buy = osLong,
        Sell = osShort
    }
}
