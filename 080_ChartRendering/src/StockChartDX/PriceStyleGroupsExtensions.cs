// Which price styles each group of the style menu holds, and the group names; no file held them.
using System.Collections.Generic;

namespace StockChartDX
{
    public static class PriceStyleGroupsExtensions
    {
        public static readonly Dictionary<PriceStyleGroups, PriceStyleEnum[]> StylesByGroup = new Dictionary<PriceStyleGroups, PriceStyleEnum[]>
        {
            { PriceStyleGroups.MostCommon, new[] { PriceStyleEnum.psCandleChart, PriceStyleEnum.psOHLCBars, PriceStyleEnum.psLineOnClose, PriceStyleEnum.psArea, PriceStyleEnum.psHeikinAshi } },
            { PriceStyleGroups.Advanced, new[] { PriceStyleEnum.psPointAndFigure, PriceStyleEnum.psRenko, PriceStyleEnum.psKagi, PriceStyleEnum.psThreeLineBreak } },
            { PriceStyleGroups.HistoricalVolume, new[] { PriceStyleEnum.psEquiVolume, PriceStyleEnum.psEquiVolumeShadow, PriceStyleEnum.psCandleVolume } },
            { PriceStyleGroups.Cluster, new[] { PriceStyleEnum.psCandleFootprint, PriceStyleEnum.psCandleImbalance } },
            { PriceStyleGroups.PriceDistribution, new[] { PriceStyleEnum.psTPO, PriceStyleEnum.psHeatmap } },
        };

        public static string AsText(this PriceStyleGroups group)
        {
            switch (group)
            {
                case PriceStyleGroups.MostCommon: return "Most common";
                case PriceStyleGroups.Advanced: return "Advanced";
                case PriceStyleGroups.HistoricalVolume: return "Historical volume";
                case PriceStyleGroups.Cluster: return "Cluster";
                case PriceStyleGroups.PriceDistribution: return "Price distribution";
            }
            return string.Empty;
        }
    }
}
