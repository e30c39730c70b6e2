// The holder PairChartControl.ChartMenus that AssetGridPanel (App/Charting/AssetGridPanel*.cs) keeps its cell menus, status
// label and the snapshot under the menu in, and that no file holds: its fields as the panel reads and writes them.
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class PairChartControl
    {
        internal sealed class ChartMenus
        {
            public ContextMenuStrip seriesMenu;
            public ContextMenuStrip chartMenu;
            public ContextMenuStrip axisMenu;
            public ContextMenuStrip gridMenu;
            public Label statusLabel;
            public object ownerCharts;
        }
    }
}
