/*
 * Models a reset-subscriptions control message for Newtonsoft.Json as its own reference id plus an
 * array of target reference ids, mapped to "ReferenceId" and "TargetReferenceIds".
 */
using Newtonsoft.Json; 

namespace SaxoBank
{
    internal sealed class ResetSubscriptionsControlMessage
    {
        private string refID;
        private string[] targetRefIDs;

        public ResetSubscriptionsControlMessage()
        {
            this.ReferenceID = null;
            this.TargetReferenceIDs = null;
        }
        
        [JsonProperty(PropertyName="ReferenceId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string ReferenceID
        {
            get
            {
                return this.refID;
            }
            set
            {
                this.refID = value;
            }
        }

        /// <summary>
        /// Required.Default lets deserialization succeed when this field is absent, and the
        /// property then keeps the null set by the constructor.
        /// </summary>
        [JsonProperty(PropertyName="TargetReferenceIds", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string[] TargetReferenceIDs
        {
            get
            {
                return this.targetRefIDs;
            }
            set
            {
                this.targetRefIDs = value;
            }
        }
    }
}
