/*
 * Carries the array of currency details under the JSON key Data, together with an optional
 * TotalCount; nothing here checks that TotalCount equals Pairs.Length.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class GetAllFXCurrencyPairsResponse : BaseResponse
    {
        private CurrencyPairDetails[] pairs;
        private long? totalCount;

        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public CurrencyPairDetails[] Pairs
        {
            get { return pairs; }
            set { pairs = value; }
        }
        [JsonProperty(PropertyName = "TotalCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }
        /// <summary>
        /// Both properties start null, so a missing Data key leaves Pairs null rather than empty.
        /// </summary>
        public GetAllFXCurrencyPairsResponse()
        {
            Pairs = null;
            TotalCount = default(long?);
        }
    }
}
