/*
 * Holds the best bid and ask figures, instrument name and timestamp of one quote notification as
 * read from JSON, and renders them as text for display. Every field is nullable, so a key missing
 * from the message stays null instead of becoming zero.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class QuoteSubscriptionData
    {
        /// <summary>
        /// Ignore makes serialization skip null fields, and a JSON null leaves the field as it is,
        /// so an absent price or amount stays null.
        /// </summary>
        [JsonProperty (PropertyName = "best_ask_amount", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestAskAmount;
        [JsonProperty (PropertyName = "best_ask_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestAskPrice;
        [JsonProperty (PropertyName = "best_bid_amount", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestBidAmount;
        [JsonProperty (PropertyName = "best_bid_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestBidPrice;
        [JsonProperty (PropertyName = "instrument_name", NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentName;
        [JsonProperty (PropertyName = "timestamp", NullValueHandling = NullValueHandling.Ignore)]
        public ulong? Timestamp;


        public QuoteSubscriptionData()
        {
            // Null means not reported, which differs from a reported zero.
            this.BestBidPrice = this.BestBidAmount = this.BestAskPrice = this.BestAskAmount = null;
            this.InstrumentName = null;
            this.Timestamp = null;
        }

        public string GetDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("INSTR NAME: " + this.InstrumentName);
            // Amounts and prices take separate format strings from the shared settings and always
            // use the invariant culture, so the locale does not change the decimal separator; a
            // null value prints as, for example, "BEST ASK A: UNDEFINED".
            builder.Append("BEST ASK A: " + (this.BestAskAmount.HasValue ? this.BestAskAmount.Value.ToString(SettingsProvider.Settings.AmountFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            builder.Append("BEST ASK P: " + (this.BestAskPrice.HasValue ? this.BestAskPrice.Value.ToString(SettingsProvider.Settings.PriceFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            builder.Append("BEST BID A: "+ (this.BestBidAmount.HasValue ? this.BestBidAmount.Value.ToString(SettingsProvider.Settings.AmountFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            builder.Append("BEST BID P: " + (this.BestBidPrice.HasValue ? this.BestBidPrice.Value.ToString(SettingsProvider.Settings.PriceFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            // The timestamp is printed with plain ToString and no configured format, so it appears
            // as the raw integer.
            builder.Append("TIMESTAMP: " + (this.Timestamp.HasValue ? this.Timestamp.Value.ToString() : "UNDEFINED")).AppendLine();

            return builder.ToString();
        }
    }
}
