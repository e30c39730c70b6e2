/*
 * Holds a data feed's settings in a struct whose equality covers only some of its fields. Equals,
 * GetHashCode and both operators go through the private ToString. It joins Features,
 * HistoryDefaultBarsCount, HistoryParallelHistoryCount and HistoryTimeout into one key, so
 * KeepUpToDate and every capability field below are ignored when comparing.
 */
using Newtonsoft.Json;

namespace DataFeed
{
    public struct DataFeedConfig
    {
        public DatafeedFeatures Features;
        public int HistoryDefaultBarsCount;
        public int HistoryParallelHistoryCount;
        public int HistoryTimeout;
        public bool KeepUpToDate;

        // Settings of the BarChart feed (001), written from its initialiser: what the feed allows (symbols, portfolios,
        // orders), its history limits and periods, market depth rows and news window. Equality still keys on the fields above.
        public const int Unlimited = int.MaxValue;
        public bool AddSymbols, RemoveSymbols, AddPortfolios, RemoveOrders, UseOrderParameters, ModifyOrders, Spreads, TradeHistory;
        public int HistoricalData_Maximum, HistoricalData_MaxPeriodCountLimit, MarketDepth_Maximum;
        public HistoricalDataConfig.PeriodType HistoricalData_PeriodType;
        public HistoricalDataConfig.Periodicity[] HistoricalData_PeriodicityList;
        public System.TimeSpan NewsHistoryWindow;
        public bool AllowPlacingTrailingStop, AllowChangingStopPriceForPendingOrders, AllowChangingStopPriceForFilledOrders,
            AllowChangingLimitPriceForPendingOrders, AllowChangingLimitPriceForFilledOrders, AllowsPlacingStopAndLimitOrders,
            AllowsUpdateHistoricalDataMaximum;

        /// <summary>
        /// Nested holder for the enum types used by the HistoricalData_PeriodType and
        /// HistoricalData_PeriodicityList fields.
        /// </summary>
        public static class HistoricalDataConfig
        {
            public enum PeriodType { Ticks }
            public enum Periodicity { Minute, Day, Week, Month }
        }

        public override bool Equals(object obj)
        {
            // A null or non-DataFeedConfig argument fails this test and yields false before the
            // unboxing cast below.
            if (!(obj is DataFeedConfig))
                return false;
            var other = (DataFeedConfig)obj;
            return this.ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            // Hashing the same key that Equals compares keeps equal values on equal hash codes.
            return ToString().GetHashCode();
        }

        public static bool operator ==(DataFeedConfig left, DataFeedConfig right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DataFeedConfig left, DataFeedConfig right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Being private, this hides ValueType.ToString only inside the struct; outside code
        /// calling ToString still gets the inherited result, not this key.
        /// </summary>
        private new string ToString()
        {
            var sb = new System.Text.StringBuilder();
            // Features 3, bars 500, parallel 2 and timeout 30 give 3|500|2|30|; the separators
            // stop bars 1 with parallel 23 from matching bars 12 with parallel 3.
            sb.Append(((int)this.Features).ToString()).Append('|');
            sb.Append(this.HistoryDefaultBarsCount.ToString()).Append('|');
            sb.Append(this.HistoryParallelHistoryCount.ToString()).Append('|');
            sb.Append(this.HistoryTimeout.ToString()).Append('|');
            return sb.ToString();
        }
    }
}
