/*
 * Categories of price styles; MostCommon is zero, the default group.
 */
using System.ComponentModel.DataAnnotations;

namespace StockChartDX
{
    public enum PriceStyleGroups
    {
        MostCommon,
        Advanced,
        HistoricalVolume,
        Cluster,
        PriceDistribution
    }
}
