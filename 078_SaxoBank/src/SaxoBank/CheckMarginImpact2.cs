/*
 * Defines the JSON request and response for placing a multi-leg order, reusing OrderLeg and
 * OrderDuration from the pre-check body. Here only Legs is mandatory, and two members have
 * defaults that are sent unless they are cleared.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal sealed class PlaceMultiLegOrderRequestBody
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey { get; set; }

        [JsonProperty(Required = Required.Always)]
        public OrderLeg[] Legs { get; set; }

        /// <summary>
        /// Defaults to true, so a new body sends ManualOrder: true; set it to null to omit the key
        /// entirely.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ManualOrder { get; set; } = true;

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderDuration OrderDuration { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OrderPrice { get; set; }

        /// <summary>
        /// Unlike in the pre-check body, OrderType is optional here, so a null value is simply left
        /// out.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PlaceableOrderType? OrderType { get; set; }

        [JsonProperty(PropertyName = "TraderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TraderID { get; set; }

        /// <summary>
        /// Defaults to OneCancelsTheOther and is written as a plain string rather than through an
        /// enum converter.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MultiOrderType { get; set; } = "OneCancelsTheOther";
    }

    internal sealed class PlaceMultiLegOrderResponse
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorResponse ErrorInfo { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MultiLegAmount { get; set; }

        /// <summary>
        /// Read from and written to the key MultiLegOrderId.
        /// </summary>
        [JsonProperty(PropertyName = "MultiLegOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MultiLegOrderID { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Order[] Orders { get; set; }
    }
}
