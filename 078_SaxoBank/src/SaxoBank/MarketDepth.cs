/*
 * Holds a market depth snapshot for Newtonsoft.Json: six decimal arrays for the ask and bid sides,
 * two counts and a flag, each mapped to the JSON key in its attribute. Every member starts null,
 * and a null member is dropped when the object is serialized. The properties pass array references
 * straight through, so the object and whoever set or read an array share the same instance.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class MarketDepth
    {
        /// <summary>
        /// A missing key leaves the array null rather than empty, so callers must test for null
        /// before reading Length. An empty JSON array [] gives a zero-length array instead.
        /// </summary>
        [JsonProperty(PropertyName = "Ask", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal[] Ask
        {
            get
            {
                // The stored array itself is returned, not a copy, so writing an element through
                // this getter changes the snapshot seen by every other holder of the object.
                return this.ask;
            }
            set
            {
                this.ask = value;
            }
        }

        /// <summary>
        /// No length relation between Ask, AskOrders and AskSize is checked here. A caller that
        /// indexes one array by a position taken from another must compare their lengths itself;
        /// the bid-side arrays are the same.
        /// </summary>
        [JsonProperty(PropertyName = "AskOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal[] AskOrders
        {
            get
            {
                return this.askOrders;
            }
            set
            {
                this.askOrders = value;
            }
        }

        [JsonProperty(PropertyName = "AskSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal[] AskSize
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

        [JsonProperty(PropertyName = "Bid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal[] Bid
        {
            get
            {
                return this.bid;
            }
            set
            {
                this.bid = value;
            }
        }

        [JsonProperty(PropertyName = "BidOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal[] BidOrders
        {
            get
            {
                return this.bidOrders;
            }
            set
            {
                this.bidOrders = value;
            }
        }

        [JsonProperty(PropertyName = "BidSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal[] BidSize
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
        /// The C# names NumberOfBids and NumberOfOffers differ from the JSON keys "NoOfBids" and
        /// "NoOfOffers"; output always uses the keys in the attributes.
        /// </summary>
        [JsonProperty(PropertyName = "NoOfBids", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? NumberOfBids
        {
            get
            {
                return this.numberOfBids;
            }
            set
            {
                this.numberOfBids = value;
            }
        }

        [JsonProperty(PropertyName = "NoOfOffers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? NumberOfOffers
        {
            get
            {
                return this.numberOfOffers;
            }
            set
            {
                this.numberOfOffers = value;
            }
        }

        /// <summary>
        /// Null, true and false are three distinct states here. Nothing ties this flag to whether
        /// the order-count arrays are filled.
        /// </summary>
        [JsonProperty(PropertyName = "UsingOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? UsingOrders
        {
            get
            {
                return this.usingOrders;
            }
            set
            {
                this.usingOrders = value;
            }
        }

        /// <summary>
        /// Sets every member to null, so an unfilled instance serializes as the empty object {};
        /// the order of assignments has no effect.
        /// </summary>
        public MarketDepth()
        {
            this.AskSize = null;
            this.AskOrders = null;
            this.Ask = null;
            this.BidSize = null;
            this.BidOrders = null;
            this.Bid = null;
            this.NumberOfOffers = null;
            this.NumberOfBids = null;
            this.UsingOrders = null;
        }

        private decimal[] ask;
        private decimal[] askOrders;
        private decimal[] askSize;
        private decimal[] bid;
        private decimal[] bidOrders;
        private decimal[] bidSize;
        private long? numberOfBids;
        private long? numberOfOffers;
        private bool? usingOrders;
    }
}
