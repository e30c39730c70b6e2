/*
 * Read-write footprint settings: which totals appear above and below a candle, which figures
 * appear on each side with that side's drawing style and colour, and a tick grouping.
 */
using unvell.D2DLib;

namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public interface IFootprintParameters
    {
        TradesAndVolumesTotalCandleDisplayItem TopDisplayItem { get; set; }

        TradesAndVolumesTotalCandleDisplayItem BottomDisplayItem { get; set; }

        TradesAndVolumesDisplayItem LeftDisplayItem { get; set; }

        TradesAndVolumesDisplayItem RightDisplayItem { get; set; }

        FootprintDrawingStyle LeftDrawingStyle { get; set; }

        FootprintDrawingStyle RightDrawingStyle { get; set; }

        D2DColor LeftColor { get; set; }

        D2DColor RightColor { get; set; }

        int TickGrouping { get; set; }
    }
}
