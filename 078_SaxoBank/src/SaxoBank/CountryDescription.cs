/*
 * Describes one country as it arrives in a JSON reply, mapping the short keys A3 and Numeric to
 * longer property names. All four values are optional and start null.
 */
namespace SaxoBank
{
    using Newtonsoft.Json;

    internal sealed partial class CountryDescription
    {
        public CountryDescription()
        {
            // The null held in str is shared by CountryCode and ISO3LettersCode, so both start
            // null like the other two properties.
            string str = null;
            this.Name = null;
            this.CountryCode = str;
            this.ISO3LettersCode = str;
            this.NumericCountryCode = null;
        }

        [JsonProperty(PropertyName="A3", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string ISO3LettersCode { get; set; }

        [JsonProperty(PropertyName="CountryCode", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string CountryCode { get; set; }

        [JsonProperty(PropertyName="Name", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName="Numeric", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public long? NumericCountryCode { get; set; }
    }
}
