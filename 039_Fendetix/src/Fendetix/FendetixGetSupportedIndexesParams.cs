/*
 * Carries the type filter for a supported-indexes request.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetSupportedIndexes object (parameters)
    /// </summary>
    internal sealed class FendetixGetSupportedIndexesParams : BaseParameters
    {
        /// <summary>
        /// Defaults the filter to all, so an untouched request sends type all. Setting Kind to null
        /// omits the member.
        /// </summary>
        public FendetixGetSupportedIndexesParams()
        {
            this.Kind = "all";
        }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Kind { get; set; }
    }
}
