// The proxies the what-if snapshots window
// (FrmWhatIfPlanSnapshots, ctlWhatIfPlanner, WhatIfPlanGrid) calls; the chain controls' other proxies stand in ChainBlob.Proxies.cs.

namespace OptionChainGrid
{
    internal sealed partial class PropertyGridCell
    {
        // One empty cell per column of the panel, so the row can be indexed by any column.
        internal static void AddRowCells<T0, T1>(T0 row, T1 panel, char key, int salt)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridRow where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in panel.Columns)
                row.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
        }
    }
}
