/*
 * Carries option expiry dates under the JSON key Data, exposed as Expiries, with an optional
 * MaxRows, and mirrors the forward-tenor response with the same FXDateDescription element type.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class GetAllFXOptionExpiriesResponse : BaseResponse
    {
        private FXDateDescription[] expiries;
        private long? maxRows;

        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FXDateDescription[] Expiries
        {
            get { return expiries; }
            set { expiries = value; }
        }
        [JsonProperty(PropertyName = "MaxRows", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? MaxRows
        {
            get { return maxRows; }
            set { maxRows = value; }
        }
        /// <summary>
        /// Both properties start null, so a missing Data key leaves Expiries null rather than
        /// empty.
        /// </summary>
        public GetAllFXOptionExpiriesResponse()
        {
            Expiries = null;
            MaxRows = default(long?);
        }
    }
}
