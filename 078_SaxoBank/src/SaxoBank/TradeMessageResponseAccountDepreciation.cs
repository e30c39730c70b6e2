/*
 * Adds account depreciation data to the common trade message fields: an account id, a depreciation
 * percentage and the start of the reporting period, all read from JSON by Newtonsoft.Json.
 * ToString turns these into one text line. It starts with a localized heading and the account id,
 * then adds the period start and the percentage only when they are present, each through a
 * localized format string.
 */
using System;
using Newtonsoft.Json;
using System.Text;
using System.Globalization;
using App.Streaming;

namespace SaxoBank
{
    internal sealed class TradeMessageResponseAccountDepreciation : TradeMessageResponse 
    {
        private string accountId;
        private decimal? depreciationPct;
        private DateTime? reportingPeriodStartDate;

        public TradeMessageResponseAccountDepreciation()
        {
            this.AccountID = null;
            this.DepreciationPct = null;
            this.ReportingPeriodStart = null;
        }
        
        [JsonProperty(PropertyName="AccountId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string AccountID
        {
            get
            {
                return this.accountId;
            }
            set
            {
                this.accountId = value;
            }
        }
        [JsonProperty(PropertyName="DepreciationPct", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public decimal? DepreciationPct
        {
            get
            {
                return this.depreciationPct;
            }
            set
            {
                this.depreciationPct = value;
            }
        }
        /// <summary>
        /// The date is parsed through IsoDateConverter instead of the default date handling, and an
        /// absent field leaves the value null.
        /// </summary>
        [JsonProperty(PropertyName="ReportingPeriodStart", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))] 
        public DateTime? ReportingPeriodStart
        {
            get
            {
                return this.reportingPeriodStartDate;
            }
            set
            {
                this.reportingPeriodStartDate = value;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append( Resources.SaxoBank.LocalizedText57());
            // If AccountID is null, Append(string) adds nothing, so only the text before it
            // appears.
            sb.Append( DocumentRecord.DecodeString(151593088, null, 7)).Append(this.AccountID);
            if (this.ReportingPeriodStart != null)
            {
                // The "d" short date pattern uses the current culture, so this part of the output
                // changes with the locale, unlike the invariant percentage below.
                sb.AppendFormat(
                    Resources.SaxoBank.LocalizedText56(),
                    this.ReportingPeriodStart.Value.ToString("d"));
            }
            if (this.DepreciationPct != null)
            {
                // "#0.#" with the invariant culture gives at least one integer digit and at most
                // one decimal, with a period as separator: 12.34 gives "12.3", 7 gives "7" and
                // 0.04 gives "0".
                sb.AppendFormat(
                    Resources.SaxoBank.LocalizedText53(),
                    this.DepreciationPct.Value.ToString("#0.#", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
    }
}
