namespace DataFeed
{
    public partial class ChartTrailingStop
    {
        /// <summary>How many ticks the stop's limit lies past the last order price (009's chart sets and reads it).</summary>
        public long RiskTicks;
    }
}
