/*
 * Holds one ticker notification as read from JSON: best bid and ask, mark, index, last and
 * settlement prices, implied volatilities, funding, open interest, price limits and state, plus
 * nested greeks and stats objects. Every number is nullable, so keys the message omits stay null
 * instead of zero, and one type can carry messages whose sets of keys differ. GetDescription
 * renders only the six fields this type shares with the quote data, using number formats from the
 * shared settings.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class TickerSubscriptionData
    {
        /// <summary>
        /// The three _iv keys map to the ask, bid and mark implied volatility fields. Field names
        /// differ from the JSON keys, so the PropertyName is the part that must match the message.
        /// </summary>
        [JsonProperty (PropertyName = "ask_iv", NullValueHandling = NullValueHandling.Ignore)]
        public double? AskImplVolatility;
        [JsonProperty (PropertyName = "best_ask_amount", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestAskAmount;
        [JsonProperty (PropertyName = "best_ask_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestAskPrice;
        [JsonProperty (PropertyName = "best_bid_amount", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestBidAmount;
        [JsonProperty (PropertyName = "best_bid_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? BestBidPrice;
        [JsonProperty (PropertyName = "bid_iv", NullValueHandling = NullValueHandling.Ignore)]
        public double? BidImplVolatility;
        [JsonProperty (PropertyName = "current_funding", NullValueHandling = NullValueHandling.Ignore)]
        public double? CurrentFunding;
        [JsonProperty (PropertyName = "delivery_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? DeliveryPrice;
        /// <summary>
        /// funding_8h maps to FundingLatest8Hours; a field can be renamed safely, but changing the
        /// PropertyName breaks the mapping.
        /// </summary>
        [JsonProperty (PropertyName = "funding_8h", NullValueHandling = NullValueHandling.Ignore)]
        public double? FundingLatest8Hours;
        /// <summary>
        /// Greeks and Stats are nested objects that stay null when the message lacks the key, so
        /// code reading Delta or High must check the parent object first.
        /// </summary>
        [JsonProperty (PropertyName = "greeks", NullValueHandling = NullValueHandling.Ignore)]
        public TickerSubscriptionDataGreeks Greeks;
        [JsonProperty (PropertyName = "index_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? IndexPrice;
        [JsonProperty (PropertyName = "instrument_name", NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentName;
        [JsonProperty (PropertyName = "interest_rate", NullValueHandling = NullValueHandling.Ignore)]
        public double? InterestRate;
        [JsonProperty (PropertyName = "last_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? LastPrice;
        [JsonProperty (PropertyName = "mark_iv", NullValueHandling = NullValueHandling.Ignore)]
        public double? MarkImplVolatility;
        [JsonProperty (PropertyName = "mark_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? MarkPrice;
        [JsonProperty (PropertyName = "max_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? MaxPrice;
        [JsonProperty (PropertyName = "min_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? MinPrice;
        [JsonProperty (PropertyName = "open_interest", NullValueHandling = NullValueHandling.Ignore)]
        public double? OpenInterest;
        [JsonProperty (PropertyName = "settlement_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? SettlementPrice;
        /// <summary>
        /// State and UnderlyingIndex are kept as raw strings, and no set of allowed values is
        /// checked here.
        /// </summary>
        [JsonProperty (PropertyName = "state", NullValueHandling = NullValueHandling.Ignore)]
        public string State;
        [JsonProperty (PropertyName = "stats", NullValueHandling = NullValueHandling.Ignore)]
        public TickerSubscriptionDataStats Stats;
        [JsonProperty (PropertyName = "timestamp", NullValueHandling = NullValueHandling.Ignore)]
        public ulong? Timestamp;
        [JsonProperty (PropertyName = "underlying_index", NullValueHandling = NullValueHandling.Ignore)]
        public string UnderlyingIndex;
        [JsonProperty (PropertyName = "underlying_price", NullValueHandling = NullValueHandling.Ignore)]
        public double? UnderlyingPrice;


        public TickerSubscriptionData()
        {
            // Each chained assignment sets every listed field to null, which repeats the default a
            // new object already has.
            this.BestBidPrice = this.BestBidAmount = this.BestAskPrice = this.BestAskAmount = null;
            this.InstrumentName = null;
            this.Timestamp = null;

            this.FundingLatest8Hours = this.DeliveryPrice = this.CurrentFunding = this.BidImplVolatility = this.AskImplVolatility = null;

            this.MarkPrice = this.MarkImplVolatility = this.LastPrice = this.InterestRate = this.IndexPrice = null;

            this.UnderlyingPrice = this.SettlementPrice = this.OpenInterest = this.MinPrice = this.MaxPrice = null;
            this.UnderlyingIndex = null;
            this.State = null;

            this.Greeks = null;
            this.Stats = null;
        }

        public string GetDescription()
        {
            // The output has six lines, each ending in a newline: name, ask amount, ask price, bid
            // amount, bid price and timestamp. A null InstrumentName concatenates as empty text
            // and gives "INSTR NAME: " with nothing after it.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("INSTR NAME: " + this.InstrumentName);
            // Amounts use AmountFormat and prices use PriceFormat, both with the invariant
            // culture; a missing value prints UNDEFINED and Value is never read on an empty
            // nullable.
            builder.Append("BEST ASK A: " + (this.BestAskAmount.HasValue ? this.BestAskAmount.Value.ToString(SettingsProvider.Settings.AmountFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            builder.Append("BEST ASK P: " + (this.BestAskPrice.HasValue ? this.BestAskPrice.Value.ToString(SettingsProvider.Settings.PriceFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            builder.Append("BEST BID A: " + (this.BestBidAmount.HasValue ? this.BestBidAmount.Value.ToString(SettingsProvider.Settings.AmountFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            builder.Append("BEST BID P: " + (this.BestBidPrice.HasValue ? this.BestBidPrice.Value.ToString(SettingsProvider.Settings.PriceFormat, CultureInfo.InvariantCulture) : "UNDEFINED")).AppendLine();
            // The timestamp uses plain ToString without a configured format.
            builder.Append("TIMESTAMP: " + (this.Timestamp.HasValue ? this.Timestamp.Value.ToString() : "UNDEFINED")).AppendLine();

            return builder.ToString();
        }
    }
}
