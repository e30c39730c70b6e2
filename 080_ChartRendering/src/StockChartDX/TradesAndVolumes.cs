/*
 * Trade and volume figures to show, one set per item and one for candle totals; None comes last in
 * each.
 */
namespace StockChartDX
{
    public enum TradesAndVolumesDisplayItem
    {
        TotalTrades,
        BuyTrades,
        SellTrades,
        TotalVolume,
        BuyVolume,
        SellVolume,
        BuyVolumePercent,
        SellVolumePercent,
        Delta,
        DeltaPercent,
        None
    }

    /// <summary>
    /// Names match the enum above but numbers do not: Delta is 8 there and 2 here.
    /// </summary>
    public enum TradesAndVolumesTotalCandleDisplayItem
    {
        TotalTrades,
        TotalVolume,
        Delta,
        TotalBuyVolume,
        TotalSellVolume,
        DeltaPercent,
        None
    }
}
