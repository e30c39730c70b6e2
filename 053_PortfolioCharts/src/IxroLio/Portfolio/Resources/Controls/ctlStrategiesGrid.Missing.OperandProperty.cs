namespace IxroLio.Portfolio.Resources.Controls
{
    // The operand's property setter StrategyPartControl.AlertApplying's alert
    // builders call (WorkflowOperand.SetFromProperty), which no file holds.
    internal static partial class ctlStrategiesGrid
    {
        internal static void SetFromProperty<T0, T1>(T1 operand, T0 property, int key1, char key2) where T0 : IxroLio.Workflow.WorkflowOperandProperty where T1 : IxroLio.Workflow.WorkflowOperand => operand.SetFromProperty(property);
    }
}
