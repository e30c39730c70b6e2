/*
 * Models a multi-leg order's details as nullable JSON fields and lets a partial update be folded
 * into an existing instance. The constructor starts every field null. MergeWith then copies over
 * only the fields the incoming object carries, so sparse updates can be applied one after another
 * to build up the current state. Enum fields are read and written as their member names via
 * StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class MultiLegOrderDetails
    {
        [JsonProperty(PropertyName = "Amount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Amount
        {
            get; set;
        }

        /// <summary>
        /// Serialized as the enum member name rather than its number. A name with no matching
        /// member fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "BuySell", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BuySell? BuySell { get; set; }

        [JsonProperty(PropertyName = "CurrentPrice", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? CurrentPrice { get; set; }

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "DistanceToMarket", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? DistanceToMarket { get; set; }

        [JsonProperty(PropertyName = "FilledAmount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? FilledAmount { get; set; }

        [JsonProperty(PropertyName = "LegCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? LegCount { get; set; }
        
        [JsonProperty(PropertyName = "MultiLegOrderId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string MultiLegOrderID { get; set; }

        [JsonProperty(PropertyName = "Price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? Price { get; set; }

        [JsonProperty(PropertyName = "StrategyType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OptionsStrategyType? StrategyType { get; set; }

        public MultiLegOrderDetails()
        {
            this.Amount = null;
            this.BuySell = null;
            this.CurrentPrice = null;
            this.Description = null;
            this.DistanceToMarket = null;
            this.FilledAmount = null;
            this.LegCount = null;
            this.MultiLegOrderID = null;
            this.Price = null;
            this.StrategyType = null;
        }

        
        /// <summary>
        /// Overwrites fields of this instance with the non-null values of rhs, and a null rhs
        /// changes nothing. A field can never be cleared this way: if this.Price is 10 and rhs has
        /// a null Price and an Amount of 5, Price stays 10 and Amount becomes 5.
        /// </summary>
        public void MergeWith(MultiLegOrderDetails rhs)
        {
            if (rhs == null)
                return;

            if (rhs.Amount.HasValue == true)
            {
                this.Amount = rhs.Amount.Value;
            }
            if (rhs.BuySell.HasValue == true)
            {
                this.BuySell = rhs.BuySell.Value;
            }
            if (rhs.CurrentPrice.HasValue == true)
            {
                CurrentPrice = rhs.CurrentPrice.Value;
            }
            // Strings count as missing when empty as well as when null, so an empty Description
            // never overwrites an existing one.
            if (!string.IsNullOrEmpty(rhs.Description))
            {
                Description = rhs.Description;
            }
            if (rhs.DistanceToMarket.HasValue == true)
            {
                DistanceToMarket = rhs.DistanceToMarket.Value;
            }
            if (rhs.FilledAmount.HasValue == true)
            {
                FilledAmount = rhs.FilledAmount.Value;
            }
            if (rhs.LegCount.HasValue == true)
            {
                LegCount = rhs.LegCount.Value;
            }
            // The same empty-string rule as Description applies, so an existing order ID survives
            // an update that omits it.
            if (!string.IsNullOrEmpty(rhs.MultiLegOrderID))
            {
                MultiLegOrderID = rhs.MultiLegOrderID;
            }
            if (rhs.Price.HasValue == true)
            {
                Price = rhs.Price.Value;
            }
            if (rhs.StrategyType.HasValue == true)
            {
                StrategyType = rhs.StrategyType.Value;
            }
        }
    }
}
