/*
 * Holds the option sensitivities nested under the greeks key of a ticker message, and
 * TickerSubscriptionData reaches them through its Greeks field. Each value is nullable, so a
 * missing key stays null rather than zero.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class TickerSubscriptionDataGreeks
    {
        [JsonProperty (PropertyName = "delta", NullValueHandling = NullValueHandling.Ignore)]
        public double? Delta;
        [JsonProperty (PropertyName = "gamma", NullValueHandling = NullValueHandling.Ignore)]
        public double? Gamma;
        [JsonProperty (PropertyName = "rho", NullValueHandling = NullValueHandling.Ignore)]
        public double? Rho;
        [JsonProperty (PropertyName = "theta", NullValueHandling = NullValueHandling.Ignore)]
        public double? Theta;
        [JsonProperty (PropertyName = "vega", NullValueHandling = NullValueHandling.Ignore)]
        public double? Vega;


        public TickerSubscriptionDataGreeks()
        {
            this.Delta = this.Gamma = this.Theta = this.Vega = this.Rho = null;
        }
    }
}
