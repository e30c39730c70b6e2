namespace PortfolioCharts
{
    // The fields the strategy part's pieces use and no file declares:
    // the workflow panel a right-click picks (.cs, .WorkflowMenus), the menu items and panel .16's designer creates (.cs enables them,
    // .SuspendedRows hides the panel), the double-click mode .cs reads (the .Fields field) and a decoder-key type ColorSettingsControl takes
    // (typeof; it carries nothing).
    internal sealed partial class StrategyPartControl
    {
        private WorkflowGridPanel activeHandler;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem deleteStrategyItem;
        private System.Windows.Forms.ToolStripMenuItem colorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearFilterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertMenuItem;
        private DevComponents.DotNetBar.PanelEx ContentPanel;

        private LayoutState SelectionMode { get { return layoutState; } }

        internal sealed partial class WorkflowGridPanel
        {
            internal sealed class AlertEditState { }
        }
    }
}
