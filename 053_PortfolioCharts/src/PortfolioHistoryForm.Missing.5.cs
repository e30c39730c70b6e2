namespace PortfolioCharts
{
    // The strategy-extension lookup StrategyPartControl.AlertEditing/.AlertApplying/.ConditionActions's
    // alert builders call (StrategyContext.FindExtension) and the operand's display text .17 fills its rows with (as the
    // twin AlertsPartControl.13, its ToString), which no file holds.
    internal sealed partial class PortfolioHistoryForm
    {
        internal static galdaLio.Strategies.StrategyExtension GetExtension<T0, T1>(T1 strategy, T0 type, char key1, int key2) where T0 : System.Type where T1 : galdaLio.Strategies.StrategyContext => strategy.FindExtension(type);

        internal static string ToDisplayValue(IxroLio.Workflow.WorkflowOperand operand, char key1, char key2) => operand.ToString();
    }
}
