/*
 * Extends BaseResponse with the list of countries found under the reply's Data key.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;

    internal sealed class GetAllCountriesResponse : BaseResponse
    {
        public GetAllCountriesResponse()
        {
            this.Countries = null;
        }

        /// <summary>
        /// A missing or null Data key leaves this null, not empty.
        /// </summary>
        [JsonProperty(PropertyName="Data", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public CountryDescription[] Countries { get; set; }
    }
}
