/*
 * Maps the private/get_subaccounts reply into nested types: the response's result array holds
 * sub-account items, and each item may carry a portfolio holder with one balance item per mapped
 * currency. All fields are optional and nullable, so anything absent or null in the JSON stays
 * null. The types only hold data, and nothing here checks or combines the values.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Funds and margin figures are doubles, and the item's own currency string is read from the
    /// JSON, not inferred from whether the item sits under btc or eth.
    /// </summary>
    internal sealed class FendetixSubAccountPortfolioItem
    {
        [JsonProperty(PropertyName = "available_funds", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? AvailableFunds;
        [JsonProperty(PropertyName = "available_withdrawal_funds", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? AvailableWithdrawalFunds;
        [JsonProperty(PropertyName = "balance", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? Balance;
        [JsonProperty(PropertyName = "currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Currency;
        [JsonProperty(PropertyName = "equity", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? Equity;
        [JsonProperty(PropertyName = "initial_margin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? InitialMargin;
        [JsonProperty(PropertyName = "maintenance_margin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? MaintenanceMargin;
        [JsonProperty(PropertyName = "margin_balance", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? MarginBalance;
    }

    /// <summary>
    /// Only the btc and eth keys of the portfolio object are mapped to fields, and either one is
    /// null when its key is missing.
    /// </summary>
    internal sealed class FendetixSubAccountPortfolioHolder
    {
        [JsonProperty(PropertyName = "btc", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FendetixSubAccountPortfolioItem BTC;
        [JsonProperty(PropertyName = "eth", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FendetixSubAccountPortfolioItem ETH;
    }

    /// <summary>
    /// Several JSON keys map to fields with different names, such as is_password to HasPassword and
    /// type to SubAccountType.
    /// </summary>
    internal sealed class FendetixSubAccountItem
    {
        [JsonProperty(PropertyName = "email", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string EMail;
        /// <summary>
        /// Nullable flags keep an absent key as null instead of turning it into false.
        /// </summary>
        [JsonProperty(PropertyName = "is_password", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? HasPassword;
        /// <summary>
        /// Read as an unsigned integer, so a negative id cannot be held.
        /// </summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ulong? ID;
        [JsonProperty(PropertyName = "login_enabled", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? LoginEnabled;
        [JsonProperty(PropertyName = "not_confirmed_email", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string NotConfirmedEMail;
        [JsonProperty(PropertyName = "portfolio", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FendetixSubAccountPortfolioHolder Portfolio;
        [JsonProperty(PropertyName = "receive_notifications", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? ReceiveNotifications;
        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string SubAccountType;
        [JsonProperty(PropertyName = "system_name", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string SystemName;
        [JsonProperty(PropertyName = "tfa_enabled", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? TFA_Enabled;
        [JsonProperty(PropertyName = "username", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string UserName;
    }

    internal sealed class AccountGetSubAccountsResponse : BaseResponse
    {
        /// <summary>
        /// Null when the result key is missing or null; otherwise it has one element per entry in
        /// the JSON array, possibly none.
        /// </summary>
        [JsonProperty(PropertyName = "result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FendetixSubAccountItem[] Result;
    }
}
