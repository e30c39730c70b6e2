namespace PortfolioCharts
{
    // The alert editor's condition setter StrategyPartControl.AlertEditing calls
    // (as the twin AlertsPartControl.14 sets Condition), which no file holds.
    internal sealed partial class PortfolioSettingsForm
    {
        internal static void SetCondition(IxroLio.Workflow.Designer.frmEditStrategyAlert form, IxroLio.Workflow.WorkflowCondition condition, int key1, char key2) => form.Condition = condition;
    }
}
