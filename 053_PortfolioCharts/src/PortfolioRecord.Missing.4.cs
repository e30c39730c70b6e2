namespace PortfolioCharts
{
    // The operator setter StrategyPartControl.AlertEditing/.AlertApplying's alert
    // builders call on a workflow condition, which no file holds.
    internal sealed partial class PortfolioRecord
    {
        internal static void SetOperator<T0>(T0 condition, IxroLio.Workflow.WorkflowOperator value, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operator = value;
    }
}
