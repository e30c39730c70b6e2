/*
 * Wraps the reply listing index price names as strings. Result is null when the reply has no
 * result member.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetIndexPriceNames object (response)
    /// </summary>
    internal sealed class FendetixGetIndexPriceNamesResponse : BaseResponse
    {
        [JsonProperty("result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string[] Result { get; set; }
    }
}
