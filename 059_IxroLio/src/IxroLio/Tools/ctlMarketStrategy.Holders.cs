// The market strategy panel keeps its calculator, chart and designer controls in SymbolGridControl.ChartPanelControls
// (its field chartView). Moved from SymbolGridControl.Nested.cs.
namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl
    {
        internal sealed class ChartPanelControls
        {
            internal calneVo.ThreadSafeObject<object> SharedState;

            internal bool IsRunning;

            internal IxroLio.Tools.DpdCalculator Calculator;

            internal int Interval;

            internal string Title;

            internal int Sequence;

            internal System.Windows.Forms.DataVisualization.Charting.Chart PayoffChart;

            internal System.Windows.Forms.Timer RefreshTimer;

            internal System.Windows.Forms.ContextMenuStrip ContextMenu;

            internal System.Windows.Forms.ToolStripMenuItem ExportMenuItem;

            internal System.Windows.Forms.Label StatusLabel;

            internal beeUI.beeTableLayoutPanel ButtonLayout;

            internal DevComponents.DotNetBar.Controls.RichTextBoxEx NotesBox;

            internal DevComponents.DotNetBar.PanelEx FooterPanel;

            internal DevComponents.DotNetBar.SuperGrid.GridColumn StrikeColumn;
        }
    }
}
