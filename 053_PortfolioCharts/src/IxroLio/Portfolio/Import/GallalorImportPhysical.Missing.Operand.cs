namespace IxroLio.Portfolio.Import
{
    // The first-operand wrapper StrategyPartControl.WorkflowCells/.AlertApplying's alert
    // builders call on a workflow condition and the decoder-key type .21 takes (it carries nothing), which no file holds.
    public partial class GallalorImportPhysical
    {
        internal static IxroLio.Workflow.WorkflowOperand GetOperand1<T0>(T0 condition, char key1, char key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operand1;

        internal sealed class ႰႰႼႰ { }
    }
}
