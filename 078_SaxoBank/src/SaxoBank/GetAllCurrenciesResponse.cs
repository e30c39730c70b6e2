/*
 * Extends BaseResponse with the list of currencies found under the reply's Data key.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;

    internal sealed class GetAllCurrenciesResponse : BaseResponse
    {
        public GetAllCurrenciesResponse()
        {
            this.Currencies = null;
        }

        /// <summary>
        /// A missing or null Data key leaves this null, not empty.
        /// </summary>
        [JsonProperty(PropertyName="Data", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public CurrencyDescription[] Currencies { get; set; }
    }
}
