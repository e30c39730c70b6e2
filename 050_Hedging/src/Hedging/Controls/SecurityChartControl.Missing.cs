using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class SecurityChartControl
    {
        internal static void SetTitleFont<T0>(T0 title, Font font, int key1, int key2) where T0 : Title
        {
            title.Font = font;
        }
    
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class ViewportState { }
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class YAxisScale { }
}
}
