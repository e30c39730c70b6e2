/*
 * Extends PositionResponse with two deletion flags. Each flag is read from its own JSON key,
 * "Meta_deleted" or "__meta_deleted".
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PositionStreamingEntry : PositionResponse
    {
        private bool? metaDeleted;
        private bool? metaDeleted2;

        [JsonProperty(PropertyName = "Meta_deleted", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? MetaDeleted
        {
            get { return this.metaDeleted; }
            set { this.metaDeleted = value; }
        }

        /// <summary>
        /// The two flags are kept apart and never combined here, so code testing for deletion has
        /// to look at both.
        /// </summary>
        [JsonProperty(PropertyName = "__meta_deleted", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? MetaDeleted2
        {
            get { return this.metaDeleted2; }
            set { this.metaDeleted2 = value; }
        }

        public PositionStreamingEntry()
        {
            this.metaDeleted = null;
            this.metaDeleted2 = null;
        }
    }
}
