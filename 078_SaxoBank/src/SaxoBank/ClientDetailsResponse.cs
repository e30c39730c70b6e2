/*
 * Holds a client's settings as read from a JSON reply with Newtonsoft.Json, adding them to what it
 * inherits from BaseResponse. Each property is bound to a JSON key through its JsonProperty name.
 * Every property is nullable, so a key the reply leaves out stays null and reads as unknown.
 * Enum-typed values travel as their member names rather than numbers, through StringEnumConverter.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    internal sealed class ClientDetailsResponse : BaseResponse
    {
        /// <summary>
        /// Sets the properties to null one at a time. ContractType is not assigned here, but as a
        /// nullable auto-property it also starts null, so every property reads as unknown until
        /// deserialization fills it.
        /// </summary>
        public ClientDetailsResponse()
        {
            this.AccountValueProtectionLimit = null;
            this.AllowedNettingProfiles = null;
            this.ClientID = null;
            this.ClientKey = null;
            this.CollateralMonitoringMode = null;
            this.CurrencyDecimals = null;
            this.DefaultAccountID = null;
            this.DefaultAccountKey = null;
            this.DefaultCurrency = null;
            this.ForceOpenDefaultValue = null;
            this.IsMarginTradingAllowed = null;
            this.IsVariationMarginEligible = null;
            this.LegalAssetTypes = null;
            this.LegalAssetTypesAreIndicative = null;
            this.MarginCalculationMethod = null;
            this.MarginMonitoringMode = null;
            this.MutualFundsCashAmountOrderCurrency = null;
            this.Name = null;
            this.PositionNettingMethod = null;
            this.PositionNettingMode = null;
            this.PositionNettingProfile = null;
            this.ReduceExposureOnly = null;
            this.SupportsAccountValueProtectionLimit = null;
        }

        /// <summary>
        /// Required.Default lets the key be absent or null without an error.
        /// NullValueHandling.Ignore leaves the property out of written JSON while it is null, and
        /// the same pair repeats on every property below. Typed as decimal, so the value is held in
        /// base-10 rather than as a double.
        /// </summary>
        [JsonProperty(PropertyName="AccountValueProtectionLimit", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? AccountValueProtectionLimit { get; set; }

        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each array element, so an array of name
        /// strings becomes an array of enum values. A name with no matching member makes
        /// deserialization fail.
        /// </summary>
        [JsonProperty(PropertyName="AllowedNettingProfiles", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore, ItemConverterType=typeof(StringEnumConverter))]
        public ClientPositionNettingProfile[] AllowedNettingProfiles { get; set; }

        /// <summary>
        /// The C# name ends in ID while the JSON key is ClientId. Newtonsoft falls back to a
        /// case-insensitive match when reading, but it writes the key exactly as given here.
        /// </summary>
        [JsonProperty(PropertyName="ClientId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string ClientID { get; set; }

        [JsonProperty(PropertyName="ClientKey", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string ClientKey { get; set; }

        /// <summary>
        /// Because the converter sits on a nullable enum, a name string is read into the enum, and
        /// a missing or null key leaves the property null.
        /// </summary>
        [JsonProperty(PropertyName="CollateralMonitoringMode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public CollateralMonitoringMode? CollateralMonitoringMode { get; set; }

        [JsonProperty(PropertyName="ContractType", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public ClientContractType? ContractType { get; set; }

        /// <summary>
        /// Held as long?, so any 64-bit JSON integer fits, and a missing key stays null instead of
        /// reading as zero.
        /// </summary>
        [JsonProperty(PropertyName="CurrencyDecimals", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public long? CurrencyDecimals { get; set; }

        /// <summary>
        /// Same ID versus Id key spelling as ClientID above.
        /// </summary>
        [JsonProperty(PropertyName="DefaultAccountId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string DefaultAccountID { get; set; }

        [JsonProperty(PropertyName="DefaultAccountKey", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string DefaultAccountKey { get; set; }

        [JsonProperty(PropertyName="DefaultCurrency", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string DefaultCurrency { get; set; }

        [JsonProperty(PropertyName="ForceOpenDefaultValue", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? ForceOpenDefaultValue { get; set; }

        [JsonProperty(PropertyName="IsMarginTradingAllowed", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? IsMarginTradingAllowed { get; set; }

        [JsonProperty(PropertyName="IsVariationMarginEligible", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? IsVariationMarginEligible { get; set; }

        /// <summary>
        /// An array of enums, converted per element as in AllowedNettingProfiles, unlike the
        /// single-value enum properties.
        /// </summary>
        [JsonProperty(PropertyName="LegalAssetTypes", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore, ItemConverterType=typeof(StringEnumConverter))]
        public AssetType[] LegalAssetTypes { get; set; }

        [JsonProperty(PropertyName="LegalAssetTypesAreIndicative", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? LegalAssetTypesAreIndicative { get; set; }

        [JsonProperty(PropertyName="MarginCalculationMethod", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public PortfolioMarginMethod? MarginCalculationMethod { get; set; }

        [JsonProperty(PropertyName="MarginMonitoringMode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public MarginMonitoringMode? MarginMonitoringMode { get; set; }

        [JsonProperty(PropertyName="MutualFundsCashAmountOrderCurrency", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public MutualFundsCashAmountOrderCurrency? MutualFundsCashAmountOrderCurrency { get; set; }

        [JsonProperty(PropertyName="Name", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName="PositionNettingMethod", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public ClientPositionNettingMethod? PositionNettingMethod { get; set; }

        /// <summary>
        /// The attributes are listed in the opposite order from the neighbouring properties, which
        /// has no effect on how the converter or the key mapping applies.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter)), JsonProperty(PropertyName="PositionNettingMode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public ClientPositionNettingMode? PositionNettingMode { get; set; }

        /// <summary>
        /// Uses the same enum as the AllowedNettingProfiles elements. Here it is a single value, so
        /// the converter is set through JsonConverter rather than ItemConverterType.
        /// </summary>
        [JsonProperty(PropertyName="PositionNettingProfile", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public ClientPositionNettingProfile? PositionNettingProfile { get; set; }

        [JsonProperty(PropertyName="ReduceExposureOnly", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? ReduceExposureOnly { get; set; }

        [JsonProperty(PropertyName="SupportsAccountValueProtectionLimit", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public bool? SupportsAccountValueProtectionLimit { get; set; }
    }
}
