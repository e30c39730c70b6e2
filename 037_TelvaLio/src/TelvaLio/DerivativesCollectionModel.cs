/*
 * Wraps the derivatives classes array under the "classes" key, left null when absent.
 */
using Newtonsoft.Json;

namespace TelvaLio
{

   internal sealed class DerivativesCollectionModel
    {
        [JsonProperty("classes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DerivativesClassInfoModel[] classes;
    }

}
