/*
 * Holds an exchange's description, identifier and open flag as deserialized from JSON. MergeWith
 * overlays a newer, possibly partial copy: non-empty strings and a set IsOpen replace the stored
 * values, while null or empty ones leave them alone.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class InstrumentExchangeDetails
    {
        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "ExchangeId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeID { get; set; }

        [JsonProperty(PropertyName = "IsOpen", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsOpen { get; set; }

        public InstrumentExchangeDetails()
        {
            this.Description = null;
            this.ExchangeID = null;
            this.IsOpen = null;
        }

        /// <summary>
        /// A null rhs is ignored. Only HasValue is tested for IsOpen, so an explicit false still
        /// overwrites and a closed exchange is recorded.
        /// </summary>
        public void MergeWith(InstrumentExchangeDetails rhs)
        {
            if (rhs == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(rhs.Description))
            {
                this.Description = rhs.Description;
            }

            if (!string.IsNullOrEmpty(rhs.ExchangeID))
            {
                this.ExchangeID = rhs.ExchangeID;
            }

            if (rhs.IsOpen.HasValue)
            {
                this.IsOpen = rhs.IsOpen.Value;
            }
        }
    }
}
