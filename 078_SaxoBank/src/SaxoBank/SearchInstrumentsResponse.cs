/*
 * Carries instrument search results under the JSON key Data as SearchInstrumentsDescription
 * entries; Results stays null when the key is absent.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class SearchInstrumentsResponse : BaseResponse
    {
        private SearchInstrumentsDescription[] results;

        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public SearchInstrumentsDescription[] Results
        {
            get { return results; }
            set { results = value; }
        }
        public SearchInstrumentsResponse()
        {
            Results = null;
        }
    }
}
