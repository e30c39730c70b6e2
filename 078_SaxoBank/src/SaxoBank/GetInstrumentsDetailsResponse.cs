/*
 * Serves as the deserialization target for an array of instrument details plus an optional total
 * read from the JSON name "__count". Both members start null and stay null when absent.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class GetInstrumentsDetailsResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "__count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Count { get; set; }

        [JsonProperty(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentDetails[] Data { get; set; }

        #region ctor
        public GetInstrumentsDetailsResponse()
        {
            this.Count = null;
            this.Data = null;
        }
        #endregion
    }
}
