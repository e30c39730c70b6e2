/*
 * Extends BaseResponse with the list of cultures found under the reply's Data key.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;

    internal sealed class GetAllCulturesResponse : BaseResponse
    {
        public GetAllCulturesResponse()
        {
            this.Cultures = null;
        }

        /// <summary>
        /// A missing or null Data key leaves this null, not empty.
        /// </summary>
        [JsonProperty(PropertyName="Data", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public CultureDescription[] Cultures { get; set; }
    }
}
