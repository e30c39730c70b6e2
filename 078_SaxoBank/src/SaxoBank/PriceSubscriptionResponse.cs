/*
 * Holds the reply to creating a price subscription. It carries context and reference identifiers,
 * numeric settings, a State string and an initial Snapshot in the PriceResponse shape that
 * streamed messages also use. Every member starts null and stays null if its key is absent or
 * null.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PriceSubscriptionResponse
    {
        /// <summary>
        /// Both identifiers are plain strings under the keys ContextId and ReferenceId.
        /// PriceSubscriptionStreamingMessage reads its own ReferenceID from the same ReferenceId
        /// key.
        /// </summary>
        private string _ContextID;
        private string _Format;
        /// <summary>
        /// InactivityTimeout and RefreshRate are bare numbers with no unit attached here, so any
        /// conversion is left to the code that reads them.
        /// </summary>
        private long? _InactivityTimeout;
        private string _ReferenceID;
        private long? _RefreshRate;
        /// <summary>
        /// Snapshot may itself be null, and each group inside it is optional too, so both levels
        /// need a null check.
        /// </summary>
        private PriceResponse _Snapshot;
        /// <summary>
        /// State and Format are strings rather than enums, so an unexpected value is accepted
        /// instead of failing deserialization.
        /// </summary>
        private string _State;
        private string _Tag;

        public PriceSubscriptionResponse()
        {
            this.ContextID = null;
            this.Format = null;
            this.InactivityTimeout = null;
            this.ReferenceID = null;
            this.RefreshRate = null;
            this.Snapshot = null;
            this.State = null;
            this.Tag = null;
        }

        [JsonProperty(PropertyName = "ContextId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContextID
        {
            get { return _ContextID; }
            set { _ContextID = value; }
        }
        [JsonProperty(PropertyName = "Format", Required = Required.Default,NullValueHandling=NullValueHandling.Ignore)]
        public string Format
        {
            get { return _Format; }
            set { _Format = value; }
        }
        [JsonProperty(PropertyName = "InactivityTimeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? InactivityTimeout
        {
            get { return _InactivityTimeout; }
            set { _InactivityTimeout = value; }
        }
        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get { return _ReferenceID; }
            set { _ReferenceID = value; }
        }
        [JsonProperty(PropertyName = "RefreshRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? RefreshRate
        {
            get { return _RefreshRate; }
            set { _RefreshRate = value; }
        }
        [JsonProperty(PropertyName = "Snapshot", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PriceResponse Snapshot
        {
            get { return _Snapshot; }
            set { _Snapshot = value; }
        }
        [JsonProperty(PropertyName = "State", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        [JsonProperty(PropertyName = "Tag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
    }
}
