/*
 * Carries forward tenor dates under the JSON key Data, exposed as Tenors, with an optional
 * MaxRows; it shares its element type with the option-expiry response.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class GetAllFXForwardTenorDatesResponse : BaseResponse
    {
        private FXDateDescription[] tenors;
        private long? maxRows;

        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FXDateDescription[] Tenors
        {
            get { return tenors; }
            set { tenors = value; }
        }
        /// <summary>
        /// MaxRows is only stored; no code here limits Tenors to that many entries.
        /// </summary>
        [JsonProperty(PropertyName = "MaxRows", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? MaxRows
        {
            get { return maxRows; }
            set { maxRows = value; }
        }
        public GetAllFXForwardTenorDatesResponse()
        {
            Tenors = null;
            MaxRows = default(long?);
        }
    }
}
