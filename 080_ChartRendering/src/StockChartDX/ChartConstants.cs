// Constants the colored areas and the support and resistance zone labels name.
namespace StockChartDX
{
    internal static class Constants
    {
        // the prefix of the name a new colored area gets
        internal const string AREA_NAME_PREFIX = "Area";
    }

    internal static class SupportResistanceZones
    {
        // the zone length in bars the imbalance defaults use (SRLengthBars)
        internal const int DefaultLengthBars = 30;
    }
}
