using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Fendetix
{
    /// <summary>
    /// Reply record for one trade. Every member is optional: opt-in serialization maps only the
    /// attributed fields, and null or default values are left out when the object is written back
    /// to JSON, so a missing key in the reply simply leaves the member null.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class FendetixTrade
    {
        #region Public Members

        /// <summary>
        /// Trade amount ($ for perpetuals and futures, BTC or ETH for options).
        /// </summary>
        [JsonProperty("amount", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? Amount;

        /// <summary>
        /// Block trade id - when trade was part of a block trade
        /// </summary>
        [JsonProperty("block_trade_id", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string BlockTradeID;
        
        /// <summary>
        /// direction: buy, or sell
        /// </summary>
        [JsonProperty("direction", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Direction;

        /// <summary>
        /// User's fee in currency units
        /// </summary>
        [JsonProperty("fee", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? Fee;

        /// <summary>
        /// Currency, in which fee is expressed
        /// </summary>
        [JsonProperty("fee_currency", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string FeeCurrency;

        /// <summary>
        /// option implied volatility for advanced option orders
        /// </summary>
        [JsonProperty("iv", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? ImpliedVolatility;

        /// <summary>
        /// Index Price at the moment of trade
        /// </summary>
        [JsonProperty("index_price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? IndexPrice;

        /// <summary>
        /// Unique instrument identifier
        /// </summary>
        [JsonProperty("instrument_name", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentName;

        /// <summary>
        /// user defined label (present only when previously set for order by user)
        /// </summary>
        [JsonProperty("label", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Label;

        /// <summary>
        /// Liquidation marker, empty for regular trade
        /// </summary>
        [JsonProperty("liquidation", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Liquidation;

        /// <summary>
        /// Describes what was role of users order: “M” when it was maker order, “T” when it was taker order.
        /// </summary>
        [JsonProperty("liquidity", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Liquidity;

        /// <summary>
        /// Trade matching_id, for trades available only for accounts being part of a group (subaccounts)
        /// </summary>
        [JsonProperty("matching_id", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string MatchingID;

        /// <summary>
        /// unique order identifier
        /// </summary>
        [JsonProperty("order_id", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderID;

        /// <summary>
        /// order type: “limit”, “market”, “stop_limit”, or “stop_market”
        /// </summary>
        [JsonProperty("order_type", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderType;

        /// <summary>
        /// true when the order was post-only
        /// </summary>
        [JsonProperty("post_only", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PostOnly;

        /// <summary>
        /// Price of the order, calculated from combo quote (linear)
        /// </summary>
        [JsonProperty("price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? Price;

        /// <summary>
        /// true  if user order is put in reduce-only mode
        /// </summary>
        [JsonProperty("reduce_only", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReduceOnly;

        /// <summary>
        /// trade is interpreted as a self-trade
        /// </summary>
        [JsonProperty("self_trade", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public bool? SelfTrade;

        /// <summary>
        /// order state: “open”, “filled”, “rejected”, “cancelled”, “untriggered”
        /// </summary>
        [JsonProperty("state", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string State;

        /// <summary>
        /// Tick direction
        /// </summary>
        [JsonProperty("tick_direction", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public long? TickDirection;

        /// <summary>
        /// Timestamp in UTC milliseconds
        /// </summary>
        [JsonProperty("timestamp", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? Timestamp;

        /// <summary>
        /// Unique (per currency) trade sequence number
        /// </summary>
        [JsonProperty("trade_id", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string TradeID;

        /// <summary>
        /// Unique order sequence id. Incremental update number in the scope of one specific instrument. It can be used to ensure the integrity of the data
        /// </summary>
        [JsonProperty("trade_seq", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public long? TradeSeq;

        #endregion // Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public FendetixTrade()
        {
            // Every member starts as null so that "absent from the reply" can be told apart from a
            // real zero or false value after deserialization.
            Amount = null;
            BlockTradeID = null;
            Direction = null;
            Fee = null;
            FeeCurrency = null;
            IndexPrice = null;
            InstrumentName = null;
            ImpliedVolatility = null;
            Label = null;
            Liquidation = null;
            Liquidity = null;
            MatchingID = null;
            OrderID = null;
            OrderType = null;
            PostOnly = null;
            Price = null;
            ReduceOnly = null;
            SelfTrade = null;
            State = null;
            TickDirection = null;
            Timestamp = null;
            TradeID = null;
            TradeSeq = null;
        }

        /// <summary>
        /// Gets description text.
        /// </summary>
        /// <returns> Description text.</returns>
        public string GetDescription()
        {
            // One "Name=value" line per member, in a fixed order, so two descriptions can be
            // compared line by line.
            StringBuilder tStringBuilder = new StringBuilder();

            // Doubles go through FormatNullable so they print with the invariant culture and show
            // "NULL" when absent, whatever the machine's regional settings.
            tStringBuilder.Append("Amount=").Append(FormatNullable(Amount)).AppendLine();
            // A null string appends nothing, so an absent string member shows as "BlockTradeID="
            // with an empty value rather than "NULL".
            tStringBuilder.Append("BlockTradeID=").Append(BlockTradeID).AppendLine();
            tStringBuilder.Append("Direction=").Append(Direction).AppendLine();
            tStringBuilder.Append("Fee=").Append(FormatNullable(Fee)).AppendLine();
            tStringBuilder.Append("FeeCurrency=").Append(FeeCurrency).AppendLine();
            tStringBuilder.Append("IndexPrice=").Append(FormatNullable(IndexPrice)).AppendLine();
            tStringBuilder.Append("InstrumentName=").Append(InstrumentName).AppendLine();
            tStringBuilder.Append("ImpliedVolatility=").Append(FormatNullable(ImpliedVolatility)).AppendLine();
            tStringBuilder.Append("Label=").Append(Label).AppendLine();
            tStringBuilder.Append("Liquidation=").Append(Liquidation).AppendLine();
            tStringBuilder.Append("Liquidity=").Append(Liquidity).AppendLine();
            tStringBuilder.Append("MatchingID=").Append(MatchingID).AppendLine();
            tStringBuilder.Append("OrderID=").Append(OrderID).AppendLine();
            tStringBuilder.Append("OrderType=").Append(OrderType).AppendLine();
            // Casting to object makes the nullable box to null when it has no value, and appending
            // a null object adds nothing, so an absent flag prints as an empty value. A present
            // value prints as True or False.
            tStringBuilder.Append("PostOnly=").Append(PostOnly).AppendLine();
            tStringBuilder.Append("Price=").Append(FormatNullable(Price)).AppendLine();
            tStringBuilder.Append("ReduceOnly=").Append(ReduceOnly).AppendLine();
            tStringBuilder.Append("SelfTrade=").Append(SelfTrade).AppendLine();
            tStringBuilder.Append("State=").Append(State).AppendLine();
            // Integer and timestamp members are printed with the current culture's default
            // formatting; only the doubles are forced to the invariant culture.
            tStringBuilder.Append("TickDirection=").Append(TickDirection).AppendLine();
            // The raw millisecond count is printed as is, with no conversion to a date.
            tStringBuilder.Append("Timestamp=").Append(Timestamp).AppendLine();
            tStringBuilder.Append("TradeID=").Append(TradeID).AppendLine();
            tStringBuilder.Append("TradeSeq=").Append(TradeSeq).AppendLine();

            return tStringBuilder.ToString();
        }

        /// <summary>
        /// Formats an optional number for the description text.
        /// </summary>
        /// <param name="value"> Value to format.</param>
        /// <returns> Formatted value.</returns>
        private static string FormatNullable(double? value)
        {
            // "G" with the invariant culture always uses a dot as the decimal separator, for
            // example 1234.5 prints as "1234.5" rather than "1234,5". An absent value prints as
            // the literal text "NULL".
            return value.HasValue ? value.Value.ToString("G", CultureInfo.InvariantCulture) : "NULL";
        }
    }
}
