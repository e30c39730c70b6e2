/*
 * Base for paged response types. NextURL holds the "__next" link and stays null when the JSON
 * omits it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal class BaseResponse
    {
        [JsonProperty(PropertyName = "__next", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string NextURL { get; set; }

        protected BaseResponse()
        {
            this.NextURL = null;
        }
    }
}
