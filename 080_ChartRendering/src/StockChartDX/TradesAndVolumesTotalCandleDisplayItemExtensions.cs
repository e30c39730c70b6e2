using System;
using System.Collections.Generic;
using System.Linq;

namespace StockChartDX
{
    // Obfuscated-string decoder: its table is not in the source, so it returns no text.
    public static class TradesAndVolumesTotalCandleDisplayItemExtensions
    {
        internal static string ResolveText(Type owner, int index, int seed) => string.Empty;

        public static string AsText(this TradesAndVolumesTotalCandleDisplayItem item)
        {
            switch (item)
            {
                case TradesAndVolumesTotalCandleDisplayItem.TotalTrades: return "Total trades";
                case TradesAndVolumesTotalCandleDisplayItem.TotalVolume: return "Total volume";
                case TradesAndVolumesTotalCandleDisplayItem.Delta: return "Delta";
                case TradesAndVolumesTotalCandleDisplayItem.TotalBuyVolume: return "Total buy volume";
                case TradesAndVolumesTotalCandleDisplayItem.TotalSellVolume: return "Total sell volume";
                case TradesAndVolumesTotalCandleDisplayItem.DeltaPercent: return "Delta %";
                case TradesAndVolumesTotalCandleDisplayItem.None: return "None";
                default: return string.Empty;
            }
        }

        public static IEnumerable<TradesAndVolumesTotalCandleDisplayItem> GetAvailableItems()
        {
            return Enum.GetValues(typeof(TradesAndVolumesTotalCandleDisplayItem)).Cast<TradesAndVolumesTotalCandleDisplayItem>();
        }
    }
}
