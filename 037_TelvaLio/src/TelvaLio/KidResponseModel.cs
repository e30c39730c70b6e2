/*
 * Top-level kid response holding the kid collection and metadata; unlike the derivatives and
 * orders responses, it carries no paging or count.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

    internal sealed class KidResponseModel
    {
        [JsonProperty("kidCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public KidCollectionModel kidCollection;

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

}
