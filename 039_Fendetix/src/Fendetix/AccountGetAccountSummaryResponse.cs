/*
 * Holds the account summary returned in the "result" member of a JSON response and turns it into
 * labelled display text. Newtonsoft.Json fills the public fields of AccountGetAccountSummaryResult
 * from snake_case JSON names, and AccountGetAccountSummaryResponse carries that object in its
 * Result field. GetDetails then needs a currency table keyed by the account's currency code. It
 * finds the matching FendetixCurrency, formats each numeric value that is present with it, and
 * returns label-to-text pairs sorted by label. Fields absent from the JSON stay null and are left
 * out of that output.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Fendetix
{
    /// <summary>
    /// Every field is either a nullable value type or a string, so a value the server did not send
    /// can be told apart from a real zero or false. Every attribute uses Required.Default, so
    /// missing members do not make deserialization fail.
    /// </summary>
    internal sealed class AccountGetAccountSummaryResult
    {
        /// <summary>
        /// With NullValueHandling.Ignore, an explicit JSON null is not assigned, and the field
        /// keeps the null set in the constructor; the same holds for every field below.
        /// </summary>
        [JsonProperty("balance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? AccountBalance;
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64? AccountID;
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String AccountType;
        /// <summary>
        /// "Account total available funds"
        /// </summary>
        [JsonProperty("available_funds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? AvailableFunds;
        [JsonProperty("available_withdrawal_funds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? AvailableWithdrawalFunds;
        [JsonProperty("currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String Currency;
        [JsonProperty("deposit_address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String DepositAddress;
        [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String EMail;
        [JsonProperty("equity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? Equity;
        /// <summary>
        /// "Profit and loss from futures"
        /// </summary>
        [JsonProperty("futures_pl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? FuturesPL;
        /// <summary>
        /// "Futures profit an loss in the currency of this account since the last withdrawals"
        /// </summary>
        [JsonProperty("futures_session_rpl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? FuturesSessionRealizedPL;
        /// <summary>
        /// "Profit and loss from unsettled futures positions since the last settlement"
        /// </summary>
        [JsonProperty("futures_session_upl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? FuturesSessionUnRealizedPL;
        [JsonProperty("initial_margin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? InitialMargin;
        /// <summary>
        /// "Account maintenance margin"
        /// </summary>
        [JsonProperty("maintenance_margin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? MaintenanceMargin;
        [JsonProperty("margin_balance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? MarginBalance;
        /// <summary>
        /// "The net delta exposure of the user's account in USD (except for non-BTC/ETH deliverable options in which case the delta exposure is in the underlying cryptocurrency)"
        /// </summary>
        [JsonProperty("options_delta", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsDelta;
        /// <summary>
        /// "Option portfolio gamma value for USD positions(for derivatives on non ETH/BTC currencies the gamma value is instrument's gamma * (positions/ underlying price))"
        /// </summary>
        [JsonProperty("options_gamma", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsGamma;
        [JsonProperty("options_pl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsPL;
        /// <summary>
        /// "Option profit and loss in the currency of this account since the last withdrawals"
        /// </summary>
        [JsonProperty("options_session_rpl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsSessionRealizedPL;
        /// <summary>
        /// "The profit and loss from options positions since the last settlement"
        /// </summary>
        [JsonProperty("options_session_upl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsSessionUnRealizedPL;
        /// <summary>
        /// "In the portfolio - summary of the net portfolio theta value (in USD, except for non ETH/BTC deliverable options in which case the delta exposure is expressed in the underlying cryptocurrency)."
        /// </summary>
        [JsonProperty("options_theta", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsTheta;
        /// <summary>
        /// "In the portfolio- summary of the net portfolio vega value (in USD, except for derivatives on currencies other than ETH/BTC - for which the delta exposure is expressed in the underlying cryptocurrency)."
        /// </summary>
        [JsonProperty("options_vega", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? OptionsVega;
        /// <summary>
        /// "True if portfolio margining is enabled for user"
        /// </summary>
        [JsonProperty("portfolio_margining_enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? PortfolioMarginingEnabled;
        /// <summary>
        /// "Projected initial margin"
        /// </summary>
        [JsonProperty("projected_initial_margin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? ProjectedInitialMargin;
        /// <summary>
        /// "Projected maintenance margin"
        /// </summary>
        [JsonProperty("projected_maintenance_margin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? ProjectedMaintenanceMargin;
        [JsonProperty("referrer_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String ReferrerID;
        /// <summary>
        /// "Session funding"
        /// </summary>
        [JsonProperty("session_funding", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? SessionFunding;
        [JsonProperty("session_rpl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? SessionRealizedPL;
        [JsonProperty("session_upl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? SessionUnRealizedPL;
        /// <summary>
        /// "Account name (given by user)"
        /// </summary>
        [JsonProperty("system_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String SystemName;
        [JsonProperty("tfa_enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? TFAEanbled;
        [JsonProperty("delta_total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? TotalDelta;
        [JsonProperty("total_pl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Double? TotalPL;
        [JsonProperty("username", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String UserName;

        /// <summary>
        /// Setting each field to null matches the default for these nullable and string fields. An
        /// instance built this way, outside deserialization, makes GetDetails return null because
        /// Currency is empty.
        /// </summary>
        public AccountGetAccountSummaryResult()
        {
            OptionsGamma = null;
            ProjectedMaintenanceMargin = null;
            SystemName = null;
            MarginBalance = null;
            TFAEanbled = null;
            UserName = null;
            Equity = null;
            FuturesPL = null;
            OptionsSessionUnRealizedPL = null;
            AccountID = null;
            OptionsVega = null;
            ReferrerID = null;
            SessionFunding = null;
            Currency = null;
            AccountType = null;
            FuturesSessionRealizedPL = null;
            OptionsTheta = null;
            PortfolioMarginingEnabled = null;
            SessionRealizedPL = null;
            TotalDelta = null;
            OptionsPL = null;
            AvailableWithdrawalFunds = null;
            MaintenanceMargin = null;
            InitialMargin = null;
            FuturesSessionUnRealizedPL = null;
            OptionsSessionRealizedPL = null;
            AvailableFunds = null;
            EMail = null;
            SessionUnRealizedPL = null;
            TotalPL = null;
            OptionsDelta = null;
            AccountBalance = null;
            ProjectedInitialMargin = null;
            DepositAddress = null;
        }

        /// <summary>
        /// Builds a map from display label to formatted text. It returns null, not an empty map,
        /// when the currency table is null, when Currency is null or empty, or when the code has no
        /// usable entry in the table. Otherwise it holds one entry per field that has a value. For
        /// example, with Currency "BTC" present in allCurrencies and only Equity and UserName also
        /// set, the result has three entries: Equity, username and account currency.
        /// </summary>
        public SortedDictionary<String, String> GetDetails(Dictionary<String, FendetixCurrency> allCurrencies)
        {
            FendetixCurrency dc;
            SortedDictionary<String, String> res;

            if (allCurrencies == null)
                return null;
            if (String.IsNullOrEmpty(Currency))
                return null;
            // The lookup uses whatever key comparer allCurrencies was built with, so a case
            // mismatch between Currency and the table keys fails under the default ordinal
            // comparer.
            if (allCurrencies.TryGetValue(Currency, out dc) == false)
                dc = null;
            // A currency key that maps to a null value is treated the same as a missing key.
            if (dc == null)
                return null;
            // SortedDictionary orders entries by key with the default string comparer, so display
            // order follows the label text and not the order of the Add calls below. Add throws
            // ArgumentException on a repeated key, so every label, including those read from
            // resources, must differ from all the others.
            res = new SortedDictionary<String, String>();
            // Casting a null Double? to Double would throw InvalidOperationException. That is why
            // each numeric field is tested for null first and only then cast and rendered through
            // the account currency's ToCurrencyString.
            if (AccountBalance != null)
                res.Add(Properties.Resources.FendetixBalance, dc.ToCurrencyString((Double)AccountBalance));
            // ToString on the nullable UInt64 gives plain decimal digits, for example 12345
            // becomes "12345", with no currency formatting.
            if (AccountID != null)
                res.Add("AccountNumber", AccountID.ToString());
            // String fields are skipped when empty as well as when null, so an empty JSON string
            // adds no entry.
            if (String.IsNullOrEmpty(AccountType) == false)
                res.Add(Properties.Resources.FendetixAccountType, AccountType);
            if (AvailableFunds != null)
                res.Add(Properties.Resources.FendetixAvailableFunds, dc.ToCurrencyString((Double)AvailableFunds));
            if (AvailableWithdrawalFunds != null)
                res.Add(Properties.Resources.FendetixAvailableWithdrawalFunds, dc.ToCurrencyString((Double)AvailableWithdrawalFunds));
            // Currency already passed the empty check at the top, so by this point it always has a
            // value and this entry is always added.
            if (String.IsNullOrEmpty(Currency) == false)
                res.Add("Account currency", Currency);
            if (String.IsNullOrEmpty(DepositAddress) == false)
                res.Add("Deposit address", DepositAddress);
            if (String.IsNullOrEmpty(EMail) == false)
                res.Add("eMail", EMail);
            if (Equity != null)
                res.Add(Properties.Resources.FendetixEquityLabel, dc.ToCurrencyString((Double)Equity));
            if (FuturesPL != null)
                res.Add(Properties.Resources.FendetixFuturesPLLabel, dc.ToCurrencyString((Double)FuturesPL));
            if (FuturesSessionRealizedPL != null)
                res.Add(Properties.Resources.FendetixFuturesSessionRealizedPLLabel, dc.ToCurrencyString((Double)FuturesSessionRealizedPL));
            if (FuturesSessionUnRealizedPL != null)
                res.Add(Properties.Resources.FendetixFuturesSessionUnRealizedPLLabel, dc.ToCurrencyString((Double)FuturesSessionUnRealizedPL));
            if (InitialMargin != null)
                res.Add(Properties.Resources.FendetixInitialMarginLabel, dc.ToCurrencyString((Double)InitialMargin));
            if (MaintenanceMargin != null)
                res.Add(Properties.Resources.FendetixMaintenanceMarginLabel, dc.ToCurrencyString((Double)MaintenanceMargin));
            if (MarginBalance != null)
                res.Add(Properties.Resources.DeribiMarginBalanceLabel, dc.ToCurrencyString((Double)MarginBalance));
            // The Greek values, like the delta total further down, go through the same currency
            // formatter as the money amounts, so they display in the account currency's format.
            if (OptionsDelta != null)
                res.Add(Properties.Resources.FendetixOptionsDeltaLabelCaption, dc.ToCurrencyString((Double)OptionsDelta));
            if (OptionsGamma != null)
                res.Add(Properties.Resources.FendetixOptionsGammaLabelCaption, dc.ToCurrencyString((Double)OptionsGamma));
            if (OptionsPL != null)
                res.Add(Properties.Resources.FendetixOptionsPLLabel, dc.ToCurrencyString((Double)OptionsPL));
            // From here on, several labels are literal English strings rather than resource
            // entries, so resource localization does not change them.
            if (OptionsSessionRealizedPL != null)
                res.Add("Options session realized", dc.ToCurrencyString((Double)OptionsSessionRealizedPL));
            if (OptionsSessionUnRealizedPL != null)
                res.Add("Options session unrealized", dc.ToCurrencyString((Double)OptionsSessionUnRealizedPL));
            if (OptionsTheta != null)
                res.Add("Options theta", dc.ToCurrencyString((Double)OptionsTheta));
            if (OptionsVega != null)
                res.Add("Options vega", dc.ToCurrencyString((Double)OptionsVega));
            // The Boolean is cast only after the null test and shown as lowercase "yes" or "no".
            if (PortfolioMarginingEnabled != null)
                res.Add("Portfolio margining", ((Boolean)PortfolioMarginingEnabled) ? "yes" : "no");
            if (ProjectedInitialMargin != null)
                res.Add("Projected initial margin", dc.ToCurrencyString((Double)ProjectedInitialMargin));
            if (ProjectedMaintenanceMargin != null)
                res.Add("Projected maintenance margin", dc.ToCurrencyString((Double)ProjectedMaintenanceMargin));
            if (String.IsNullOrEmpty(ReferrerID) == false)
                res.Add(Properties.Resources.FendetixRefferalID, ReferrerID);
            if (SessionFunding != null)
                res.Add("Session funding", dc.ToCurrencyString((Double)SessionFunding));
            if (SessionRealizedPL != null)
                res.Add(Properties.Resources.FendetixSessionRealizedLabel, dc.ToCurrencyString((Double)SessionRealizedPL));
            if (SessionUnRealizedPL != null)
                res.Add(Properties.Resources.FendetixSessionUnrealizedLabel, dc.ToCurrencyString((Double)SessionUnRealizedPL));
            if (String.IsNullOrEmpty(SystemName) == false)
                res.Add("SystemName", SystemName);
            // This flag is shown as capitalised "Yes" or "No", unlike the portfolio margining
            // entry.
            if (TFAEanbled != null)
                res.Add("2factor autentication", ((Boolean)TFAEanbled) ? "Yes" : "No");
            if (TotalDelta != null)
                res.Add(Properties.Resources.FendetixTotalDeltaLabelCaption, dc.ToCurrencyString((Double)TotalDelta));
            if (TotalPL != null)
                res.Add(Properties.Resources.FendetixTotalPLLabel, dc.ToCurrencyString((Double)TotalPL));
            if (String.IsNullOrEmpty(UserName) == false)
                res.Add("Fendetix username", UserName);
            // An account that passed the currency checks but has no other fields set still returns
            // a map holding the single account currency entry.
            return res;
        }
    }

    /// <summary>
    /// Wraps the summary held in the "result" JSON member. Result stays null when that member is
    /// missing or null, so callers must test it before calling GetDetails.
    /// </summary>
    internal sealed class AccountGetAccountSummaryResponse : BaseResponse
    {
        [JsonProperty("result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountGetAccountSummaryResult Result;

        public AccountGetAccountSummaryResponse()
        {
            Result = null;
        }
    }
}
