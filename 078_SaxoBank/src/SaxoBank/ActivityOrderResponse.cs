/*
 * Holds one order record from an activity feed as a JSON data object, with every member optional
 * so that partial payloads can be read and written. Newtonsoft.Json maps each public property to a
 * fixed JSON name, leaves null members out of the output and writes most enum members as their
 * names. MergeWith overlays a later, possibly partial, record onto an existing one. It copies only
 * the members that carry a value and merges nested detail objects member by member. A caller can
 * therefore build up one complete view from a sequence of updates by calling MergeWith for each
 * incoming record in arrival order.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal sealed class ActivityOrderResponse
    {
        /// <summary>
        /// Each backing field is read and written only through its matching public property, so the
        /// constructor, MergeWith and the JSON serializer all go through the properties rather than
        /// the fields.
        /// </summary>
        private string agr;

        private decimal ? ags;

        private AssetType ? agt;

        private decimal ? agu;

        private BuySell ? agv;

        private string agw;

        private InstrumentDisplayAndFormat agx;

        private OrderDuration agy;

        private decimal ? agz;

        private InstrumentExchangeDetails aha;

        private string ahb;

        private decimal ? ahc;

        private decimal ? ahd;

        private string ahe;

        private OrderOptionsData ahf;

        private string ahg;

        private OpenOrderRelation ? ahh;

        private OrderType ? ahi;

        private string ahj;

        private decimal ? ahk;

        private string[] ahl;

        private string ahm;

        private OrderStatus ? ahn;

        private OrderSubStatus ? aho;

        private decimal ? ahp;

        private string ahq;

        private decimal ? ahr;

        private decimal ? ahs;

        private long ? aht;

        private DateTime ? ahu;

        private long ? ahv;

        /// <summary>
        /// Every property uses Required.Default, so a missing or null JSON member does not cause an
        /// error when reading. NullValueHandling.Ignore drops the member from the output whenever
        /// it is null, so a freshly constructed instance serializes to an empty object.
        /// </summary>
        [JsonProperty(PropertyName = "AllocationKeyId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AllocationKeyID
        {
            get
            {
                return agr;
            }

            set
            {
                agr = value;
            }
        }

        /// <summary>
        /// The nullable decimal lets an absent amount be told apart from a real zero, and MergeWith
        /// relies on that difference to decide whether to overwrite.
        /// </summary>
        [JsonProperty(PropertyName = "Amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? Amount
        {
            get
            {
                return ags;
            }

            set
            {
                ags = value;
            }
        }

        /// <summary>
        /// StringEnumConverter reads and writes the enum by member name instead of its numeric
        /// value; the same converter is attached to BuySell, OrderType, Status and SubStatus.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName = "AssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AssetType ? AssetType
        {
            get
            {
                return agt;
            }

            set
            {
                agt = value;
            }
        }

        [JsonProperty(PropertyName = "AveragePrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? AveragePrice
        {
            get
            {
                return agu;
            }

            set
            {
                agu = value;
            }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName = "BuySell", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BuySell ? BuySell
        {
            get
            {
                return agv;
            }

            set
            {
                agv = value;
            }
        }

        [JsonProperty(PropertyName = "CorrelationKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CorrelationKey
        {
            get
            {
                return agw;
            }

            set
            {
                agw = value;
            }
        }

        /// <summary>
        /// Nested detail objects such as this one stay null until a payload or MergeWith supplies
        /// them, so callers must null-check before reading their members.
        /// </summary>
        [JsonProperty(PropertyName = "DisplayAndFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentDisplayAndFormat DisplayAndFormat
        {
            get
            {
                return agx;
            }

            set
            {
                agx = value;
            }
        }

        [JsonProperty(PropertyName = "Duration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderDuration Duration
        {
            get
            {
                return agy;
            }

            set
            {
                agy = value;
            }
        }

        [JsonProperty(PropertyName = "ExecutionPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? ExecutionPrice
        {
            get
            {
                return agz;
            }

            set
            {
                agz = value;
            }
        }

        [JsonProperty(PropertyName = "ExchangeInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentExchangeDetails ExchangeInfo
        {
            get
            {
                return aha;
            }

            set
            {
                aha = value;
            }
        }

        [JsonProperty(PropertyName = "ExternalReference", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalReference
        {
            get
            {
                return ahb;
            }

            set
            {
                ahb = value;
            }
        }

        [JsonProperty(PropertyName = "FillAmount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? FillAmount
        {
            get
            {
                return ahc;
            }

            set
            {
                ahc = value;
            }
        }

        [JsonProperty(PropertyName = "FilledAmount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? FilledAmount
        {
            get
            {
                return ahd;
            }

            set
            {
                ahd = value;
            }
        }

        [JsonProperty(PropertyName = "HandledBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HandledBy
        {
            get
            {
                return ahe;
            }

            set
            {
                ahe = value;
            }
        }

        [JsonProperty(PropertyName = "OptionsData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderOptionsData OptionsData
        {
            get
            {
                return ahf;
            }

            set
            {
                ahf = value;
            }
        }

        [JsonProperty(PropertyName = "OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderID
        {
            get
            {
                return ahg;
            }

            set
            {
                ahg = value;
            }
        }

        /// <summary>
        /// Unlike the other enum-typed properties, this one has no StringEnumConverter attribute,
        /// so Newtonsoft's default enum handling applies and it is written as its numeric value.
        /// </summary>
        [JsonProperty(PropertyName = "OrderRelation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OpenOrderRelation ? OrderRelation
        {
            get
            {
                return ahh;
            }

            set
            {
                ahh = value;
            }
        }

        [JsonProperty(PropertyName = "OrderType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderType ? OrderType
        {
            get
            {
                return ahi;
            }

            set
            {
                ahi = value;
            }
        }

        [JsonProperty(PropertyName = "PositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PositionID
        {
            get
            {
                return ahj;
            }

            set
            {
                ahj = value;
            }
        }

        [JsonProperty(PropertyName = "Price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? Price
        {
            get
            {
                return ahk;
            }

            set
            {
                ahk = value;
            }
        }

        /// <summary>
        /// The array is replaced as a whole by MergeWith, never appended to, so a later update's
        /// list fully supersedes the earlier one.
        /// </summary>
        [JsonProperty(PropertyName = "RelatedOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string[] RelatedOrders
        {
            get
            {
                return ahl;
            }

            set
            {
                ahl = value;
            }
        }

        [JsonProperty(PropertyName = "RelatedPositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RelatedPositionID
        {
            get
            {
                return ahm;
            }

            set
            {
                ahm = value;
            }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName = "Status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderStatus ? Status
        {
            get
            {
                return ahn;
            }

            set
            {
                ahn = value;
            }
        }

        [JsonProperty(PropertyName = "SubStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderSubStatus ? SubStatus
        {
            get
            {
                return aho;
            }

            set
            {
                aho = value;
            }
        }

        [JsonProperty(PropertyName = "StopLimitPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? StopLimitPrice
        {
            get
            {
                return ahp;
            }

            set
            {
                ahp = value;
            }
        }

        [JsonProperty(PropertyName = "Symbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Symbol
        {
            get
            {
                return ahq;
            }

            set
            {
                ahq = value;
            }
        }

        [JsonProperty(PropertyName = "TrailingStopDistanceToMarket", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? TrailingStopDistanceToMarket
        {
            get
            {
                return ahr;
            }

            set
            {
                ahr = value;
            }
        }

        [JsonProperty(PropertyName = "TrailingStopStep", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal ? TrailingStopStep
        {
            get
            {
                return ahs;
            }

            set
            {
                ahs = value;
            }
        }

        /// <summary>
        /// A 64-bit nullable integer, so an absent value stays null instead of defaulting to zero.
        /// </summary>
        [JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long ? UIC
        {
            get
            {
                return aht;
            }

            set
            {
                aht = value;
            }
        }

        /// <summary>
        /// Date parsing and formatting for this member are handed to IsoDateConverter rather than
        /// to Newtonsoft's default DateTime handling.
        /// </summary>
        [JsonConverter(typeof(IsoDateConverter))]
        [JsonProperty(PropertyName = "ValueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTime ? ValueDate
        {
            get
            {
                return ahu;
            }

            set
            {
                ahu = value;
            }
        }

        [JsonProperty(PropertyName = "MultilegOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long ? MultilegOrderID
        {
            get
            {
                return ahv;
            }

            set
            {
                ahv = value;
            }
        }

        /// <summary>
        /// Sets every member to null explicitly, so a new instance is the empty starting point for
        /// MergeWith and has no nested objects yet; MergeWith creates those lazily when an update
        /// first supplies them.
        /// </summary>
        public ActivityOrderResponse()
        {
            AllocationKeyID = null;
            Amount = null;
            AssetType = null;
            AveragePrice = null;
            BuySell = null;
            CorrelationKey = null;
            DisplayAndFormat = null;
            Duration = null;
            ExecutionPrice = null;
            ExchangeInfo = null;
            ExternalReference = null;
            FillAmount = null;
            FilledAmount = null;
            HandledBy = null;
            OptionsData = null;
            OrderID = null;
            OrderRelation = null;
            OrderType = null;
            PositionID = null;
            Price = null;
            RelatedOrders = null;
            RelatedPositionID = null;
            Status = null;
            SubStatus = null;
            StopLimitPrice = null;
            Symbol = null;
            TrailingStopDistanceToMarket = null;
            TrailingStopStep = null;
            UIC = null;
            ValueDate = null;
            MultilegOrderID = null;
        }

        /// <summary>
        /// Copies into this instance each member of rhs that holds a value and leaves every other
        /// member unchanged, so a merge can never clear a field back to null or empty. For example,
        /// if this.Price is 10 and rhs.Price is null, Price stays 10; if rhs.Price is 12, Price
        /// becomes 12.
        /// </summary>
        public void MergeWith(ActivityOrderResponse rhs)
        {
            // A null update is a no-op rather than an error, so callers may pass through whatever
            // the deserializer returned.
            if (rhs == null)
            {
                return;
            }

            // Strings are copied only when they are neither null nor empty. An update that sends
            // an empty string therefore keeps the old value: if AllocationKeyID is "k1" and rhs
            // sends "", it stays "k1".
            if (!string.IsNullOrEmpty(rhs.AllocationKeyID))
            {
                AllocationKeyID = rhs.AllocationKeyID;
            }

            // Nullable value members are copied only when HasValue is true. Wrapping Value in a
            // new nullable gives the same result as assigning rhs.Amount directly, because
            // nullable structs are copied by value.
            if (rhs.Amount.HasValue)
            {
                Amount = new decimal ? (rhs.Amount.Value);
            }

            if (rhs.AssetType.HasValue)
            {
                // The this qualifier separates the property from the enum type of the same name,
                // which is also used in the nullable constructor on this line.
                this.AssetType = new AssetType ? (rhs.AssetType.Value);
            }

            if (rhs.AveragePrice.HasValue)
            {
                AveragePrice = new decimal ? (rhs.AveragePrice.Value);
            }

            if (rhs.BuySell.HasValue)
            {
                this.BuySell = new BuySell ? (rhs.BuySell.Value);
            }

            if (!string.IsNullOrEmpty(rhs.CorrelationKey))
            {
                CorrelationKey = rhs.CorrelationKey;
            }

            // Nested objects are merged recursively instead of replaced, so a partial nested
            // update changes only the inner members it carries and keeps the rest.
            if (rhs.DisplayAndFormat != null)
            {
                // An empty target is created on first use so that the nested MergeWith always has
                // a non-null instance to write into; the nested object from rhs itself is never
                // stored here.
                if (this.DisplayAndFormat == null)
                {
                    this.DisplayAndFormat = new InstrumentDisplayAndFormat();
                }

                // The outcome of this call rests entirely on InstrumentDisplayAndFormat.MergeWith,
                // which decides which of its own members count as present.
                this.DisplayAndFormat.MergeWith(rhs.DisplayAndFormat);
            }

            // Follows the same create-if-missing then merge pattern as DisplayAndFormat,
            // delegating the member-level rules to OrderDuration.MergeWith.
            if (rhs.Duration != null)
            {
                if (Duration == null)
                {
                    Duration = new OrderDuration();
                }

                Duration.MergeWith(rhs.Duration);
            }

            if (rhs.ExecutionPrice.HasValue)
            {
                ExecutionPrice = new decimal ? (rhs.ExecutionPrice.Value);
            }

            // Same create-then-merge pattern, delegating to InstrumentExchangeDetails.MergeWith.
            if (rhs.ExchangeInfo != null)
            {
                if (ExchangeInfo == null)
                {
                    ExchangeInfo = new InstrumentExchangeDetails();
                }

                ExchangeInfo.MergeWith(rhs.ExchangeInfo);
            }

            if (!string.IsNullOrEmpty(rhs.ExternalReference))
            {
                ExternalReference = rhs.ExternalReference;
            }

            if (rhs.FillAmount.HasValue)
            {
                FillAmount = new decimal ? (rhs.FillAmount.Value);
            }

            if (rhs.FilledAmount.HasValue)
            {
                FilledAmount = new decimal ? (rhs.FilledAmount.Value);
            }

            if (!string.IsNullOrEmpty(rhs.HandledBy))
            {
                HandledBy = rhs.HandledBy;
            }

            // Same create-then-merge pattern, delegating to OrderOptionsData.MergeWith.
            if (rhs.OptionsData != null)
            {
                if (OptionsData == null)
                {
                    OptionsData = new OrderOptionsData();
                }

                OptionsData.MergeWith(rhs.OptionsData);
            }

            if (!string.IsNullOrEmpty(rhs.OrderID))
            {
                OrderID = rhs.OrderID;
            }

            // OrderType is merged before OrderRelation, but each member is handled on its own, so
            // the order of these blocks does not change the result.
            if (rhs.OrderType.HasValue)
            {
                this.OrderType = new OrderType ? (rhs.OrderType.Value);
            }

            if (rhs.OrderRelation.HasValue)
            {
                OrderRelation = new OpenOrderRelation ? (rhs.OrderRelation.Value);
            }

            if (!string.IsNullOrEmpty(rhs.PositionID))
            {
                PositionID = rhs.PositionID;
            }

            if (rhs.Price.HasValue)
            {
                Price = new decimal ? (rhs.Price.Value);
            }

            // Unlike the strings, the array is tested only for null: an empty array from rhs does
            // replace the existing list. The reference is assigned as it is, so both instances
            // then share the same array object.
            if (rhs.RelatedOrders != null)
            {
                RelatedOrders = rhs.RelatedOrders;
            }

            if (!string.IsNullOrEmpty(rhs.RelatedPositionID))
            {
                RelatedPositionID = rhs.RelatedPositionID;
            }

            if (rhs.Status.HasValue)
            {
                Status = new OrderStatus ? (rhs.Status.Value);
            }

            if (rhs.SubStatus.HasValue)
            {
                SubStatus = new OrderSubStatus ? (rhs.SubStatus.Value);
            }

            if (rhs.StopLimitPrice.HasValue)
            {
                StopLimitPrice = new decimal ? (rhs.StopLimitPrice.Value);
            }

            // If rhs.Symbol is null or "", the existing Symbol is kept; any other string, even one
            // made only of whitespace, overwrites it.
            if (!string.IsNullOrEmpty(rhs.Symbol))
            {
                Symbol = rhs.Symbol;
            }

            if (rhs.TrailingStopDistanceToMarket.HasValue)
            {
                TrailingStopDistanceToMarket = new decimal ? (rhs.TrailingStopDistanceToMarket.Value);
            }

            if (rhs.TrailingStopStep.HasValue)
            {
                TrailingStopStep = new decimal ? (rhs.TrailingStopStep.Value);
            }

            if (rhs.UIC.HasValue)
            {
                UIC = new long ? (rhs.UIC.Value);
            }

            // A ValueDate that is present always replaces the old one, even when it is earlier,
            // because no comparison is made between the two dates.
            if (rhs.ValueDate.HasValue)
            {
                ValueDate = new DateTime ? (rhs.ValueDate.Value);
            }

            // This is the last member copied, and nothing after it depends on the copies made
            // above; a member added to the class also needs its own block here, or merges will
            // silently drop it.
            if (rhs.MultilegOrderID.HasValue)
            {
                MultilegOrderID = new long ? (rhs.MultilegOrderID.Value);
            }
        }
    }
}
