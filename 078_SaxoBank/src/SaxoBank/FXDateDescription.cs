/*
 * Describes an FX date as an optional calendar date plus an optional unit and count; it is the
 * element type of both the forward-tenor and the option-expiry responses.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{
    sealed class FXDateDescription
    {
        private DateTime? tenorDate;
        private TenorUnit? unit;
        private long? value;

        /// <summary>
        /// The JSON key is Date while the property is TenorDate, and it uses IsoDateConverter, not
        /// the IsoDateTimeConverter used by the chart types.
        /// </summary>
        [JsonProperty(PropertyName = "Date", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? TenorDate
        {
            get { return tenorDate; }
            set { tenorDate = value; }
        }
        [JsonProperty(PropertyName = "Unit", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TenorUnit? Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        [JsonProperty(PropertyName = "Value", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? Value
        {
            // The accessors need "this." because the setter's implicit parameter is also named
            // value.
            get { return this.value; }
            set { this.value = value; }
        }
        public FXDateDescription()
        {
            TenorDate = default(DateTime?);
            Unit = default(TenorUnit?);
            Value = default(long?);
        }
    }
}
