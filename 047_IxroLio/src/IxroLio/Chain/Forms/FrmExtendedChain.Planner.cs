// The proxies the what-if snapshots window
// (FrmWhatIfPlanSnapshots, ctlWhatIfPlanner, WhatIfPlanGrid) calls; the chain controls' other proxies stand in ChainBlob.Proxies.cs.
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Forms
{
    public partial class FrmExtendedChain
    {
        // The XOR of the keys picks the panel value: 27 the frozen column count (OptionChainGridControl.ColumnSetup reads
        // FrozenColumnCount right after it), 26 the default row height (the 24 the planner designer and
        // WhatIfPlannerPanel.InitializeComponent give it, in the place ctlWhatIf's plain designer block sets DefaultRowHeight).
        internal static void SetGridRowLayout<T0>(T0 panel, int value, int key1, int key2) where T0 : GridPanel
        {
            switch (key1 ^ key2)
            {
            case 26:
                panel.DefaultRowHeight = value;
                break;
            case 27:
                panel.FrozenColumnCount = value;
                break;
            }
        }
    }
}
