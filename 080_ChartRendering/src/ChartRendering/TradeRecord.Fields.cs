/*
 * Holds one trade's time, direction, price and quantity as plain public fields, all left at
 * defaults by the empty constructor.
 */
namespace ChartRendering;

internal sealed class TradeRecord {
    public global::System.DateTime Timestamp;
    public global::calneVo.TimeAndSalesDirection Direction;
    public double Price;
    public double Quantity;
    public TradeRecord() {

    }
}
