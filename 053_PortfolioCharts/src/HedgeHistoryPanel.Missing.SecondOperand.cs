namespace PortfolioCharts
{
    // The second-operand wrapper StrategyPartControl.AlertApplying's alert
    // builders call on a workflow condition, which no file holds.
    internal sealed partial class HedgeHistoryPanel
    {
        internal static IxroLio.Workflow.WorkflowOperand GetOperand2<T0>(T0 condition, int key1, char key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operand2;
    }
}
