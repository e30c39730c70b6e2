/*
 * Holds the option-specific fields of a position as they are read from or written to JSON, with
 * every field nullable so that a key absent from the JSON stays null. MergeWith overlays the
 * non-null fields of another instance onto this one. A sparse instance can therefore update a
 * fuller one without clearing the fields it leaves out.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal sealed class PositionOptionsData
    {
        /// <summary>
        /// Each backing field is null until a value is read or assigned, and null is how the class
        /// marks a value as not present.
        /// </summary>
        private decimal? lowerBarrier;
        private DateTime? expiryDate;
        private ExpiryCut? expiryCut;
        private PutCall? putCall;
        private decimal? upperBarrier;
        private bool? barrierEventOccurred;
        private DateTime? premiumDate;
        private bool? canBeExercised;
        private ExerciseStyle? exerciseStyle;
        private SettlementStyle? settlementStyle;
        private decimal? strike;

        /// <summary>
        /// Required.Default means a missing key is not an error. NullValueHandling.Ignore leaves
        /// the property out of the output when it is null, and skips a JSON null on read, so the
        /// current value stays.
        /// </summary>
        [JsonProperty(PropertyName = "BarrierEventOccurred", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? BarrierEventOccurred
        {
            get { return this.barrierEventOccurred; }
            set { this.barrierEventOccurred = value; }
        }

        [JsonProperty(PropertyName = "CanBeExercised", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanBeExercised
        {
            get { return this.canBeExercised; }
            set { this.canBeExercised = value; }
        }

        /// <summary>
        /// StringEnumConverter reads and writes the enum by member name rather than by number, so
        /// JSON text must match a member name of ExerciseStyle.
        /// </summary>
        [JsonProperty(PropertyName = "ExerciseStyle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public ExerciseStyle? ExerciseStyle
        {
            get { return this.exerciseStyle; }
            set { this.exerciseStyle = value; }
        }

        [JsonProperty(PropertyName = "ExpiryCut", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public ExpiryCut? ExpiryCut
        {
            get { return this.expiryCut; }
            set { this.expiryCut = value; }
        }

        /// <summary>
        /// IsoDateTimeConverter reads and writes this date as an ISO 8601 string instead of the
        /// serializer's default date handling.
        /// </summary>
        [JsonProperty(PropertyName = "ExpiryDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExpiryDate
        {
            get { return this.expiryDate; }
            set { this.expiryDate = value; }
        }

        [JsonProperty(PropertyName = "LowerBarrier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LowerBarrier
        {
            get { return this.lowerBarrier; }
            set { this.lowerBarrier = value; }
        }

        [JsonProperty(PropertyName = "PremiumDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? PremiumDate
        {
            get { return this.premiumDate; }
            set { this.premiumDate = value; }
        }

        [JsonProperty(PropertyName = "PutCall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public PutCall? PutCall
        {
            get { return this.putCall; }
            set { this.putCall = value; }
        }

        [JsonProperty(PropertyName = "SettlementStyle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public SettlementStyle? SettlementStyle
        {
            get { return this.settlementStyle; }
            set { this.settlementStyle = value; }
        }

        [JsonProperty(PropertyName = "Strike", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Strike
        {
            get { return this.strike; }
            set { this.strike = value; }
        }

        [JsonProperty(PropertyName = "UpperBarrier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? UpperBarrier
        {
            get { return this.upperBarrier; }
            set { this.upperBarrier = value; }
        }

        /// <summary>
        /// Setting each field to null matches the default for these types. A freshly built instance
        /// is therefore all-unset, and merging it into another copies nothing.
        /// </summary>
        public PositionOptionsData()
        {
            this.barrierEventOccurred = null;
            this.canBeExercised = null;
            this.exerciseStyle = null;
            this.expiryCut = null;
            this.expiryDate = null;
            this.lowerBarrier = null;
            this.premiumDate = null;
            this.putCall = null;
            this.settlementStyle = null;
            this.strike = null;
            this.upperBarrier = null;
        }

        /// <summary>
        /// Each non-null field of rhs overwrites the matching field here, and each null field of
        /// rhs leaves the current value alone. For example, if this Strike is 1.10 and rhs has
        /// Strike null and PutCall set, Strike stays 1.10 and PutCall takes the rhs value. No merge
        /// can reset a field back to null.
        /// </summary>
        public void MergeWith(PositionOptionsData rhs)
        {
            // A null rhs returns at once and leaves every field unchanged.
            if (rhs == null) return;
            if (rhs.BarrierEventOccurred != null)
                this.BarrierEventOccurred = new bool?(rhs.BarrierEventOccurred.Value);
            if (rhs.CanBeExercised != null)
                this.CanBeExercised = new bool?(rhs.CanBeExercised.Value);
            if (rhs.ExerciseStyle != null)
                this.ExerciseStyle = new ExerciseStyle?(rhs.ExerciseStyle.Value);
            if (rhs.ExpiryCut != null)
                this.ExpiryCut = new ExpiryCut?(rhs.ExpiryCut.Value);
            if (rhs.ExpiryDate != null)
                this.ExpiryDate = new DateTime?(rhs.ExpiryDate.Value);
            if (rhs.LowerBarrier != null)
                this.LowerBarrier = new decimal?(rhs.LowerBarrier.Value);
            if (rhs.PremiumDate != null)
                this.PremiumDate = new DateTime?(rhs.PremiumDate.Value);
            if (rhs.PutCall != null)
                this.PutCall = new PutCall?(rhs.PutCall.Value);
            if (rhs.SettlementStyle != null)
                this.SettlementStyle = new SettlementStyle?(rhs.SettlementStyle.Value);
            if (rhs.Strike != null)
                this.Strike = new decimal?(rhs.Strike.Value);
            if (rhs.UpperBarrier != null)
                this.UpperBarrier = new decimal?(rhs.UpperBarrier.Value);
        }
    }
}
