/*
 * Builds a supported-indexes request. The property initializer creates the parameter object, so
 * its filter already defaults to all.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetSupportedIndexes object (request)
    /// </summary>
    internal sealed class FendetixGetSupportedIndexesRequest : BaseRequest
    {
        public FendetixGetSupportedIndexesRequest()
        {
            this.Method = "data/getsupportedindexes";
        }

        /// <summary>
        /// Assigning null here makes serialization throw instead of omitting params.
        /// </summary>
        [JsonProperty("params", Required = Required.Always)]
        public FendetixGetSupportedIndexesParams Parameters { get; set; } = new FendetixGetSupportedIndexesParams();
    }
}
