/*
 * Holds optional detail figures for a quote as nullable decimals that Newtonsoft.Json reads from
 * and writes to the keys in their attributes. Each property only forwards to its backing field, so
 * no value is computed, checked or related to another here. Absent keys leave properties null, and
 * null properties are left out of the written JSON.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PriceInfoDetails
    {
        /// <summary>
        /// Like every member here, this is decimal?. A JSON 500 and a JSON 500.0 both read into a
        /// value equal to 500m, while a JSON null is skipped, so the property stays null.
        /// </summary>
        [JsonProperty(PropertyName = "AskSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? AskSize
        {
            get
            {
                return this.askSize;
            }
            set
            {
                this.askSize = value;
            }
        }

        [JsonProperty(PropertyName = "AskYield", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? AskYield
        {
            get
            {
                return this.askYield;
            }
            set
            {
                this.askYield = value;
            }
        }

        [JsonProperty(PropertyName = "BidSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? BidSize
        {
            get
            {
                return this.bidSize;
            }
            set
            {
                this.bidSize = value;
            }
        }

        /// <summary>
        /// The yields and the sizes for each side are independent keys; any of them may be present
        /// while the others are null.
        /// </summary>
        [JsonProperty(PropertyName = "BidYield", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? BidYield
        {
            get
            {
                return this.bidYield;
            }
            set
            {
                this.bidYield = value;
            }
        }

        [JsonProperty(PropertyName = "LastClose", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LastClose
        {
            get
            {
                return this.lastClose;
            }
            set
            {
                this.lastClose = value;
            }
        }

        /// <summary>
        /// LastTraded and LastTradedSize arrive as separate keys, so either can be present without
        /// the other.
        /// </summary>
        [JsonProperty(PropertyName = "LastTraded", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LastTraded
        {
            get
            {
                return this.lastTraded;
            }
            set
            {
                this.lastTraded = value;
            }
        }

        [JsonProperty(PropertyName = "LastTradedSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LastTradedSize
        {
            get
            {
                return this.lastTradedSize;
            }
            set
            {
                this.lastTradedSize = value;
            }
        }

        [JsonProperty(PropertyName = "Open", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Open
        {
            get
            {
                return this.open;
            }
            set
            {
                this.open = value;
            }
        }

        /// <summary>
        /// Volume is decimal? rather than an integer type, so a fractional volume is kept rather
        /// than rejected or truncated.
        /// </summary>
        [JsonProperty(PropertyName = "Volume", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Volume
        {
            get
            {
                return this.volume;
            }
            set
            {
                this.volume = value;
            }
        }

        /// <summary>
        /// Assignment order here differs from declaration order but has no effect, since each line
        /// only sets an independent field to null.
        /// </summary>
        public PriceInfoDetails()
        {
            this.BidYield = null;
            this.BidSize = null;
            this.AskYield = null;
            this.AskSize = null;
            this.LastTradedSize = null;
            this.LastTraded = null;
            this.LastClose = null;
            this.Volume = null;
            this.Open = null;
        }

        /// <summary>
        /// Private backing fields holding null until set; only the properties above read or write
        /// them.
        /// </summary>
        private decimal? askSize;
        private decimal? askYield;
        private decimal? bidSize;
        private decimal? bidYield;
        private decimal? lastClose;
        private decimal? lastTraded;
        private decimal? lastTradedSize;
        private decimal? open;
        private decimal? volume;
    }
}
