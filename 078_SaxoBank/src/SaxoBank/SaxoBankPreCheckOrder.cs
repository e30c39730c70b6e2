/*
 * Defines the JSON shapes for an order pre-check call. PreCheckOrderRequestBody is serialized by
 * Newtonsoft.Json as the request, with TraspasoInDetails nested inside it. PreCheckOrderResponse
 * is filled from the reply, with CostData, MarginImpactBuySell and ErrorInfo nested inside it.
 * Properties marked Required.Always must be non-null when serialized or Newtonsoft throws, while
 * the others are nullable and dropped from the JSON when null. Enum properties are written as
 * their member names through StringEnumConverter, and callers read IsOK to see whether the
 * pre-check passed.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Margin figures from a pre-check reply; each amount is nullable so a field missing from the
    /// JSON stays null instead of reading as zero.
    /// </summary>
    internal sealed class MarginImpactBuySell
    {
        // Properties
        [JsonProperty(PropertyName="Currency", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Currency { get; set; }

        [JsonProperty(PropertyName="InitialMarginAvailableBuy", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? InitialMarginAvailableBuy { get; set; }

        [JsonProperty(PropertyName="InitialMarginAvailableCurrent", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? InitialMarginAvailableCurrent { get; set; }

        [JsonProperty(PropertyName="InitialMarginAvailableSell", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? InitialMarginAvailableSell { get; set; }

        [JsonProperty(PropertyName="InitialMarginBuy", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? InitialMarginBuy { get; set; }

        [JsonProperty(PropertyName="InitialMarginSell", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? InitialMarginSell { get; set; }

        [JsonProperty(PropertyName="MaintenanceMarginBuy", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? MaintenanceMarginBuy { get; set; }

        [JsonProperty(PropertyName="MaintenanceMarginSell", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? MaintenanceMarginSell { get; set; }

        [JsonProperty(PropertyName="MarginBuy", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? MarginBuy { get; set; }

        [JsonProperty(PropertyName="MarginSell", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? MarginSell { get; set; }
    }

    /// <summary>
    /// Nested in the request through TraspasoIn; when that property is null the whole object is
    /// left out of the JSON, and inside it each null member is omitted on its own.
    /// </summary>
    internal sealed class TraspasoInDetails
    {
        // Properties
        [JsonProperty(PropertyName="FullSurrender", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TraspasoInSurrender? FullSurrender { get; set; }

        [JsonProperty(PropertyName="SourceBroker", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string SourceBroker { get; set; }

        [JsonProperty(PropertyName="SourceExternalClientId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string SourceExternalClientID { get; set; }

        [JsonProperty(PropertyName="SourceIsinCode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string SourceIsinCode { get; set; }

        /// <summary>
        /// The unit count is a double, unlike the decimal money fields in this file, so it is
        /// subject to binary floating-point rounding.
        /// </summary>
        [JsonProperty(PropertyName="SourceNumberOfUnits", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public double? SourceNumberOfUnits { get; set; }

        [JsonProperty(PropertyName="SourceSymbolCode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string SourceSymbolCode { get; set; }
    }

    /// <summary>
    /// Cost breakdown from a pre-check reply, used twice in PreCheckOrderResponse: once in the
    /// instrument's currency and once in the account currency.
    /// </summary>
    internal sealed class CostData
    {
        // Properties
        [JsonProperty(PropertyName="Commission", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? Commission { get; set; }

        [JsonProperty(PropertyName="ExchangeFee", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? ExchangeFee { get; set; }

        [JsonProperty(PropertyName="GuaranteedStopFee", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? GuaranteedStopFee { get; set; }

        [JsonProperty(PropertyName="StampDuty", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? StampDuty { get; set; }
    }

    /// <summary>
    /// Outgoing body of the pre-check call. AccountKey, Amount, AssetType, BuySell, OrderType and
    /// UIC are Required.Always, so all six must be set before serializing or Newtonsoft throws.
    /// Their nullable types only make an unset value detectable; they do not make the field
    /// optional.
    /// </summary>
    internal sealed class PreCheckOrderRequestBody
    {
        // Properties
        [JsonProperty(PropertyName="AccountKey", Required=Required.Always)]
        public string AccountKey { get; set; }

        [JsonProperty(PropertyName="Amount", Required=Required.Always)]
        public decimal? Amount { get; set; }

        /// <summary>
        /// Omitted when null; when set, StringEnumConverter writes the enum member's name instead
        /// of its number.
        /// </summary>
        [JsonProperty(PropertyName="AmountType", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderAmountType? AmountType { get; set; }

        [JsonProperty(PropertyName="AssetType", Required=Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetType? AssetType { get; set; }

        [JsonProperty(PropertyName="BuySell", Required=Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BuySell? BuySell { get; set; }

        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each element, so the array becomes a
        /// JSON array of names; a null array is omitted entirely, while an empty array is still
        /// written as [].
        /// </summary>
        [JsonProperty(PropertyName="FieldGroups", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore, ItemConverterType=typeof(StringEnumConverter))]
        public PreCheckOrderSpec[] FieldGroups { get; set; }

        /// <summary>
        /// Formatting of the date is left to IsoDateConverter; a null value drops the field.
        /// </summary>
        [JsonProperty(PropertyName="ForwardDate", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? ForwardDate { get; set; }

        [JsonProperty(PropertyName="IsForceOpen", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? IsForceOpen { get; set; }

        /// <summary>
        /// Unlike its neighbours this is a reference-typed object with no converter, so it is
        /// serialized as a nested object following its own member attributes.
        /// </summary>
        [JsonProperty(PropertyName="OrderDuration", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public OrderDuration OrderDuration { get; set; }

        [JsonProperty(PropertyName="OrderPrice", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? OrderPrice { get; set; }

        [JsonProperty(PropertyName="OrderType", Required=Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PlaceableOrderType? OrderType { get; set; }

        [JsonProperty(PropertyName="PositionId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string PositionID { get; set; }

        [JsonProperty(PropertyName="StopLimitPrice", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? StopLimitPrice { get; set; }

        [JsonProperty(PropertyName="StrategyId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string StrategyID { get; set; }

        /// <summary>
        /// The PropertyName key, not the C# name, is what goes on the wire, so renaming the
        /// property leaves the payload unchanged as long as PropertyName is kept.
        /// </summary>
        [JsonProperty(PropertyName="SwitchInstrumentUid", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public long? SwitchInstrumentUIC { get; set; }

        [JsonProperty(PropertyName="ToOpenClose", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToOpenClose? ToOpenClose { get; set; }

        [JsonProperty(PropertyName="TraspasoIn", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public TraspasoInDetails TraspasoIn { get; set; }

        /// <summary>
        /// Required like the other five mandatory fields; a null value here fails serialization
        /// rather than being skipped.
        /// </summary>
        [JsonProperty(PropertyName="Uic", Required=Required.Always)]
        public long? UIC { get; set; }
    }

    /// <summary>
    /// Reply of the pre-check call. Every property is optional, so a sparse or error reply
    /// deserializes without throwing and leaves unmentioned properties null; ErrorInfo holds the
    /// error payload when one is sent.
    /// </summary>
    internal sealed class PreCheckOrderResponse
    {
        // Properties
        [JsonProperty(PropertyName="Cost", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public CostData Cost { get; set; }

        [JsonProperty(PropertyName="CostInAccountCurrency", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public CostData CostInAccountCurrency { get; set; }

        [JsonProperty(PropertyName="ErrorInfo", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public global::SaxoBank.ErrorResponse ErrorInfo { get; set; }

        /// <summary>
        /// The amount alone does not say which currency it is in; read it together with
        /// EstimatedCashRequiredCurrency.
        /// </summary>
        [JsonProperty(PropertyName="EstimatedCashRequired", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? EstimatedCashRequired { get; set; }

        [JsonProperty(PropertyName="EstimatedCashRequiredCurrency", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string EstimatedCashRequiredCurrency { get; set; }

        [JsonProperty(PropertyName="EstimatedTotalCost", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? EstimatedTotalCost { get; set; }

        [JsonProperty(PropertyName="EstimatedTotalCostInAccountCurrency", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? EstimatedTotalCostInAccountCurrency { get; set; }

        /// <summary>
        /// Kept alongside the account-currency figures; this class performs no conversion itself,
        /// so callers apply the rate on their own.
        /// </summary>
        [JsonProperty(PropertyName="InstrumentToAccountConversionRate", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? InstrumentToAccountConversionRate { get; set; }

        [JsonProperty(PropertyName="MarginImpactBuySell", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public global::SaxoBank.MarginImpactBuySell MarginImpactBuySell { get; set; }

        /// <summary>
        /// Raw status text from the reply; read it through IsOK rather than comparing it directly.
        /// </summary>
        [JsonProperty(PropertyName="PreCheckResult", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string PreCheckResult { get; set; }

        /// <summary>
        /// True only when PreCheckResult equals "Ok" ignoring case, so "OK" or "ok" also pass. A
        /// missing result gives false, because string.Equals returns false when one side is null,
        /// and any other text, such as an error status, also gives false.
        /// </summary>
        public bool IsOK =>
            string.Equals(this.PreCheckResult, "Ok", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Strategy name plus string arguments, both Required.Always; the constructor sets non-null
    /// defaults so a new instance serializes without error.
    /// </summary>
    internal sealed class AlgorithmicOrderData
    {
        // Properties
        [JsonProperty(PropertyName="Arguments", Required=Required.Always)]
        public Dictionary<string, string> Arguments { get; set; }

        [JsonProperty(PropertyName="StrategyName", Required=Required.Always)]
        public string StrategyName { get; set; }

        // Constructors
        public AlgorithmicOrderData()
        {
            // Starts empty so Arguments is never null after construction; with no entries it
            // serializes as {}.
            this.Arguments = new Dictionary<string, string>();
            // Empty rather than null so the required field is present; an empty name still passes
            // the Required check, so callers must set the real name themselves.
            this.StrategyName = string.Empty;
        }
    }
}
