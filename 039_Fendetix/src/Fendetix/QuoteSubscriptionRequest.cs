/*
 * Builds a public/subscribe request; Parameters is created at once, so callers can fill it without
 * first checking for null.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal class QuoteSubscriptionRequest : BaseRequest
    {
        [JsonProperty (PropertyName = "params", NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionRequestParams Parameters;


        public QuoteSubscriptionRequest()
        {
            this.Method = "public/subscribe";

            this.Parameters = new BaseSubscriptionRequestParams();
        }
    }
}
