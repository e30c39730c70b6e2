/*
 * Decodes the currency list reply into DataGetCurrenciesResponse.Result, an array of
 * FendetixCurrency entries. Almost every field is nullable, so a key the reply leaves out stays
 * null instead of turning into zero or false. Each entry can format an amount followed by its
 * currency code, and can dump all of its fields as a multi-line text block. Doubles in that block
 * are written with the invariant culture, so the decimal separator does not change with the
 * machine's locale. Withdrawal priorities are nested name/value pairs and are listed under their
 * parent entry.
 */
using Newtonsoft.Json;
using System.Globalization;
using System.Text;

namespace Fendetix
{
    internal sealed class WithdrawalPriority
    {
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name;
        [JsonProperty(PropertyName = "value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Value;
    }
    internal sealed class FendetixCurrency
    {
        [JsonProperty(PropertyName = "coin_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CoinType;
        [JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Currency;
        [JsonProperty(PropertyName = "currency_long", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CurrencyLong;
        [JsonProperty(PropertyName = "disabled_deposit_address_creation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? DisabledDepositAddressCreation;
        [JsonProperty(PropertyName = "fee_precision", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? FeePrecision;
        [JsonProperty(PropertyName = "min_confirmations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? MinConfirmations;
        [JsonProperty(PropertyName = "min_withdrawal_fee", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? MinWithdrawalFee;
        [JsonProperty(PropertyName = "withdrawal_fee", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? WithdrawalFee;
        [JsonProperty(PropertyName = "withdrawal_priorities", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public WithdrawalPriority[] WithdrawalPriorities;

        /// <summary>
        /// Returns the bare currency code, which is null when the reply had no "currency" key.
        /// </summary>
        public override string ToString()
        {
            return Currency;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public string ToCurrencyString(double value)
        {
            return $"{value.ToString(FendetixInstrumentTickSizeStep.TickSizeFormat, NumberFormatInfo.InvariantInfo)} {Currency}";
        }

        /// <summary>
        /// Writes one "Name =&gt; value" line per field. The nullable bool and ulong fields go
        /// through StringBuilder.Append(object), so a missing value leaves nothing after the arrow,
        /// while missing doubles print "NULL".
        /// </summary>
        public string GetDescription()
        {
            StringBuilder result = new StringBuilder();
            result.Append("CoinType => ").AppendLine(CoinType);
            result.Append("Currency => ").AppendLine(Currency);
            result.Append("CurrencyLong => ").AppendLine(CurrencyLong);
            result.Append("DisabledDepositAddressCreation => ").Append(DisabledDepositAddressCreation).AppendLine();
            result.Append("FeePrecision => ").Append(FeePrecision).AppendLine();
            result.Append("MinConfirmations => ").Append(MinConfirmations).AppendLine();
            // Invariant culture keeps "." as the decimal point. For example, 0.0005 prints as
            // "0.0005" even on a locale that uses commas.
            result.Append("MinWithdrawalFee => ").Append(MinWithdrawalFee.HasValue ? MinWithdrawalFee.Value.ToString(CultureInfo.InvariantCulture) : "NULL").AppendLine();
            result.Append("WithdrawalFee => ").Append(WithdrawalFee.HasValue ? WithdrawalFee.Value.ToString(CultureInfo.InvariantCulture) : "NULL").AppendLine();
            // The priorities heading is written only when the array is non-null and non-empty.
            // Null entries inside the array are skipped without a separator.
            if (null != WithdrawalPriorities && WithdrawalPriorities.Length > 0)
            {
                result.AppendLine("WithdrawalPriorities => ");
                foreach (var priority in WithdrawalPriorities)
                {
                    if (priority != null)
                    {
                        // Each priority starts with a tab-indented "---" line so that consecutive
                        // entries stay distinguishable.
                        result.AppendLine("\t---");
                        result.Append("\tName => ").Append(priority.Name).AppendLine();
                        result.Append("\tValue => ").Append(priority.Value.HasValue ? priority.Value.Value.ToString(CultureInfo.InvariantCulture) : "NULL").AppendLine();
                    }
                }
            }

            return result.ToString();
        }
    }
    internal sealed partial class DataGetCurrenciesResponse : BaseResponse
    {
        /// <summary>
        /// Null when the reply has no result or sends null; an empty JSON array gives a zero-length
        /// array instead.
        /// </summary>
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixCurrency[] Result;
    }
}
