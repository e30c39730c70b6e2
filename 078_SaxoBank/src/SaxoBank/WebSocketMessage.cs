/*
 * Holds one websocket message as an object that Newtonsoft.Json can map: a numeric message id, a
 * reference id, a numeric payload format and the raw payload bytes. Every field is nullable and is
 * left out of the serialized JSON when null.
 */
using Newtonsoft.Json; 

namespace SaxoBank
{
    internal sealed class WebSocketMessage
    {
        /// <summary>
        /// Nullable longs let a missing id or format be told apart from a value of zero.
        /// </summary>
        private long? msgID;
        private string refID;
        private long? payloadFormat;
        private byte[] payload;

        public WebSocketMessage()
        {
            this.MessageID = null;
            this.ReferenceID = null;
            this.PayloadFormat = null;
            this.Payload = null;
        }

        [JsonProperty(PropertyName="MessageId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public long? MessageID
        {
            get
            {
                return this.msgID;
            }
            set
            {
                this.msgID = value;
            }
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

        [JsonProperty(PropertyName="PayloadFormat", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public long? PayloadFormat
        {
            get
            {
                return this.payloadFormat;
            }
            set
            {
                this.payloadFormat = value;
            }

        }

        /// <summary>
        /// Because this is a byte array, Newtonsoft.Json writes and reads the payload as a base64
        /// string, not as a JSON array of numbers.
        /// </summary>
        [JsonProperty(PropertyName="Payload", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public byte[] Payload
        {
            get
            {
                return this.payload;
            }
            set
            {
                this.payload = value;
            }
        }
    }
}
