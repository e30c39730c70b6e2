// The proxies the what-if snapshots window
// (FrmWhatIfPlanSnapshots, ctlWhatIfPlanner, WhatIfPlanGrid) calls; the chain controls' other proxies stand in ChainBlob.Proxies.cs.
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain
    {
        // The XOR of the keys picks the panel flag: 48 is ShowTreeButtons (it stands between ShowTreeButton and
        // ShowTreeLines in ChainGridPanel's set-up and the planner's constructor). 47 (always false, the first of
        // those pairs, and in ctlChain's constructor) is pinned by no site: it does nothing.
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            switch (key1 ^ key2)
            {
            case 48:
                panel.ShowTreeButtons = value;
                break;
            }
        }

        // Every keyed call passes keys XOR 60 (no switch): it clears the container's rows, as its name says
        // (the strategies grid when the strategy goes, and the grids' Dispose paths); ctlWhatIf.cs and
        // WhatIfPlannerPanel.cs call it without keys.
        internal static void ResetGridContainer<T0>(T0 container, int key1 = 0, char key2 = '\0') where T0 : GridContainer
        {
            container.Rows.Clear();
        }

        // WhatIfPlanGrid.ApplyGridStyle hands it the panel and its caption font: which style of the panel takes
        // the font is not pinned (the title style gets its own bold copy next), so it does nothing.
        internal static void ႣႰ<T0>(T0 panel, System.Drawing.Font font, int key1, int key2) where T0 : GridPanel
        {
        }
    }
}
