namespace PortfolioCharts
{
    // The grid's editor cell StrategyPartControl.WorkflowCells compares its cells
    // with (as the twin AlertsPartControl.13 reads SuperGrid.EditorCell), which no file holds.
    internal sealed partial class CorrelationSettingsControl
    {
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetEditorCell(DevComponents.DotNetBar.SuperGrid.SuperGridControl grid, int key1, int key2) => grid.EditorCell;
    }
}
