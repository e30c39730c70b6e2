using System;
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Authenticated websocket request to place a buy order
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingBuyRequest : BaseRequest
    {
        #region Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingBuyRequest()
        {
            // The method name picks the server-side action; the buy and sell requests differ only
            // in this string and share the same parameter type.
            Method = "private/buy";

            // Parameters is created here because it is marked Required.Always, and a null value
            // would fail serialization of the request.
            Parameters = new TradingBuySellOrderParams();
        }

        /// <summary>
        /// Parameters
        /// </summary>
        [JsonProperty("params", Required = Required.Always)]
        public TradingBuySellOrderParams Parameters;

        #endregion // Public Members
    }

    /// <summary>
    /// Authenticated web socket request to place a sell order
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingSellRequest : BaseRequest
    {
        #region Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingSellRequest()
        {
            // Same parameter layout as the buy request; only the method name sets the side.
            Method = "private/sell";

            Parameters = new TradingBuySellOrderParams();
        }

        /// <summary>
        /// Parameters
        /// </summary>
        [JsonProperty("params", Required = Required.Always)]
        public TradingBuySellOrderParams Parameters;

        #endregion // Public Members
    }

    /// <summary>
    /// Parameters of buy / sell order request
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal sealed class TradingBuySellOrderParams : BaseParameters
    {
        #region Public Members

        /// <summary>
        /// Maintained for backward compatibility on option orders.
        /// </summary>
        [JsonProperty("advanced", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Advanced;

        /// <summary>
        /// it represents the requested order size. For perpetual and futures the amount is in USD units, for options it is amount of corresponding cryptocurrency contracts,
        /// e.g., BTC or ETH.
        /// </summary>
        [JsonProperty("amount", Required = Required.Always)]
        public double Amount;

        /// <summary>
        /// Instrument name
        /// </summary>
        [JsonProperty("instrument_name", Required = Required.Always)]
        public string InstrumentName;

        /// <summary>
        /// User defined label for the order (maximum 32 characters)
        /// </summary>
        [JsonProperty("label", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Label
        {
            // The backing field is set directly by the constructor, so the truncation rule applies
            // only to later assignments.
            get
            {
                return m_label;
            }

            set
            {
                // Labels longer than 32 characters are cut to their first 32 characters rather
                // than rejected, for example a 40-character label keeps characters 0 to 31. Null,
                // empty and shorter labels are stored unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length > 32)
                {
                    m_label = value.Substring(0, 32);
                }
                else m_label = value;
            }
        }

        /// <summary>
        /// Label value
        /// </summary>
        private string m_label;

        /// <summary>
        /// Maximum amount to show.
        /// </summary>
        [JsonProperty("max_show", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? MaxAmountShown;

        /// <summary>
        /// order type: “limit”, “market”, “stop_limit”, or “stop_market”
        /// </summary>
        [JsonProperty("type", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string OrderType;

        /// <summary>
        /// if true, the order is considered post-only. If the new price would cause the order to be filled immediately (as taker), the price will be changed to be just below 
        /// the spread for sell orders or just above the spread for buy orders.
        /// </summary>
        [JsonProperty("post_only", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? PostOnly;

        /// <summary>
        /// Price in base currency
        /// </summary>
        [JsonProperty("price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? Price;

        /// <summary>
        /// if true, the order is considered reduce-only which is intended to only reduce a current position
        /// </summary>
        [JsonProperty("reduce_only", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? ReduceOnly;

        /// <summary>
        /// Stop price, required for stop_limit orders
        /// </summary>
        [JsonProperty("stop_price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? StopPrice;

        /// <summary>
        /// Order duration
        /// </summary>
        [JsonProperty("time_in_force", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string TimeInForce;

        /// <summary>
        /// Defines the stop order trigger type
        /// </summary>
        [JsonProperty("trigger", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Trigger;

        #endregion // Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingBuySellOrderParams()
        {
            // Amount and InstrumentName are always serialized, so they start with non-null values.
            // A request sent without setting them carries amount 0 and an empty instrument name.
            InstrumentName = String.Empty;
            Amount = 0.0;

            // All optional members start as null so that only the values the caller sets are
            // written to the request JSON.
            Advanced = null;
            OrderType = null;
            m_label = null;
            Price = null;
            TimeInForce = null;
            MaxAmountShown = null;
            PostOnly = null;
            ReduceOnly = null;
            StopPrice = null;
            Trigger = null;
        }
    }

    /// <summary>
    /// Authenticated websocket request to get margins
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingGetMarginsRequest : BaseRequest
    {
        #region Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingGetMarginsRequest()
        {
            // Get-margins takes an amount, an instrument name and a price, all always serialized.
            Method = "private/get_margins";

            Parameters = new TradingGetMarginsParams();
        }

        /// <summary>
        /// Parameters
        /// </summary>
        [JsonProperty("params", Required = Required.Always)]
        public TradingGetMarginsParams Parameters;
        
        #endregion // Public Members        
    }

    /// <summary>
    /// Parameters of get buy / sell margins request
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal sealed class TradingGetMarginsParams : BaseParameters
    {
        #region Public Members

        /// <summary>
        /// it represents the requested order size. For perpetual and futures the amount is in USD units, for options it is amount of corresponding cryptocurrency contracts,
        /// e.g., BTC or ETH.
        /// </summary>
        [JsonProperty("amount", Required = Required.Always)]
        public double Amount;

        /// <summary>
        /// Instrument name
        /// </summary>
        [JsonProperty("instrument_name", Required = Required.Always)]
        public string InstrumentName;

        /// <summary>
        /// Price in base currency
        /// </summary>
        [JsonProperty("price", Required = Required.Always)]
        public double Price;

        #endregion // Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingGetMarginsParams()
        {
            // Defaults of zero and an empty name are sent as they are if the caller does not
            // overwrite them.
            InstrumentName = String.Empty;
            Amount = 0.0;
            Price = 0.0;
        }
    }

    /// <summary>
    /// Result of a buy or sell call: the order placed and any trades that filled it. Either member
    /// stays null when the reply leaves it out.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingBuySellResult
    {
        /// <summary>
        /// Order
        /// </summary>
        [JsonProperty("order", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixOpenOrder Order;

        /// <summary>
        /// Trades
        /// </summary>
        [JsonProperty("trades", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixTrade[] Trades;

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingBuySellResult()
        {
            Order = null;
            // Trades stays null, not an empty array, when the reply has no "trades" key, so
            // callers must check for null before iterating.
            Trades = null;
        }
    }

    /// <summary>
    /// Authenticated response to buy / sell request
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingBuySellResponse : BaseResponse
    {
        #region Public Members

        /// <summary>
        /// Result
        /// </summary>
        [JsonProperty("result", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TradingBuySellResult Result;

        #endregion // Public Members

        /// <summary>
        /// Construcotr
        /// </summary>
        public TradingBuySellResponse()
        {
            // Result stays null when the reply has no result, so callers check it before reading
            // the order or trades.
            Result = null;
        }
    }

    /// <summary>
    /// Authenticated response to get margins
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingGetMarginsResponse : BaseResponse
    {
        #region Public Members

        /// <summary>
        /// Result
        /// </summary>
        [JsonProperty("result", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public TradingGetMarginsResult Result;

        #endregion // Public Members

        /// <summary>
        /// Construcotr
        /// </summary>
        public TradingGetMarginsResponse()
        {
            Result = null;
        }
    }

    /// <summary>
    /// Margin figures returned for a proposed order. Each value is nullable so a missing key stays
    /// distinct from a real zero.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class TradingGetMarginsResult
    {
        #region Public Members

        /// <summary>
        /// Buy margin
        /// </summary>
        [JsonProperty("buy", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? BuyMargin;

        /// <summary>
        /// Maximum buuy price
        /// </summary>
        [JsonProperty("max_price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? MaxBuyPrice;

        /// <summary>
        /// Minimum sell price
        /// </summary>
        [JsonProperty("min_price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? MinSellPrice;

        /// <summary>
        /// Sell margin
        /// </summary>
        [JsonProperty("sell", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? SellMargin;

        #endregion // Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public TradingGetMarginsResult()
        {
            BuyMargin = null;
            SellMargin = null;
            MaxBuyPrice = null;
            MinSellPrice = null;
        }
    }
}
