/*
 * Models a multi-leg order pre-check as JSON. Each OrderLeg describes one leg.
 * PreCheckMultiLegOrderRequestBody bundles the legs with a shared price, duration and order type.
 * PreCheckMultiLegOrderResponse carries the estimated costs, the margin impact and a result
 * string. Only Legs and OrderType are mandatory; every other member is skipped when null, and
 * enums travel as their names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    /// <summary>
    /// All five members are optional, so a leg with only Uic set serializes to a single key.
    /// </summary>
    internal sealed class OrderLeg
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Amount { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AssetType? AssetType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BuySell? BuySell { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ToOpenClose? ToOpenClose { get; set; }

        /// <summary>
        /// The JSON key is Uic; as a nullable long, an unset value is omitted rather than sent as
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? UIC { get; set; }
    }

    internal sealed class PreCheckMultiLegOrderRequestBody
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey { get; set; }

        /// <summary>
        /// Each PreCheckOrderSpec element is written by name through ItemConverterType.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public PreCheckOrderSpec[] FieldGroups { get; set; }

        /// <summary>
        /// Required.Always makes Newtonsoft throw a JsonSerializationException when Legs is null on
        /// serialization or absent on deserialization; an empty array still passes.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public OrderLeg[] Legs { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ManualOrder { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderDuration OrderDuration { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OrderPrice { get; set; }

        /// <summary>
        /// This property is nullable yet marked Required.Always. Leaving it unset does not omit it
        /// but makes serialization throw, so callers must assign it before sending.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Required = Required.Always)]
        public PlaceableOrderType? OrderType { get; set; }

        [JsonProperty(PropertyName = "TraderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TraderID { get; set; }
    }

    internal sealed class PreCheckMultiLegOrderResponse
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CostData Cost { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CostData CostInAccountCurrency { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorResponse ErrorInfo { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? EstimatedCashRequired { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EstimatedCashRequiredCurrency { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? EstimatedTotalCost { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? EstimatedTotalCostInAccountCurrency { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? InstrumentToAccountConversionRate { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MarginImpactBuySell MarginImpactBuySell { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PreCheckResult { get; set; }

        /// <summary>
        /// Computed by an exact, case-sensitive comparison of PreCheckResult with "Ok", so a null
        /// or differently cased result yields false. It has only a getter and is never set from
        /// JSON.
        /// </summary>
        public bool IsOK => PreCheckResult == "Ok";
    }
}
