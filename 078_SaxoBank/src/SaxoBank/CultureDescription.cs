/*
 * Describes one culture read from JSON, pairing its CultureCode with a display Name. Both keys are
 * optional.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;

    internal sealed class CultureDescription
    {
        public CultureDescription()
        {
            // The chained assignment sets Name to null first, then CultureCode.
            this.CultureCode = this.Name = null;
        }

        [JsonProperty(PropertyName="CultureCode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string CultureCode { get; set; }

        [JsonProperty(PropertyName="Name", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
