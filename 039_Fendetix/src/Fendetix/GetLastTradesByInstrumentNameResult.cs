namespace Fendetix {
    using System;

    using Newtonsoft.Json;

    // Retrieve the latest trades that have occurred for a specific instrument.
    //
    // https://docs.fendetix.com/?python#public-get_last_trades_by_instrument
    //
    //   required   name                 type      description
    //   ---------  -------------------  --------- ------------------------------------------------
    //   optional   block_trade_id       string    (only for block trades) block trade id, which is the same for all trades in a block
    //   required   direction            string    direction: buy, or sell
    //   true if    has_more             boolean   this flag is true when there're more items available in next batch of results: use this property to avoid unnecessary requests
    //   optional   iv                   number    (only for options) implied volatility for option as one decimal number
    //   optional   index_price          number    index price at the moment of trade
    //   optional   liquidation          string    (only for trades caused by liquidation): "M" when maintenance margin is not fulfilled, "C" when max. margin is not fulfilled, "MC" when both conditions are fulfilled
    //   required   mark_price           number    mark price for related instrument at the moment of trade
    //   optional   price                number    trade price
    //   required   instrument_name      string    instrument name
    //   required   tick_direction       integer   1 if the previous trade had lower trade price, 0 if the previous trade had the same price and tick direction of previous trade where its price was also the same, 2 if the previous trade had higher trade price, 3 if the previous trade had the same trade price, but tick direction changed
    //   required   timestamp            integer   timestamp of the last trade
    //   required   trade_id             string    unique (per currency) trade identifier
    //   required   trade_seq            integer   to determine if it affects the position size we need to take trade direction into consideration
    //
    //


    internal sealed class GetLastTradesByInstrumentNameResultItem {
        /// <summary>
        /// Every field is nullable with Required.Default, so a key the server leaves out comes back
        /// as null rather than failing deserialization. Callers must check for null before using a
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double?                  Amount                  = null;

        /// <summary>
        /// Present only for block trades, so it is null for ordinary fills.
        /// </summary>
        [JsonProperty(PropertyName = "block_trade_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   BlockTradeID            = null;

        /// <summary>
        /// Text as sent by the server, with no enum mapping, so any value the exchange returns is
        /// kept as-is.
        /// </summary>
        [JsonProperty(PropertyName = "direction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   Direction               = null;

        /// <summary>
        /// Only option trades carry this, so it is null for futures and other instruments.
        /// </summary>
        [JsonProperty(PropertyName = "iv", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double?                  ImpliedVolatility       = null;

        [JsonProperty(PropertyName = "index_price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double?                  IndexPrice              = null;

        [JsonProperty(PropertyName = "instrument_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   InstrumentName          = null;

        /// <summary>
        /// Kept as the raw code string, which may combine letters, so compare against the full
        /// string.
        /// </summary>
        [JsonProperty(PropertyName = "liquidation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   Liquidation             = null;

        [JsonProperty(PropertyName = "mark_price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double?                  MarkPrice               = null;

        [JsonProperty(PropertyName = "price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double?                  Price                   = null;

        /// <summary>
        /// A UInt64 cannot hold a negative value, so a negative tick_direction from the server
        /// would fail deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "tick_direction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  TickDirection           = null;

        /// <summary>
        /// Unsigned integer exactly as received, with no conversion to DateTime here.
        /// </summary>
        [JsonProperty(PropertyName = "timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  Timestamp               = null;

        [JsonProperty(PropertyName = "trade_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   TradeID                 = null;

        /// <summary>
        /// Unsigned like the start_seq and end_seq request fields, so a value from here can be
        /// passed back into a sequence-range query.
        /// </summary>
        [JsonProperty(PropertyName = "trade_seq", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  TradeSequence           = null;
    }

    /// <summary>
    /// A true HasMore means another page exists. Trades may be null, not just empty, when the key
    /// is missing, so guard before iterating.
    /// </summary>
    internal sealed class GetLastTradesByInstrumentNameResult {
        [JsonProperty(PropertyName = "has_more", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Boolean?                                         HasMore                                 = null;

        [JsonProperty(PropertyName = "trades", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GetLastTradesByInstrumentNameResultItem[]        Trades                                  = null;
    }

    /// <summary>
    /// Result stays null when the response has no "result", for example on an error reply, so check
    /// it before use.
    /// </summary>
    internal sealed class GetLastTradesByInstrumentNameResponse : BaseResponse {
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GetLastTradesByInstrumentNameResult              Result                                  = null;
    }
}
