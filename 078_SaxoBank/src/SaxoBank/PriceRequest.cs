/*
 * Models the body of a price request as a JSON-serializable object in which every member is
 * nullable, so callers fill in only what one instrument needs and Newtonsoft.Json leaves the rest
 * out. The parameterless constructor yields an empty request. The two-argument constructor seeds
 * the asset type, the instrument code and a fixed list of five field groups. Both constructors run
 * Clear first. Each public property passes straight through to its private backing field, and the
 * JsonProperty attributes alone decide wire names, enum and date formats and the omission of unset
 * values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{

    /// <summary>
    /// No property checks its own value or compares it with another, so any combination of fields
    /// is accepted and serialized exactly as set.
    /// </summary>
    internal sealed class PriceRequest
    {
        /// <summary>
        /// Every backing field is a reference or Nullable type so that "not set" stays distinct
        /// from zero or false: RequireTradableQuote left null is dropped from the JSON, while an
        /// explicit false is written as false.
        /// </summary>
        private string _AccountKey;
        private decimal? _Amount;
        private OrderAmountType? _AmountType;
        private AssetType? _AssetType;
        private long? _ContractID;
        private DateTime? _ExpiryDate;
        private PriceGroupSpec[] _FieldGroups;
        private DateTime? _ForwardDate;
        private DateTime? _ForwardDateFarLeg;
        private DateTime? _ForwardDateNearLeg;
        private decimal? _LowerBarrier;
        private decimal? _OrderAskPrice;
        private decimal? _OrderBidPrice;
        private PutCall? _PutCall;
        private bool? _QuoteCurrency;
        private bool? _RequireTradableQuote;
        private decimal? _SharePrice;
        private string _StrategyName;
        private decimal? _StrikePrice;
        private long? _ToClosePositionID;
        private ToOpenClose? _ToOpenClose;
        private long? _UIC;
        private decimal? _UpperBarrier;

        /// <summary>
        /// Short-hand constructor
        /// </summary>
        public PriceRequest()
        {
            // Clear only assigns null, so an instance built this way serializes to {} because
            // every property uses NullValueHandling.Ignore.
            this.Clear();
        }
        /// <summary>
        /// Short-hand constructor
        /// </summary>
        public PriceRequest(AssetType assetType, Int64 uic)
        {
            // Clear must run before the three assignments below; placed after them it would null
            // AssetType, UIC and FieldGroups again.
            this.Clear();
            this.AssetType = assetType;
            this.UIC = uic;
            // FieldGroups uses StringEnumConverter as its ItemConverterType, so each of these five
            // elements is written as a name string rather than a number. With plain member names
            // the array reads
            // ["Quote","PriceInfo","PriceInfoDetails","MarketDepth","InstrumentPriceDetails"].
            this.FieldGroups = new[]
            {
                PriceGroupSpec.Quote
                , PriceGroupSpec.PriceInfo
                , PriceGroupSpec.PriceInfoDetails
                , PriceGroupSpec.MarketDepth
                , PriceGroupSpec.InstrumentPriceDetails
            };
        }

        /// <summary>
        /// Sets all 23 properties to null through their setters. Clear is private and is called
        /// only from the two constructors, so it cannot reset an instance after construction.
        /// </summary>
        private void Clear()
        {
            this.AccountKey = null;
            this.Amount = null;
            this.AmountType = null;
            this.AssetType = null;
            this.ContractID = null;
            this.ExpiryDate = null;
            this.FieldGroups = null;
            this.ForwardDate = null;
            this.ForwardDateFarLeg = null;
            this.ForwardDateNearLeg = null;
            this.LowerBarrier = null;
            this.OrderAskPrice = null;
            this.OrderBidPrice = null;
            this.PutCall = null;
            this.QuoteCurrency = null;
            this.RequireTradableQuote = null;
            this.SharePrice = null;
            this.StrategyName = null;
            this.StrikePrice = null;
            this.ToClosePositionID = null;
            this.ToOpenClose = null;
            this.UIC = null;
            this.UpperBarrier = null;
        }

        /// <summary>
        /// Required.Default lets deserialization accept a payload without this key, and
        /// NullValueHandling.Ignore leaves the key out of the output while the value is null. Every
        /// property below uses these same two settings.
        /// </summary>
        [JsonProperty(PropertyName = "AccountKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey
        {
            get { return _AccountKey; }
            set { _AccountKey = value; }
        }
        [JsonProperty(PropertyName = "Amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        /// <summary>
        /// StringEnumConverter writes the enum as its name string instead of its underlying
        /// integer. AssetType, PutCall and ToOpenClose below use the same converter.
        /// </summary>
        [JsonProperty(PropertyName = "AmountType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderAmountType? AmountType
        {
            get { return _AmountType; }
            set { _AmountType = value; }
        }
        [JsonProperty(PropertyName = "AssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetType? AssetType
        {
            get { return _AssetType; }
            set { _AssetType = value; }
        }
        /// <summary>
        /// The wire name is ContractId, not the C# spelling ContractID; ToClosePositionId and Uic
        /// below differ in the same way. Renaming the C# property leaves the JSON unchanged, but
        /// editing PropertyName changes the key sent.
        /// </summary>
        [JsonProperty(PropertyName = "ContractId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? ContractID
        {
            get { return _ContractID; }
            set { _ContractID = value; }
        }
        /// <summary>
        /// IsoDateTimeConverter writes ISO 8601 text whose trailing part follows the DateTime's
        /// Kind. The same clock time therefore serializes with Z when UTC, with an offset when
        /// Local, and with no suffix when Unspecified. The three ForwardDate properties behave the
        /// same way.
        /// </summary>
        [JsonProperty(PropertyName = "ExpiryDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExpiryDate
        {
            get { return _ExpiryDate; }
            set { _ExpiryDate = value; }
        }
        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each element rather than to the array
        /// as a whole. A null array is omitted, but an empty array is still written as [].
        /// </summary>
        [JsonProperty(PropertyName = "FieldGroups", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public PriceGroupSpec[] FieldGroups
        {
            get { return _FieldGroups; }
            set { _FieldGroups = value; }
        }
        [JsonProperty(PropertyName = "ForwardDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ForwardDate
        {
            get { return _ForwardDate; }
            set { _ForwardDate = value; }
        }
        [JsonProperty(PropertyName = "ForwardDateFarLeg", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ForwardDateFarLeg
        {
            get { return _ForwardDateFarLeg; }
            set { _ForwardDateFarLeg = value; }
        }
        [JsonProperty(PropertyName = "ForwardDateNearLeg", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ForwardDateNearLeg
        {
            get { return _ForwardDateNearLeg; }
            set { _ForwardDateNearLeg = value; }
        }
        [JsonProperty(PropertyName = "LowerBarrier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LowerBarrier
        {
            get { return _LowerBarrier; }
            set { _LowerBarrier = value; }
        }
        [JsonProperty(PropertyName = "OrderAskPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OrderAskPrice
        {
            get { return _OrderAskPrice; }
            set { _OrderAskPrice = value; }
        }
        [JsonProperty(PropertyName = "OrderBidPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OrderBidPrice
        {
            get { return _OrderBidPrice; }
            set { _OrderBidPrice = value; }
        }
        [JsonProperty(PropertyName = "PutCall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PutCall? PutCall
        {
            get { return _PutCall; }
            set { _PutCall = value; }
        }
        /// <summary>
        /// QuoteCurrency and RequireTradableQuote are three-state: null omits the key, so only an
        /// explicit true or false reaches the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "QuoteCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? QuoteCurrency
        {
            get { return _QuoteCurrency; }
            set { _QuoteCurrency = value; }
        }
        [JsonProperty(PropertyName = "RequireTradableQuote", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? RequireTradableQuote
        {
            get { return this._RequireTradableQuote; }
            set { _RequireTradableQuote = value; }
        }
        [JsonProperty(PropertyName = "SharePrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? SharePrice
        {
            get { return _SharePrice; }
            set { _SharePrice = value; }
        }
        [JsonProperty(PropertyName = "StrategyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StrategyName
        {
            get { return _StrategyName; }
            set { _StrategyName = value; }
        }
        [JsonProperty(PropertyName = "StrikePrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? StrikePrice
        {
            get { return _StrikePrice; }
            set { _StrikePrice = value; }
        }
        [JsonProperty(PropertyName = "ToClosePositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? ToClosePositionID
        {
            get { return _ToClosePositionID; }
            set { _ToClosePositionID = value; }
        }
        [JsonProperty(PropertyName = "ToOpenClose", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToOpenClose? ToOpenClose
        {
            get { return this._ToOpenClose; }
            set { _ToOpenClose = value; }
        }
        /// <summary>
        /// The key is Uic. The long? type matches the Int64? UIC on PriceResponse, so a value read
        /// from a response can be assigned here without conversion.
        /// </summary>
        [JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? UIC
        {
            get { return _UIC; }
            set { _UIC = value; }
        }
        [JsonProperty(PropertyName = "UpperBarrier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? UpperBarrier
        {
            get { return _UpperBarrier; }
            set { _UpperBarrier = value; }
        }
    }
}
