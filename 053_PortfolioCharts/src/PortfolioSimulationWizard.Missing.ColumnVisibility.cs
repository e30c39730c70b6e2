namespace PortfolioCharts
{
    // The column-visibility test StrategyPartControl.WorkflowCells fills its
    // alert rows by and the item disposal .24 calls (as the twin AlertsPartControl.13 reads Visible), which no file holds.
    internal sealed partial class PortfolioSimulationWizard
    {
        internal static bool IsColumnOnScreen(DevComponents.DotNetBar.SuperGrid.GridColumn column, char key1, int key2) => column.Visible;

        internal static void DisposeWorkflowItem(IxroLio.Workflow.WorkflowItem item, int key1, int key2) => item.Dispose();
    }
}
