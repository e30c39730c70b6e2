/*
 * Holds the reference id of a disconnect control message, which Newtonsoft.Json maps to the JSON
 * field "ReferenceId" and leaves out of the output when it is null.
 */
using Newtonsoft.Json; 

namespace SaxoBank
{
    internal sealed class DisconnectControlMessage
    {
        private string refID;

        public DisconnectControlMessage()
        {
            this.ReferenceID = null;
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
    }
}
