/*
 * Top-level response for a derivatives query: the class collection plus paging, a total count and
 * metadata, each optional and left null when its key is missing or null.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

   internal sealed class DerivativesResponseModel
    {
        [JsonProperty("derivativesCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DerivativesCollectionModel derivativesCollection;

        [JsonProperty("paging", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingModel paging;

        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? count;

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

}
