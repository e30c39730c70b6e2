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
    internal sealed partial class HedgingOptionsView
    {
        // Key-switched colour proxy: no call pins what colour a key stands for, so each returns the empty colour.
        internal static Color ChooseColor(char key1, char key2)
        {
            return Color.Empty;
        }

        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, int key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.ColumnStyles;
        }

        internal static void SetDock<T0>(T0 control, DockStyle dock, char key1, char key2) where T0 : Control
        {
            control.Dock = dock;
        }
    
        internal static int AddDataPointValue(DataPointCollection points, double value, int key1, char key2)
        {
            return points.AddY(value);
        }

        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class FilterPredicates { }
}
}
