/*
 * Wraps the supported-indexes reply as an array of names. Result is null when the reply has no
 * result member.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetSupportedIndexes object (response)
    /// </summary>
    internal sealed class FendetixGetSupportedIndexesResponse : BaseResponse
    {
        [JsonProperty("result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string[] Result { get; set; }
    }
}
