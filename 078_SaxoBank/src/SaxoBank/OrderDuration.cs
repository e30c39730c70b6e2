/*
 * Models an order's duration type and expiry as nullable JSON fields. Sparse updates are merged
 * into an existing instance the same way as in MultiLegOrderDetails, where only values present in
 * the update are copied.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class OrderDuration
    {
        [JsonProperty(PropertyName = "DurationType", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrderDurationType? DurationType { get; set; }

        /// <summary>
        /// Parsed and written by Newtonsoft's IsoDateTimeConverter with its default ISO 8601
        /// format, not the fixed format of IsoDateConverter.
        /// </summary>
        [JsonProperty(PropertyName = "ExpirationDate", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExpirationDate { get; set; }

        [JsonProperty(PropertyName = "ExpirationDateContainsTime", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool? ExpirationDateContainsTime { get; set; }

        [JsonProperty(PropertyName = "ExpirationDateTime", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExpirationDateTime { get; set; }

        public OrderDuration()
        {
            this.DurationType = null;
            this.ExpirationDate = null;
            this.ExpirationDateContainsTime = null;
            this.ExpirationDateTime = null;
        }

        /// <summary>
        /// Copies each field of rhs that has a value. Null fields and a null rhs leave this
        /// instance unchanged, so the expiry cannot be reset to null through a merge.
        /// </summary>
        public void MergeWith(OrderDuration rhs)
        {
            if (rhs == null)
                return;

            if (rhs.DurationType.HasValue == true)
            {
                this.DurationType = rhs.DurationType.Value;
            }
            if (rhs.ExpirationDate.HasValue == true)
            {
                ExpirationDate = rhs.ExpirationDate.Value;
            }
            if (rhs.ExpirationDateContainsTime.HasValue == true)
            {
                ExpirationDateContainsTime = rhs.ExpirationDateContainsTime.Value;
            }
            if (rhs.ExpirationDateTime.HasValue == true)
            {
                ExpirationDateTime = rhs.ExpirationDateTime.Value;
            }
        }
    }
}
