using System;

namespace Hedging.Controls
{
    internal partial class ControlHelpers
    {
        // The Completed event's add accessor, called in method form by HedgeSettingsPanel2.
        internal void AddCompleted(EventHandler<EventArgs> handler)
        {
            Completed += handler;
        }

        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class PartResourceKeys { }
    }
}
