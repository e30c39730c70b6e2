using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgeSettingsControl
    {
        internal static void SetControlColors<T0>(T0 control, Color color, char key1, char key2) where T0 : Control
        {
            control.BackColor = color;
        }
    
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class SecurityPredicateCache { }
}
}
