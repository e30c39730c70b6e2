// The price style names (a resource table whose .resx is not in the tree), in their plainest form.
namespace StockChartDX.Resources
{
    internal static class PriceStyle
    {
        internal static string CaCandle => "Candles";
        internal static string CaOHLC => "OHLC bars";
        internal static string CaPointAndFigure => "Point & Figure";
        internal static string CaRenko => "Renko";
        internal static string CaKagi => "Kagi";
        internal static string CaThreeLineBreak => "Three line break";
        internal static string CaEquiVolume => "EquiVolume";
        internal static string CaEquiVolumeShadow => "EquiVolume shadow";
        internal static string CaCandleVolume => "Candle volume";
        internal static string CaHeikinAshi => "Heikin Ashi";
        internal static string CaLineClose => "Line on close";
        internal static string CaCandlesFootprint => "Candles footprint";
        internal static string CaCandlesImbalance => "Candles imbalance";
        internal static string CaTPO => "TPO";
        internal static string CaHeatmap => "Heatmap";
        internal static string CaArea => "Area";
    }
}
