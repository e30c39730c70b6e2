namespace App.OptionStrategyEditors
{
    // The holder of the trades panel's designer controls (CtlStrategyTrades.gridHolder), written from its callers:
    // the grid, the expandable panel under it and the two context-menu items the panel enables.
    internal partial class UnderlyingEditorControl
    {
        internal sealed class ControlsHolder
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeSuperGrid SuperGrid;
            internal DevComponents.DotNetBar.ExpandablePanel ExpandPanel;
            internal System.Windows.Forms.ToolStripMenuItem ContextMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ContextSubMenuItem;
            internal ControlsHolder()
            {
            }
        }
    }
}
