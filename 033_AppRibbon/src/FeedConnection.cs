/*
 * Keeps a feed connection's source kind and status message and tells subscribers when it
 * disconnects; the message is stored in a connection-lost state object, and OnDisconnected raises
 * Disconnected for every subscriber, including any handler given to the constructor.
 */
using System;
using brameDor.Resources.Forms;

namespace App.Ribbon
{
    internal sealed partial class FeedConnection
    {
        private EntryKind source;
        /// <summary>
        /// Created with the instance, so StatusMessage can read and write its Message without a
        /// null check.
        /// </summary>
        private frmDatafeedConnectionLost.ConnectionLostState state = new frmDatafeedConnectionLost.ConnectionLostState();

        public FeedConnection(EntryKind source, string statusMessage, EventHandler onDisconnected)
        {
            Source = source;
            StatusMessage = statusMessage;
            // A null handler is skipped, and the event then starts with no subscribers.
            if (onDisconnected != null)
            {
                Disconnected += onDisconnected;
            }
        }

        public event EventHandler Disconnected;

        public EntryKind Source
        {
            get { return source; }
            set { source = value; }
        }

        public string StatusMessage
        {
            get { return state.Message; }
            set { state.Message = value; }
        }

        internal void OnDisconnected()
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if
            // subscribers change in between.
            EventHandler handler = Disconnected;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, object unused, int salt)
        {
            return string.Empty;
        }
    }
}
