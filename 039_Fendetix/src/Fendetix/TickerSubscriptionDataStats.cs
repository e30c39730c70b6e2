/*
 * Holds the high, low, price change and volume nested under the stats key of a ticker message.
 * Each value is nullable, so a missing key stays null, and the whole object is null when the
 * ticker has no stats.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class TickerSubscriptionDataStats
    {
        [JsonProperty (PropertyName = "high", NullValueHandling = NullValueHandling.Ignore)]
        public double? High;
        [JsonProperty (PropertyName = "low", NullValueHandling = NullValueHandling.Ignore)]
        public double? Low;
        [JsonProperty (PropertyName = "price_change", NullValueHandling = NullValueHandling.Ignore)]
        public double? PriceChange;
        [JsonProperty (PropertyName = "volume", NullValueHandling = NullValueHandling.Ignore)]
        public double? Volume;


        public TickerSubscriptionDataStats()
        {
            this.High = this.Low = this.PriceChange = this.Volume = null;
        }
    }
}
