/*
 * Builds the JSON body that opens a positions subscription: the query arguments, context and
 * reference identifiers, format, refresh rate, tag and a "$top" row limit. The constructor that
 * takes a context ID also assigns a fresh reference ID. RefreshReferenceID later swaps that ID for
 * a new one, so the same request object can be sent again under another reference. Properties left
 * null are dropped from the serialized JSON.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PositionsSubscriptionRequest
    {
        private long? _Top;
        private PositionRequest _Arguments;
        private string _ContextID;
        private string _Format;
        private string _ReferenceID;
        private long? _RefreshRate;
        private string _Tag;

        [JsonProperty(PropertyName = "$top", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Top
        {
            get => _Top;
            set => _Top = value;
        }

        [JsonProperty(PropertyName = "Arguments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionRequest Arguments
        {
            get => _Arguments;
            set => _Arguments = value;
        }

        [JsonProperty(PropertyName = "ContextId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContextID
        {
            get => _ContextID;
            set => _ContextID = value;
        }

        [JsonProperty(PropertyName = "Format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Format
        {
            get => _Format;
            set => _Format = value;
        }

        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get => _ReferenceID;
            set => _ReferenceID = value;
        }

        [JsonProperty(PropertyName = "RefreshRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? RefreshRate
        {
            get => _RefreshRate;
            set => _RefreshRate = value;
        }

        [JsonProperty(PropertyName = "Tag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        public PositionsSubscriptionRequest()
        {
            this._Top = default;
            this._Arguments = default;
            this._ContextID = default;
            this._Format = default;
            this._ReferenceID = default;
            this._RefreshRate = default;
            this._Tag = default;
        }

        /// <summary>
        /// The reference ID comes from a new GUID written in the "N" format, which is 32 hex digits
        /// with no hyphens. Two requests built for the same context therefore still get different
        /// references.
        /// </summary>
        public PositionsSubscriptionRequest(string contextID)
        {
            this._Top = default;
            this._Arguments = default;
            this._ContextID = contextID;
            this._Format = default;
            var ID = System.Guid.NewGuid();
            this._ReferenceID = $"{ID:N}";
            this._RefreshRate = default;
            this._Tag = default;
        }

        /// <summary>
        /// Replaces only the reference ID; the context ID and all other settings stay. The new GUID
        /// uses the default "D" format of 36 characters with hyphens, unlike the unhyphenated form
        /// the context-ID constructor writes.
        /// </summary>
        public void RefreshReferenceID()
        {
            var ID = System.Guid.NewGuid();
            this._ReferenceID = $"{ID}";
        }
    }
}
