/*
 * Wraps the index-price reply. Result is null whenever the reply carries no result member or a
 * null one.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetIndex Price object (response)
    /// </summary>
    internal sealed class DataGetIndexPriceResponse : BaseResponse
    {
        [JsonProperty("result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public DataGetIndexPriceResponseResult Result { get; set; }
    }
}
