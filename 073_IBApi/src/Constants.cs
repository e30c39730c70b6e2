// Constants of the TWS API client (written from the uses in EClient and the decoders).
using System.Collections.Generic;

namespace IBApi
{
    public static class Constants
    {
        /// <summary>
        /// Outgoing messages sent as protobuf, with the server version from which they are; this
        /// client sends every request in the text encoding, so the table is empty.
        /// </summary>
        public static readonly Dictionary<OutgoingMessages, int> PROTOBUF_MSG_IDS = new Dictionary<OutgoingMessages, int>();
    }
}
