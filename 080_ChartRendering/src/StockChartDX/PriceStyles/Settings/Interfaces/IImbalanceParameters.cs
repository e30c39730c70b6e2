/*
 * Read-write imbalance settings: a ratio, tick grouping, optional support and resistance zones
 * with their consecutive count and length rule, and buy, sell and imbalance colours.
 */
using unvell.D2DLib;

namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public interface IImbalanceParameters
    {
        double ImbalanceRatio { get; set; }
        int TickGrouping { get; set; }
        bool ShowSupportResistanceZones { get; set; }
        int SupportResistanteConsecutiveImbalance { get; set; }

        SupportResistanceZonesLength SRZonesLength { get; set; }
        int SRLengthBars { get; set; }

        D2DColor BuyColor { get; set; }
        D2DColor SellColor { get; set; }
        D2DColor ImbalanceColor { get; set; }
    }
}
