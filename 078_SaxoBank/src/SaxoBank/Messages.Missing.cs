// Request and response bodies of the broker's REST and streaming messages that the feed's files use and the
// tree does not hold, written from their callers: only the members that are read or set.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal sealed class PlaceOrderRequestBody
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Amount { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderAmountType? AmountType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AssetType? AssetType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BuySell? BuySell { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ManualOrder { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PlaceableOrderType? OrderType { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OrderPrice { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderDuration OrderDuration { get; set; }

        [JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? UIC { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ToOpenClose? ToOpenClose { get; set; }
    }

    internal sealed class PlaceOrderResponse
    {
        [JsonProperty(PropertyName = "OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderID { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorResponse ErrorInfo { get; set; }
    }

    internal sealed class PriceSubscriptionMultiLegResponse
    {
        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MultiLegPriceResponse Snapshot { get; set; }
    }

    internal sealed class ActivityResponse
    {
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ActivityType? ActivityType { get; set; }
    }

    internal sealed class TradeMessageResponsePositionDepreciation : TradeMessageResponse
    {
    }

    internal sealed class TradeMessageResponsePriceAlert : TradeMessageResponse
    {
    }
}

namespace SaxoBank
{
    internal enum TradeLevel
    {
        FullTradingAndChat,
        OrdersOnly,
        TradingOnly,
        ViewOnly,
    }

    internal sealed partial class SearchInstrumentsDescription
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsTradable { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TradeLevel? TradeLevel { get; set; }
    }
}
