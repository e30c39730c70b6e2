/*
 * Builds an index-price request with its method name set and a parameter object already attached,
 * so callers only set IndexInstrumentName.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetIndex Price object (request)
    /// </summary>
    internal sealed class DataGetIndexPriceRequest : BaseRequest
    {
        public DataGetIndexPriceRequest()
        {
            this.Method = "data/getindexprice";
        }

        /// <summary>
        /// Setting this to null omits params entirely rather than making serialization fail.
        /// </summary>
        [JsonProperty("params", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public DataGetIndexPriceParameters Parameters { get; set; } = new DataGetIndexPriceParameters();
    }
}
