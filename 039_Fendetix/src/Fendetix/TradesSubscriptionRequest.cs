/*
 * Builds a public/subscribe request for trades; Parameters is created in the constructor, so it is
 * never null when the request is first filled.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal class TradesSubscriptionRequest : BaseRequest
    {
        [JsonProperty (PropertyName = "params", NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionRequestParams Parameters;


        public TradesSubscriptionRequest()
        {
            this.Method = "public/subscribe";

            this.Parameters = new BaseSubscriptionRequestParams();
        }
    }
}
