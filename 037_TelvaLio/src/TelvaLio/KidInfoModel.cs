/*
 * One kid entry made of a name and an identifier string, both optional and null when absent from
 * the JSON.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

   internal sealed class KidInfoModel
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string name;

        [JsonProperty("kidId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string kidId;
    }

}
