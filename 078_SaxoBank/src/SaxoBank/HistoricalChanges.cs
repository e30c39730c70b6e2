/*
 * Holds ten nullable decimals named for fixed periods, from daily to five years, each bound to a
 * JSON key of the same name. Newtonsoft.Json sets only the keys it finds with non-null values, so
 * any subset may be present. Serialization writes back only the non-null properties.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class HistoricalChanges
    {
        /// <summary>
        /// The fields are sorted alphabetically, so 1Month sits next to 1Year. The order has no
        /// effect on Newtonsoft.Json, which matches keys by PropertyName.
        /// </summary>
        private decimal? percentChange1Month;
        private decimal? percentChange1Year;
        private decimal? percentChange2Months;
        private decimal? percentChange2Years;
        private decimal? percentChange3Months;
        private decimal? percentChange3Years;
        private decimal? percentChange5Years;
        private decimal? percentChange6Months;
        private decimal? percentChangeDaily;
        private decimal? percentChangeWeekly;

        /// <summary>
        /// The class stores each number exactly as sent, with no scaling, so 2.5 stays 2.5 as a
        /// decimal; whether that means a fraction or a percentage is not fixed here.
        /// </summary>
        [JsonProperty(PropertyName = "PercentChange1Month", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange1Month
        {
            get { return percentChange1Month; }
            set { percentChange1Month = value; }
        }
        [JsonProperty(PropertyName = "PercentChange1Year", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange1Year
        {
            get { return percentChange1Year; }
            set { percentChange1Year = value; }
        }
        [JsonProperty(PropertyName = "PercentChange2Months", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange2Months
        {
            get { return percentChange2Months; }
            set { percentChange2Months = value; }
        }
        [JsonProperty(PropertyName = "PercentChange2Years", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange2Years
        {
            get { return percentChange2Years; }
            set { percentChange2Years = value; }
        }
        [JsonProperty(PropertyName = "PercentChange3Months", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange3Months
        {
            get { return percentChange3Months; }
            set { percentChange3Months = value; }
        }
        [JsonProperty(PropertyName = "PercentChange3Years", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange3Years
        {
            get { return percentChange3Years; }
            set { percentChange3Years = value; }
        }
        /// <summary>
        /// There is no four-year key, so code that loops over periods must use the ten properties
        /// that exist.
        /// </summary>
        [JsonProperty(PropertyName = "PercentChange5Years", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange5Years
        {
            get { return percentChange5Years; }
            set { percentChange5Years = value; }
        }
        [JsonProperty(PropertyName = "PercentChange6Months", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChange6Months
        {
            get { return percentChange6Months; }
            set { percentChange6Months = value; }
        }
        /// <summary>
        /// Daily and Weekly use words rather than digits in their keys, so they do not follow the
        /// number-and-unit pattern of the other eight.
        /// </summary>
        [JsonProperty(PropertyName = "PercentChangeDaily", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChangeDaily
        {
            get { return percentChangeDaily; }
            set { percentChangeDaily = value; }
        }
        [JsonProperty(PropertyName = "PercentChangeWeekly", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public decimal? PercentChangeWeekly
        {
            get { return percentChangeWeekly; }
            set { percentChangeWeekly = value; }
        }
        /// <summary>
        /// All ten properties start null, so a null after deserialization means the key was absent
        /// or null, which differs from a real change of 0.
        /// </summary>
        public HistoricalChanges()
        {
            PercentChange1Month = default(decimal?);
            PercentChange1Year = default(decimal?);
            PercentChange2Months = default(decimal?);
            PercentChange2Years = default(decimal?);
            PercentChange3Months = default(decimal?);
            PercentChange3Years = default(decimal?);
            PercentChange5Years = default(decimal?);
            PercentChange6Months = default(decimal?);
            PercentChangeDaily = default(decimal?);
            PercentChangeWeekly = default(decimal?);
        }
    }
}
