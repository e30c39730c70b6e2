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
    internal sealed partial class HedgeSettingsPanel2
    {
        internal static int GetSeconds<T0>(T0 periodicity, int key1, int key2) where T0 : PeriodicityPair
        {
            return periodicity.Seconds;
        }

        internal static void SetAxisTitleColor<T0>(T0 axis, Color color, int key1, int key2) where T0 : Axis
        {
            axis.TitleForeColor = color;
        }
    }
}
