/*
 * Carries the single index_name parameter. With nulls ignored, a null name drops the member from
 * the serialized params.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetIndex Price object (parameters)
    /// </summary>
    internal sealed class DataGetIndexPriceParameters
    {
        [JsonProperty("index_name", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string IndexInstrumentName { get; set; }
    }
}
