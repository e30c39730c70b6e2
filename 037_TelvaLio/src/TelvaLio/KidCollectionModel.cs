/*
 * Holds the array of kid entries under the "kids" JSON key.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

   internal sealed class KidCollectionModel
    {
        [JsonProperty("kids", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public KidInfoModel[] kids;
    }

}
