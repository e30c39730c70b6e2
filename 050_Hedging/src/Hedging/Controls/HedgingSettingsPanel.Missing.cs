using System.Windows.Forms.DataVisualization.Charting;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgingSettingsPanel
    {
        // Key-switched: the chart designer sets two options of each axis. Key 56, the first of each pair, is
        // IsLabelAutoFit in every other version of this designer (ChartPanel, PriceChartControl); the second (57) is
        // IsMarginVisible on the X axis there but IsStartedFromZero on the Y axes, so it is not pinned and sets none.
        internal static void SetAxisOptions<T0>(T0 axis, bool value, char key1, int key2) where T0 : Axis
        {
            if ((key1 ^ key2) == 56)
                axis.IsLabelAutoFit = value;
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
