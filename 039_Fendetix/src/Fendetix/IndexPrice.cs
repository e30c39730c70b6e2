/*
 * Json.NET shapes for an index price subscription notification. IndexPriceSubscriptionParams adds
 * a data object to the base subscription params, and that object holds the index name, price and
 * timestamp. Every field is optional: a missing JSON property leaves it null, and null fields are
 * left out when serializing.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class IndexPriceSubscriptionData
    {
        [JsonProperty( PropertyName = "index_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string IndexName;

        [JsonProperty( PropertyName = "price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public double? Price;

        [JsonProperty( PropertyName = "timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public ulong? Timestamp;

        public IndexPriceSubscriptionData()
        {
            IndexName = null;
            Price = null;
            Timestamp = null;
        }
    }

    internal sealed class IndexPriceSubscriptionParams : BaseSubscriptionParams
    {
        [JsonProperty( PropertyName = "data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public IndexPriceSubscriptionData Data;

        public IndexPriceSubscriptionParams()
        {
            Data = null;
        }
    }
}
