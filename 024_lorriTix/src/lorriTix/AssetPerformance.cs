/*
 * Enumerations for an asset's market side and position-change reason.
 */
using drateNia.QQPlot;


namespace lorriTix
{
    public enum AssetActionPosition
    {
        Long, Short, Flat
    }

    public enum AssetActionReason
    {
        Buy, Sell, Flat, ReBalance, StopLoss
    }

}
