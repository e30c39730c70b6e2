/*
 * Builds a public/subscribe request for ticker data; the parameters object exists from
 * construction, so callers can fill it directly.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal class TickerSubscriptionRequest : BaseRequest
    {
        [JsonProperty (PropertyName = "params", NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionRequestParams Parameters;


        public TickerSubscriptionRequest()
        {
            this.Method = "public/subscribe";

            this.Parameters = new BaseSubscriptionRequestParams();
        }
    }
}
