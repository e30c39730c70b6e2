/*
 * Maps an account-details JSON reply onto typed objects with Newtonsoft.Json, and turns one
 * account into broker order parameters. AccountDetailsResponse holds the "Data" array of
 * AccountDetails, and each AccountDetails may carry a nested AccountBenchmarkInstrument.
 * Value-type fields are nullable, so a key absent from the JSON stays null instead of reading as
 * false or zero. Enum fields are read from their text names by StringEnumConverter. ToString and
 * GetBrokerOrderParameters both build the account label through GetAccountString, so the label
 * shown for an account and the Name in its order parameters always match.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.ComponentModel;

namespace SaxoBank
{
    /// <summary>
    /// Reply wrapper whose only own member is the account array; everything else comes from
    /// BaseResponse.
    /// </summary>
    internal sealed class AccountDetailsResponse : BaseResponse
    {
        /// <summary>
        /// The JSON key "Data" fills Results. With NullValueHandling.Ignore, a JSON null is skipped
        /// on reading and a null Results is left out on writing. If the reply has no "Data" key,
        /// Results keeps the null set in the constructor, so callers must check for null and not
        /// only for an empty array.
        /// </summary>
        [JsonProperty("Data", NullValueHandling = NullValueHandling.Ignore)]
        public AccountDetails[] Results
        {
            get;
            set;
        }

        public AccountDetailsResponse()
        {
            // Starts unset so that a reply without "Data" is seen as null rather than as an empty
            // list.
            this.Results = null;
        }
    }
    /// <summary>
    /// One account as returned in the reply. Fields the reply omits stay null, so a consumer can
    /// tell "not sent" apart from a real false, zero or empty value.
    /// </summary>
    internal sealed class AccountDetails
    {
        [JsonProperty("AccountGroupKey", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account group Key")]
        public string AccountGroupKey
        {
            get;
            set;
        }

        [JsonProperty("AccountGroupName", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account group name")]
        public string AccountGroupName
        {
            get;
            set;
        }

        [JsonProperty("AccountId", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account ID")]
        public string AccountID
        {
            get;
            set;
        }

        [JsonProperty("AccountKey", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account Key")]
        public string AccountKey
        {
            get;
            set;
        }

        /// <summary>
        /// StringEnumConverter reads the enum member from its name text in the JSON instead of from
        /// a number; a name that matches no member makes the read fail rather than quietly giving a
        /// default.
        /// </summary>
        [JsonProperty("AccountSubType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        [Description("Account sub-type")]
        public AccountSubType? AccountSubType
        {
            get;
            set;
        }

        [JsonProperty("AccountType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        [Description("Account type")]
        public AccountType? AccountType
        {
            get;
            set;
        }

        [JsonProperty("AccountValueProtectionLimit", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account value protection limit")]
        public decimal? AccountValueProtectionLimit
        {
            get;
            set;
        }

        [JsonProperty("Active", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Active")]
        public bool? Active
        {
            get;
            set;
        }

        [JsonProperty("AutoTradingInvestmentId", NullValueHandling = NullValueHandling.Ignore)]
        [Description("AutoTrading investment ID")]
        public long? AutoTradingInvestmentID
        {
            get;
            set;
        }

        /// <summary>
        /// Nested JSON object, deserialized into AccountBenchmarkInstrument; it stays null when the
        /// key is missing or null.
        /// </summary>
        [JsonProperty("BenchmarkInstrument", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Benchmark instrument")]
        public AccountBenchmarkInstrument BenchmarkInstrument
        {
            get;
            set;
        }

        [JsonProperty("CanUseCashPositionsAsMarginCollateral", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Can use cash positions as margin collateral")]
        public bool? CanUseCashPositionsAsMarginCollateral
        {
            get;
            set;
        }

        [JsonProperty("CfdBorrowingCostsActive", NullValueHandling = NullValueHandling.Ignore)]
        [Description("CFD borrowing costs active")]
        public bool? CfdBorrowingCostsActive
        {
            get;
            set;
        }

        [JsonProperty("ClientId", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Client ID")]
        public string ClientID
        {
            get;
            set;
        }

        [JsonProperty("ClientKey", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Client Key")]
        public string ClientKey
        {
            get;
            set;
        }

        /// <summary>
        /// IsoDateTimeConverter parses the ISO 8601 date text into a DateTime; without it the value
        /// would be read by the serializer's general date handling.
        /// </summary>
        [JsonProperty("CreationDate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [Description("Creation date")]
        public DateTime? CreationDate
        {
            get;
            set;
        }

        [JsonProperty("Currency", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Currency")]
        public string Currency
        {
            get;
            set;
        }

        [JsonProperty("CurrencyDecimals", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Currency decimals")]
        public long? CurrencyDecimals
        {
            get;
            set;
        }

        [JsonProperty("DirectMarketAccess", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Direct market access")]
        public bool? DirectMarketAccess
        {
            get;
            set;
        }

        /// <summary>
        /// Array fields like this stay null, not empty, when the key is missing, so check for null
        /// before iterating.
        /// </summary>
        [JsonProperty("DirectMarketExchangesIds", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Direct market exchanges IDs")]
        public string[] DirectMarketExchangesIds
        {
            get;
            set;
        }

        [JsonProperty("DisplayName", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Display name")]
        public string DisplayName
        {
            get;
            set;
        }

        [JsonProperty("IndividualMargining", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Individual margining")]
        public bool? IndividualMargining
        {
            get;
            set;
        }

        [JsonProperty("IsCurrencyConversionAtSettlementTime", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Currency conversion at settlement time")]
        public bool? IsCurrencyConversionAtSettlementTime
        {
            get;
            set;
        }

        [JsonProperty("IsMarginTradingAllowed", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Margin trading allowed")]
        public bool? IsMarginTradingAllowed
        {
            get;
            set;
        }

        [JsonProperty("IsShareable", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Shareable")]
        public bool? IsShareable
        {
            get;
            set;
        }

        [JsonProperty("IsTrialAccount", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Trial account")]
        public bool? IsTrialAccount
        {
            get;
            set;
        }

        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each element of the array, not to the
        /// array itself, so every entry is read from its name text.
        /// </summary>
        [JsonProperty("LegalAssetTypes", NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        [Description("Tradable asset types")]
        public AssetType[] LegalAssetTypes
        {
            get;
            set;
        }

        [JsonProperty("ManagementType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        [Description("Account's Management Type")]
        public ManagementType? ManagementType
        {
            get;
            set;
        }

        [JsonProperty("MarginCalculationMethod", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        [Description("Margin calculation method")]
        public PortfolioMarginMethod? MarginCalculationMethod
        {
            get;
            set;
        }

        [JsonProperty("MarginLendingEnabled", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        [Description("Margin Lending Enabled")]
        public MarginLendingEnabled? MarginLendingEnabled
        {
            get;
            set;
        }

        [JsonProperty("Sharing", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Sharing")]
        public string[] Sharing
        {
            get;
            set;
        }

        [JsonProperty("SupportsAccountValueProtectionLimit", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Supports account value protection limit")]
        public bool? SupportsAccountValueProtectionLimit
        {
            get;
            set;
        }

        [JsonProperty("UseCashPositionsAsMarginCollateral", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Use cash positions as margin collateral")]
        public bool? UseCashPositionsAsMarginCollateral
        {
            get;
            set;
        }

        /// <summary>
        /// Sets every property to null or its nullable default, which matches the CLR defaults. A
        /// fresh instance therefore has nothing set, and the deserializer overwrites only the keys
        /// present and non-null in the JSON.
        /// </summary>
        public AccountDetails()
        {
            this.AccountGroupKey = null;
            this.AccountGroupName = null;
            this.AccountID = null;
            this.AccountKey = null;
            this.AccountSubType = default(AccountSubType?);
            this.AccountType = default(AccountType?);
            this.AccountValueProtectionLimit = default(decimal?);
            this.Active = default(bool?);
            this.AutoTradingInvestmentID = default(long?);
            this.BenchmarkInstrument = null;
            this.CanUseCashPositionsAsMarginCollateral = default(bool?);
            this.CfdBorrowingCostsActive = default(bool?);
            this.ClientID = null;
            this.ClientKey = null;
            this.CreationDate = default(DateTime?);
            this.Currency = null;
            this.CurrencyDecimals = default(long?);
            this.DirectMarketAccess = default(bool?);
            this.DirectMarketExchangesIds = null;
            this.DisplayName = null;
            this.IndividualMargining = default(bool?);
            this.IsCurrencyConversionAtSettlementTime = default(bool?);
            this.IsMarginTradingAllowed = default(bool?);
            this.IsShareable = default(bool?);
            this.IsTrialAccount = default(bool?);
            this.LegalAssetTypes = null;
            this.ManagementType = default(ManagementType?);
            this.MarginCalculationMethod = default(PortfolioMarginMethod?);
            this.MarginLendingEnabled = default(MarginLendingEnabled?);
            this.Sharing = null;
            this.SupportsAccountValueProtectionLimit = default(bool?);
            this.UseCashPositionsAsMarginCollateral = default(bool?);
        }

        /// <summary>
        /// Get the account name
        /// </summary>
        /// <returns>The name</returns>
        public override string ToString()
        {
            // Uses the same label rule as GetBrokerOrderParameters, so the label shown for an
            // account matches the Name in its order parameters.
            return GetAccountString(DisplayName, AccountID);
        }

        /// <summary>
        /// Get the account string (combines the DisplayName and Account ID)
        /// </summary>
        /// <param name="displayName">The displayName string</param>
        /// <param name="accountID">The AccountID string</param>
        /// <returns>The transformed string</returns>
        public static string GetAccountString(string displayName, string accountID)
        {
            // Null, empty or whitespace-only names all fall back to the ID alone. For example,
            // displayName "   " with accountID "123" returns "123". If accountID is also null, the
            // result is null.
            if (string.IsNullOrWhiteSpace(displayName))
            {
                return accountID;
            }

            // For example, displayName "Main" with accountID "123" gives "Main (123)". A null
            // accountID leaves empty parentheses, as in "Main ()", because string.Format renders
            // null as empty text.
            return string.Format("{0} ({1})", displayName, accountID);
        }

        /// <summary>
        /// Get the <see cref="DataFeed.BrokerOrderParameters"/> for this account
        /// </summary>
        public DataFeed.BrokerOrderParameters GetBrokerOrderParameters()
        {
            // Builds a new object on each call. Account receives AccountKey, not AccountID, and
            // that key is null if the reply did not include it.
            DataFeed.BrokerOrderParameters bop = new DataFeed.BrokerOrderParameters();
            bop.Account = AccountKey;
            // The Name goes through ToString, so it follows the DisplayName-or-ID rule of
            // GetAccountString.
            bop.Name = this.ToString();

            return bop;
        }
    }
    /// <summary>
    /// Contents of the "BenchmarkInstrument" object inside an account. Both fields are nullable, so
    /// either can be missing on its own.
    /// </summary>
    internal sealed class AccountBenchmarkInstrument
    {
        /// <summary>
        /// Asset type read from its name text with StringEnumConverter, as with the account's own
        /// enum fields.
        /// </summary>
        [JsonProperty("BenchmarkInstrumentAssetType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetType? BenchmarkInstrumentAssetType
        {
            get;
            set;
        }

        [JsonProperty("BenchmarkInstrumentUic", NullValueHandling = NullValueHandling.Ignore)]
        public long? BenchmarkInstrumentUic
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves both fields unset, so only keys present in the JSON receive values.
        /// </summary>
        public AccountBenchmarkInstrument()
        {
            this.BenchmarkInstrumentAssetType = default(AssetType?);
            this.BenchmarkInstrumentUic = default(long?);
        }
    }
}
