/*
 * Carries one instrument's optional pricing and contract details as a plain data object that
 * Newtonsoft.Json fills from JSON, and writes back to JSON, under the key named in each property's
 * attribute. Every value is nullable and starts as null. A key absent from the JSON leaves its
 * property null, and a null property is left out when the object is serialized. Each property only
 * stores into or returns its private backing field, with no checks, conversions or links between
 * values. The date properties also pass through IsoDateConverter, so callers must test HasValue
 * before using any value.
 */
using Newtonsoft.Json;
using System;

namespace SaxoBank
{
    /// <summary>
    /// Declared internal and sealed, so the type is visible only inside this assembly and cannot be
    /// subclassed; it holds values and has no behavior of its own.
    /// </summary>
    internal sealed class InstrumentPriceDetails
    {
        /// <summary>
        /// Required.Default lets the key be missing or null during deserialization without an
        /// error. NullValueHandling.Ignore omits the key on output while the value is null. The
        /// same attribute pattern repeats on every property in this class.
        /// </summary>
        [JsonProperty(PropertyName = "AccruedInterest", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? AccruedInterest
        {
            get
            {
                // Returns the backing field unchanged; no default is substituted, so null means
                // the value was never received or was cleared by a caller.
                return this.accruedInterest;
            }
            set
            {
                // Stores any value, including zero, a negative amount or null, without validation;
                // every other setter in this class behaves the same way.
                this.accruedInterest = value;
            }
        }

        [JsonProperty(PropertyName = "CfdBorrowingCost", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CfdBorrowingCost
        {
            get
            {
                return this.cfdBorrowingCost;
            }
            set
            {
                this.cfdBorrowingCost = value;
            }
        }

        [JsonProperty(PropertyName = "CfdHardToFinanceRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CfdHardToFinanceRate
        {
            get
            {
                return this.cfdHardToFinanceRate;
            }
            set
            {
                this.cfdHardToFinanceRate = value;
            }
        }

        /// <summary>
        /// A bool? has three states: true, false, and null when the key was absent.
        /// GetValueOrDefault() turns an absent value into false, which then cannot be told apart
        /// from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "CfdPriceAdjustment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CfdPriceAdjustment
        {
            get
            {
                return this.cfdPriceAdjustment;
            }
            set
            {
                this.cfdPriceAdjustment = value;
            }
        }

        /// <summary>
        /// The C# name is DMA but the JSON key is "Dma". Output always uses "Dma", and Json.NET
        /// matches the key without regard to case when reading by default.
        /// </summary>
        [JsonProperty(PropertyName = "Dma", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? DMA
        {
            get
            {
                return this.dma;
            }
            set
            {
                this.dma = value;
            }
        }

        /// <summary>
        /// decimal? keeps values such as 0.1 exact in base ten when Json.NET parses the number, so
        /// sums and comparisons of prices do not pick up binary rounding error.
        /// </summary>
        [JsonProperty(PropertyName = "EstPriceBuy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? EstPriceBuy
        {
            get
            {
                return this.estPriceBuy;
            }
            set
            {
                this.estPriceBuy = value;
            }
        }

        [JsonProperty(PropertyName = "EstPriceSell", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? EstPriceSell
        {
            get
            {
                return this.estPriceSell;
            }
            set
            {
                this.estPriceSell = value;
            }
        }

        /// <summary>
        /// IsoDateConverter, not the serializer's own date handling, converts this value to and
        /// from JSON. Every DateTime? property in this class carries the same converter. When the
        /// date is null the property is skipped on write because of NullValueHandling.Ignore.
        /// </summary>
        [JsonProperty(PropertyName = "ExpiryDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? ExpiryDate
        {
            get
            {
                return this.expiryDate;
            }
            set
            {
                this.expiryDate = value;
            }
        }

        /// <summary>
        /// The far-leg and near-leg dates are independent fields; nothing here requires both to be
        /// present or the near date to fall before the far date.
        /// </summary>
        [JsonProperty(PropertyName = "ForwardDateFarLeg", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? ForwardDateFarLeg
        {
            get
            {
                return this.forwardDateFarLeg;
            }
            set
            {
                this.forwardDateFarLeg = value;
            }
        }

        [JsonProperty(PropertyName = "ForwardDateNearLeg", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? ForwardDateNearLeg
        {
            get
            {
                return this.forwardDateNearLeg;
            }
            set
            {
                this.forwardDateNearLeg = value;
            }
        }

        [JsonProperty(PropertyName = "IndexRatio", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndexRatio
        {
            get
            {
                return this.indexRatio;
            }
            set
            {
                this.indexRatio = value;
            }
        }

        /// <summary>
        /// Null here means the open or closed state was not supplied, and code that needs a
        /// definite answer has to choose how to treat it.
        /// </summary>
        [JsonProperty(PropertyName = "IsMarketOpen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsMarketOpen
        {
            get
            {
                return this.isMarketOpen;
            }
            set
            {
                this.isMarketOpen = value;
            }
        }

        /// <summary>
        /// LowerBarrier and UpperBarrier are stored separately and no ordering between them is
        /// enforced, so code that relies on lower ≤ upper has to check it itself.
        /// </summary>
        [JsonProperty(PropertyName = "LowerBarrier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LowerBarrier
        {
            get
            {
                return this.lowerBarrier;
            }
            set
            {
                this.lowerBarrier = value;
            }
        }

        [JsonProperty(PropertyName = "MidForwardPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MidForwardPrice
        {
            get
            {
                return this.midForwardPrice;
            }
            set
            {
                this.midForwardPrice = value;
            }
        }

        [JsonProperty(PropertyName = "MidSpotPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MidSpotPrice
        {
            get
            {
                return this.midSpotPrice;
            }
            set
            {
                this.midSpotPrice = value;
            }
        }

        [JsonProperty(PropertyName = "MidYield", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MidYield
        {
            get
            {
                return this.midYield;
            }
            set
            {
                this.midYield = value;
            }
        }

        [JsonProperty(PropertyName = "NoticeDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? NoticeDate
        {
            get
            {
                return this.noticeDate;
            }
            set
            {
                this.noticeDate = value;
            }
        }

        /// <summary>
        /// Paid and received CFD interest are two independent values; the class neither nets them
        /// against each other nor enforces a sign on either.
        /// </summary>
        [JsonProperty(PropertyName = "PaidCfdInterest", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? PaidCfdInterest
        {
            get
            {
                return this.paidCfdInterest;
            }
            set
            {
                this.paidCfdInterest = value;
            }
        }

        [JsonProperty(PropertyName = "ReceivedCfdInterest", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? ReceivedCfdInterest
        {
            get
            {
                return this.receivedCfdInterest;
            }
            set
            {
                this.receivedCfdInterest = value;
            }
        }

        [JsonProperty(PropertyName = "ShortTradeDisabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShortTradeDisabled
        {
            get
            {
                return this.shortTradeDisabled;
            }
            set
            {
                this.shortTradeDisabled = value;
            }
        }

        /// <summary>
        /// SpotAsk and SpotBid are set independently, so one may be null while the other has a
        /// value. A spread computed as SpotAsk - SpotBid uses lifted nullable arithmetic: 1.1012 -
        /// 1.1010 gives 0.0002, but 1.1012 - null gives null.
        /// </summary>
        [JsonProperty(PropertyName = "SpotAsk", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? SpotAsk
        {
            get
            {
                return this.spotAsk;
            }
            set
            {
                this.spotAsk = value;
            }
        }

        [JsonProperty(PropertyName = "SpotBid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? SpotBid
        {
            get
            {
                return this.spotBid;
            }
            set
            {
                this.spotBid = value;
            }
        }

        [JsonProperty(PropertyName = "SpotDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? SpotDate
        {
            get
            {
                return this.spotDate;
            }
            set
            {
                this.spotDate = value;
            }
        }

        [JsonProperty(PropertyName = "StrikePrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? StrikePrice
        {
            get
            {
                return this.strikePrice;
            }
            set
            {
                this.strikePrice = value;
            }
        }

        /// <summary>
        /// The same rule applies to SwapAsk and SwapBid: each may be present without the other, and
        /// arithmetic on them yields null whenever either is missing.
        /// </summary>
        [JsonProperty(PropertyName = "SwapAsk", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? SwapAsk
        {
            get
            {
                return this.swapAsk;
            }
            set
            {
                this.swapAsk = value;
            }
        }

        [JsonProperty(PropertyName = "SwapBid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? SwapBid
        {
            get
            {
                return this.swapBid;
            }
            set
            {
                this.swapBid = value;
            }
        }

        [JsonProperty(PropertyName = "UpperBarrier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? UpperBarrier
        {
            get
            {
                return this.upperBarrier;
            }
            set
            {
                this.upperBarrier = value;
            }
        }

        [JsonProperty(PropertyName = "ValueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? ValueDate
        {
            get
            {
                return this.valueDate;
            }
            set
            {
                this.valueDate = value;
            }
        }

        /// <summary>
        /// Sets every property to null, the value the nullable fields already hold by default. A
        /// fresh instance therefore serializes to the empty object {}, because
        /// NullValueHandling.Ignore drops each null.
        /// </summary>
        public InstrumentPriceDetails()
        {
            this.AccruedInterest = null;
            this.CfdBorrowingCost = null;
            this.CfdHardToFinanceRate = null;
            this.CfdPriceAdjustment = null;
            this.DMA = null;
            this.EstPriceBuy = null;
            this.EstPriceSell = null;
            this.ExpiryDate = null;
            this.ForwardDateFarLeg = null;
            this.ForwardDateNearLeg = null;
            this.IndexRatio = null;
            this.IsMarketOpen = null;
            this.LowerBarrier = null;
            this.MidForwardPrice = null;
            this.MidSpotPrice = null;
            this.MidYield = null;
            this.NoticeDate = null;
            this.PaidCfdInterest = null;
            this.ReceivedCfdInterest = null;
            this.ShortTradeDisabled = null;
            this.SpotAsk = null;
            this.SpotBid = null;
            this.SpotDate = null;
            this.StrikePrice = null;
            this.SwapAsk = null;
            this.SwapBid = null;
            this.UpperBarrier = null;
            this.ValueDate = null;
        }

        /// <summary>
        /// One backing field per property, with the property's exact type. Json.NET reaches them
        /// only through the properties, since the attributes sit on the properties and these fields
        /// are private.
        /// </summary>
        private decimal? accruedInterest;
        private decimal? cfdBorrowingCost;
        private decimal? cfdHardToFinanceRate;
        private bool? cfdPriceAdjustment;
        private bool? dma;
        private decimal? estPriceBuy;
        private decimal? estPriceSell;
        private DateTime? expiryDate;
        private DateTime? forwardDateFarLeg;
        private DateTime? forwardDateNearLeg;
        private decimal? indexRatio;
        private bool? isMarketOpen;
        private decimal? lowerBarrier;
        private decimal? midForwardPrice;
        private decimal? midSpotPrice;
        private decimal? midYield;
        private DateTime? noticeDate;
        private decimal? paidCfdInterest;
        private decimal? receivedCfdInterest;
        private bool? shortTradeDisabled;
        private decimal? spotAsk;
        private decimal? spotBid;
        private DateTime? spotDate;
        private decimal? strikePrice;
        private decimal? swapAsk;
        private decimal? swapBid;
        private decimal? upperBarrier;
        private DateTime? valueDate;
    }
}
