// The proxies the what-if snapshots window
// (FrmWhatIfPlanSnapshots, ctlWhatIfPlanner, WhatIfPlanGrid) calls; the chain controls' other proxies stand in ChainBlob.Proxies.cs.
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class WhatIfSettings
    {
        // The planner's designer calls below stand where ctlWhatIfPlanner.cs's plain designer block sets the same
        // PrimaryGrid properties in the same order: ColumnHeader.RowHeight, RowHeaderWidth, ShowDropShadow,
        // ShowTreeButton (the planner's constructor turns it back on with the same keys).
        internal static void SetColumnHeaderOption<T0>(T0 header, int value, int key, int salt) where T0 : GridColumnHeader
        {
            header.RowHeight = value;
        }

        internal static void SetGridPanelSize<T0>(T0 panel, int value, int key, int salt) where T0 : GridPanel
        {
            panel.RowHeaderWidth = value;
        }

        internal static void SetGridPanelOption<T0>(T0 panel, bool value, char key, int salt) where T0 : GridPanel
        {
            panel.ShowDropShadow = value;
        }

        internal static void SetContainerOption<T0>(T0 container, bool value, int key, int salt) where T0 : GridContainer
        {
            ((GridPanel)(object)container).ShowTreeButton = value;
        }

        // A colour of the theme's generator parameters (base or canvas): which one is not pinned.
        internal static Color ႰႭ(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key, char salt)
        {
            return Color.Empty;
        }

        // Called once by the snapshots window's static constructor; its body is in no file and what it readies can't be
        // worked out from that one call (062's WhatIfExtension.Initialize, run at 033's start, is not reachable from here),
        // so it does nothing.
        internal static void InitializeSettingsForWhatIfOutcomes()
        {
        }
    }
}
