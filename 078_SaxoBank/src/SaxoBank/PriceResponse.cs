/*
 * Holds one price result decoded from JSON: asset type, instrument code, last-update time, price
 * source and a set of nested objects, one per group of price data. The constructor nulls every
 * member, and each property uses NullValueHandling.Ignore. As a result, a key that is missing or
 * null in the JSON leaves its property null, and every group needs a null check before use.
 * PriceSubscriptionResponse and PriceSubscriptionStreamingMessage both embed this type, so a
 * snapshot and a streamed update share one shape.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    /// <summary>
    /// A pure data carrier: no property computes or validates anything, so whatever the JSON holds
    /// is exposed as is.
    /// </summary>
    internal sealed class PriceResponse
    {
        private AssetType? _AssetType;
        private Commissions _Commissions;
        private InstrumentDisplayAndFormat _DisplayAndFormat;
        private Greeks _Greeks;
        private HistoricalChanges _HistoricalChanges;
        private InstrumentPriceDetails _InstrumentPriceDetails;
        private DateTime? _LastUpdated;
        private MarginImpact _MarginImpact;
        private MarginImpactBuySell _MarginImpactBuySell;
        private MarketDepth _MarketDepth;
        private PriceInfo _PriceInfo;
        private PriceInfoDetails _PriceInfoDetails;
        private string _PriceSource;
        private TradableQuote _Quote;
        private Int64? _UIC;

        public PriceResponse()
        {
            // These assignments only restate null, so a populated instance comes from
            // deserialization or from setting properties afterwards.
            this.AssetType = null;
            this.Commissions = null;
            this.DisplayAndFormat = null;
            this.Greeks = null;
            this.HistoricalChanges = null;
            this.InstrumentPriceDetails = null;
            this.LastUpdated = null;
            this.MarginImpact = null;
            this.MarginImpactBuySell = null;
            this.MarketDepth = null;
            this.PriceInfo = null;
            this.PriceInfoDetails = null;
            this.PriceSource = null;
            this.Quote = null;
            this.UIC = null;
        }

        /// <summary>
        /// StringEnumConverter parses the asset type from its name string. A string that matches no
        /// AssetType member makes deserialization throw rather than leave the property null.
        /// </summary>
        [JsonProperty(PropertyName = "AssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetType? AssetType
        {
            get { return _AssetType; }
            set { _AssetType = value; }
        }
        [JsonProperty(PropertyName = "Commissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Commissions Commissions
        {
            get { return _Commissions; }
            set { _Commissions = value; }
        }
        /// <summary>
        /// The JSON key DisplayAndFormat maps to an InstrumentDisplayAndFormat object; PropertyName
        /// fixes the key, not the type name.
        /// </summary>
        [JsonProperty(PropertyName = "DisplayAndFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentDisplayAndFormat DisplayAndFormat
        {
            get { return _DisplayAndFormat; }
            set { _DisplayAndFormat = value; }
        }
        [JsonProperty(PropertyName = "Greeks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Greeks Greeks
        {
            get { return _Greeks; }
            set { _Greeks = value; }
        }
        [JsonProperty(PropertyName = "HistoricalChanges", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HistoricalChanges HistoricalChanges
        {
            get { return _HistoricalChanges; }
            set { _HistoricalChanges = value; }
        }
        /// <summary>
        /// Quote, PriceInfo, PriceInfoDetails, MarketDepth and InstrumentPriceDetails share their
        /// names with the five PriceGroupSpec values set by PriceRequest's two-argument
        /// constructor. The other nested objects have no matching entry in that default list.
        /// </summary>
        [JsonProperty(PropertyName = "InstrumentPriceDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentPriceDetails InstrumentPriceDetails
        {
            get { return _InstrumentPriceDetails; }
            set { _InstrumentPriceDetails = value; }
        }
        /// <summary>
        /// IsoDateTimeConverter reads ISO 8601 text. The resulting Kind depends on whether the text
        /// ends in Z, an offset or neither, so comparisons across updates should account for it.
        /// </summary>
        [JsonProperty(PropertyName = "LastUpdated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? LastUpdated
        {
            get { return _LastUpdated; }
            set { _LastUpdated = value; }
        }
        [JsonProperty(PropertyName = "MarginImpact", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MarginImpact MarginImpact
        {
            get { return _MarginImpact; }
            set { _MarginImpact = value; }
        }
        [JsonProperty(PropertyName = "MarginImpactBuySell", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MarginImpactBuySell MarginImpactBuySell
        {
            get { return _MarginImpactBuySell; }
            set { _MarginImpactBuySell = value; }
        }
        [JsonProperty(PropertyName = "MarketDepth", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MarketDepth MarketDepth
        {
            get { return _MarketDepth; }
            set { _MarketDepth = value; }
        }
        [JsonProperty(PropertyName = "PriceInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PriceInfo PriceInfo
        {
            get { return _PriceInfo; }
            set { _PriceInfo = value; }
        }
        [JsonProperty(PropertyName = "PriceInfoDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PriceInfoDetails PriceInfoDetails
        {
            get { return _PriceInfoDetails; }
            set { _PriceInfoDetails = value; }
        }
        [JsonProperty(PropertyName = "PriceSource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PriceSource
        {
            get { return _PriceSource; }
            set { _PriceSource = value; }
        }
        /// <summary>
        /// The JSON key is Quote but the property's type is TradableQuote, so a search for a Quote
        /// class will not find it.
        /// </summary>
        [JsonProperty(PropertyName = "Quote", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TradableQuote Quote
        {
            get { return _Quote; }
            set { _Quote = value; }
        }
        /// <summary>
        /// Int64? is the same type as the long? UIC on PriceRequest, spelled with the System name,
        /// and is read from the key Uic.
        /// </summary>
        [JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Int64? UIC
        {
            get { return _UIC; }
            set { _UIC = value; }
        }
    }
}
