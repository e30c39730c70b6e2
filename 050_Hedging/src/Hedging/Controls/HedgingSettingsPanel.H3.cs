using System.Windows.Forms.DataVisualization.Charting;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source; written by H3).
    internal sealed partial class HedgingSettingsPanel
    {
        // Key-switched: two calls set two axis options off, and no call pins which option a key
        // stands for, so it does nothing.
        internal static void SetAxisOptions<T0>(T0 axis, bool value, char key1, int key2) where T0 : Axis
        {
        }
    
        internal static void SetControlLayout<T0>(T0 control, int tabIndex, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.TabIndex = tabIndex;
        }

        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class FuturesSelectionHandler { }
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class HedgeFilterCache { }
}
}
