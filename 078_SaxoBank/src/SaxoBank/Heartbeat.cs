/*
 * Describes one heartbeat entry as Newtonsoft.Json reads or writes it: the reference id it
 * originates from and a reason string, each left out of the output when null.
 */
using Newtonsoft.Json; 

namespace SaxoBank
{
    internal sealed class Heartbeat
    {
        private string originatingRefID;
        private string reason;

        /// <summary>
        /// Both properties start null, so a new instance serializes to an empty JSON object because
        /// null values are ignored.
        /// </summary>
        public Heartbeat()
        {
            this.OriginatingReferenceID = null;
            this.Reason = null;
        }

        [JsonProperty(PropertyName="OriginatingReferenceId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string OriginatingReferenceID
        {
            get
            {
                return this.originatingRefID;
            }
            set
            {
                this.originatingRefID = value;
            }
        }

        [JsonProperty(PropertyName="Reason", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string Reason
        {
            get
            {
                return this.reason;
            }
            set
            {
                this.reason = value;
            }
        }
    }
}
