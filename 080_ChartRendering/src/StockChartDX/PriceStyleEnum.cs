using System.ComponentModel.DataAnnotations;

namespace StockChartDX
{
    /// <summary>
    /// Implicit sequential values; new styles belong at the end so any stored numbers keep their
    /// meaning.
    /// </summary>
    public enum PriceStyleEnum
    {
        psCandleChart,
        psOHLCBars,
        psPointAndFigure,
        psRenko,
        psKagi,
        psThreeLineBreak,
        psEquiVolume,
        psEquiVolumeShadow,
        psCandleVolume,
        psHeikinAshi,
        psLineOnClose,
        psCandleFootprint,
        psCandleImbalance,
        psTPO,
        psHeatmap,
        psArea
    }

    /// <summary>
    /// Group names for organising price styles; this enum carries no mapping from styles to groups.
    /// </summary>
    public enum PriceStyleGroups
    {
        MostCommon,
        Advanced,
        HistoricalVolume,
        Cluster,
        PriceDistribution
    }
}
