/*
 * Models the reply to a positions subscription request as read from JSON through Newtonsoft. It
 * has fields that mirror the request's context and reference identifiers, format, refresh rate and
 * tag. It also carries the subscription state, an inactivity timeout and an initial Snapshot page
 * of positions shaped like ListResultPositionResponse. Every key is optional; any key that is
 * missing or null leaves its field null after reading.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PositionsSubscriptionResponse
    {
        private string _ContextID;
        private string _Format;
        private long? _InactivityTimeout;
        private string _ReferenceID;
        private long? _RefreshRate;
        private ListResultPositionResponse _Snapshot;
        private string _State;
        private string _Tag;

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

        /// <summary>
        /// Stored as the number read from JSON. This class sets no unit or range for it.
        /// </summary>
        [JsonProperty(PropertyName = "InactivityTimeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? InactivityTimeout
        {
            get => _InactivityTimeout;
            set => _InactivityTimeout = value;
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

        /// <summary>
        /// Null when the reply has no "Snapshot" key. Otherwise its Data array holds
        /// PositionResponse entries, and each one can take in later partial copies through
        /// MergeWith.
        /// </summary>
        [JsonProperty(PropertyName = "Snapshot", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ListResultPositionResponse Snapshot
        {
            get => _Snapshot;
            set => _Snapshot = value;
        }

        /// <summary>
        /// Kept as raw text. Nothing here limits it to a fixed set of values.
        /// </summary>
        [JsonProperty(PropertyName = "State", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string State
        {
            get => _State;
            set => _State = value;
        }

        [JsonProperty(PropertyName = "Tag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        public PositionsSubscriptionResponse()
        {
            this._ContextID = default;
            this._Format = default;
            this._InactivityTimeout = default;
            this._ReferenceID = default;
            this._RefreshRate = default;
            this._Snapshot = default;
            this._State = default;
            this._Tag = default;
        }
    }
}
