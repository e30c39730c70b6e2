/*
 * Models a heartbeat control message for Newtonsoft.Json as a reference id plus an array of
 * Heartbeat entries, each entry serialized through Heartbeat's own field mappings.
 */
using Newtonsoft.Json; 

namespace SaxoBank
{
    internal sealed class HeartbeatControlMessage
    {
        private string refID;
        private Heartbeat[] hbs;

        public HeartbeatControlMessage()
        {
            this.ReferenceID = null;
            this.Heartbeats = null;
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
        /// A null array is left out of the JSON, but an empty array is kept and written as [].
        /// </summary>
        [JsonProperty(PropertyName="Heartbeats", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public Heartbeat[] Heartbeats
        {
            get
            {
                return this.hbs;
            }
            set
            {
                this.hbs = value;
            }
        }
    }
}
