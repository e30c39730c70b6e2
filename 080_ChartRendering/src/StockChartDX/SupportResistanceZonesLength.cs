/*
 * Rules for how far a support or resistance zone extends; ToChartEnd is zero.
 */
namespace StockChartDX
{
    public enum SupportResistanceZonesLength
    {
        ToChartEnd,
        ToNextSupportResistance,
        FixedBars
    }
}
