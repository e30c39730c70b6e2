/*
 * Wraps the index reply. Result stays null when the reply has no result, so check it before
 * reading any index value.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetIndex object (response)
    /// </summary>
    internal sealed class DataGetIndexResponse : BaseResponse
    {
        [JsonProperty("result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public DataGetIndexResult Result;
    }
}
