/*
 * Forms the JSON body of a price subscription request: a PriceRequest built from asset type and
 * uic, a context ID, a reference ID, and optional format, refresh rate and tag. The parameterless
 * constructor leaves all fields null. The three-argument constructor fills arguments and context
 * and gives the request a new GUID reference ID. RefreshReferenceID swaps in a fresh GUID.
 */
using System;
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class PriceSubscriptionRequest
    {
        private PriceRequest arguments;
        private string contextID;
        private string format;
        private string referenceID;
        private long? refreshRate;
        private string tag;

        [JsonProperty(PropertyName = "Arguments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PriceRequest Arguments
        {
            get { return this.arguments; }
            set { this.arguments = value; }
        }

        [JsonProperty(PropertyName = "ContextId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContextID
        {
            get { return this.contextID; }
            set { this.contextID = value; }
        }

        [JsonProperty(PropertyName = "Format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get { return this.referenceID; }
            set { this.referenceID = value; }
        }

        /// <summary>
        /// RefreshRate is nullable, and while it is null the key is left out of the serialized
        /// request.
        /// </summary>
        [JsonProperty(PropertyName = "RefreshRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? RefreshRate
        {
            get { return this.refreshRate; }
            set { this.refreshRate = value; }
        }

        [JsonProperty(PropertyName = "Tag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        /// <summary>
        /// With every field null, serializing this instance writes none of its keys.
        /// </summary>
        public PriceSubscriptionRequest()
        {
            this.arguments = null;
            this.contextID = null;
            this.format = null;
            this.referenceID = null;
            this.refreshRate = null;
            this.tag = null;
        }

        /// <summary>
        /// Format, RefreshRate and Tag stay null here, so they are omitted from the JSON unless set
        /// afterwards.
        /// </summary>
        public PriceSubscriptionRequest(string contextID, AssetType assetType, long uic)
        {
            this.arguments = new PriceRequest(assetType, uic);
            this.contextID = contextID;
            this.format = null;
            // Guid.NewGuid().ToString() yields a new 36-character hyphenated string for each
            // instance, so two requests built with the same arguments still differ in ReferenceID.
            this.referenceID = Guid.NewGuid().ToString();
            this.refreshRate = null;
            this.tag = null;
        }

        /// <summary>
        /// Only the reference ID changes; arguments, context and the optional fields are kept, so
        /// the same request can be sent again under a new ID.
        /// </summary>
        public void RefreshReferenceID()
        {
            this.referenceID = Guid.NewGuid().ToString();
        }
    }
}
