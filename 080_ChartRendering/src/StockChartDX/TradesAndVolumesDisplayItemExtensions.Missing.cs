using System;
using System.Collections.Generic;
using System.Linq;

namespace StockChartDX
{
    // The footprint items' names and list, as TradesAndVolumesTotalCandleDisplayItemExtensions gives the candle totals'
    // (009's footprint editors fill their combo boxes from them).
    public static partial class TradesAndVolumesDisplayItemExtensions
    {
        public static string AsText(this TradesAndVolumesDisplayItem item)
        {
            switch (item)
            {
                case TradesAndVolumesDisplayItem.TotalTrades: return "Total trades";
                case TradesAndVolumesDisplayItem.BuyTrades: return "Buy trades";
                case TradesAndVolumesDisplayItem.SellTrades: return "Sell trades";
                case TradesAndVolumesDisplayItem.TotalVolume: return "Total volume";
                case TradesAndVolumesDisplayItem.BuyVolume: return "Buy volume";
                case TradesAndVolumesDisplayItem.SellVolume: return "Sell volume";
                case TradesAndVolumesDisplayItem.BuyVolumePercent: return "Buy volume %";
                case TradesAndVolumesDisplayItem.SellVolumePercent: return "Sell volume %";
                case TradesAndVolumesDisplayItem.Delta: return "Delta";
                case TradesAndVolumesDisplayItem.DeltaPercent: return "Delta %";
                case TradesAndVolumesDisplayItem.None: return "None";
                default: return string.Empty;
            }
        }

        public static IEnumerable<TradesAndVolumesDisplayItem> GetAvailableItems()
        {
            return Enum.GetValues(typeof(TradesAndVolumesDisplayItem)).Cast<TradesAndVolumesDisplayItem>();
        }
    }
}
