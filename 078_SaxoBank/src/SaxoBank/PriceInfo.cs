/*
 * Holds four optional price statistics as nullable decimals that Newtonsoft.Json maps to the JSON
 * keys in their attributes. Absent keys stay null, and null values are omitted on output.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PriceInfo
    {
        /// <summary>
        /// High and Low are not checked against each other, so a High below Low is accepted as
        /// given.
        /// </summary>
        [JsonProperty(PropertyName = "High", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? High
        {
            get
            {
                return this.high;
            }
            set
            {
                this.high = value;
            }
        }

        [JsonProperty(PropertyName = "Low", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Low
        {
            get
            {
                return this.low;
            }
            set
            {
                this.low = value;
            }
        }

        /// <summary>
        /// NetChange and PercentChange are stored as received. Nothing here derives one from the
        /// other or from High and Low, so they may disagree.
        /// </summary>
        [JsonProperty(PropertyName = "NetChange", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? NetChange
        {
            get
            {
                return this.netChange;
            }
            set
            {
                this.netChange = value;
            }
        }

        [JsonProperty(PropertyName = "PercentChange", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? PercentChange
        {
            get
            {
                return this.percentChange;
            }
            set
            {
                this.percentChange = value;
            }
        }

        /// <summary>
        /// Every value starts null, so an unfilled instance serializes as the empty object {}.
        /// </summary>
        public PriceInfo()
        {
            this.High = null;
            this.Low = null;
            this.NetChange = null;
            this.PercentChange = null;
        }

        private decimal? high;
        private decimal? low;
        private decimal? netChange;
        private decimal? percentChange;
    }
}
