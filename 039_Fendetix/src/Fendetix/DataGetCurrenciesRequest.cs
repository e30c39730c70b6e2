/*
 * Builds a "public/get_currencies" request. The constructor also supplies an EmptyRequestParams,
 * so the required "params" member is always present when serialized.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class DataGetCurrenciesRequest : BaseRequest
    {
        public DataGetCurrenciesRequest()
        {
            Method = "public/get_currencies";
            Parameters = new EmptyRequestParams();
        }
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public EmptyRequestParams Parameters;
    }
}
