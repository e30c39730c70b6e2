/*
 * Read-write candle colouring, split between rising and falling candles plus one shared shadow
 * colour, all as D2DColor values.
 */
using unvell.D2DLib;

namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public interface ICandleColorsParameters
    {
        D2DColor CandleUpOutlineColor { get; set; }
        D2DColor CandleDownOutlineColor { get; set; }
        D2DColor UpColor { get; set; }
        D2DColor DownColor { get; set; }
        D2DColor ShadowColor { get; set; }
    }
}
