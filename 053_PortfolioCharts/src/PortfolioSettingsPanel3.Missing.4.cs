// The alert condition's second operand (the first is set through GetLeftOperand), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsPanel3
    {
        internal static IxroLio.Workflow.WorkflowOperand GetOperand<T0>(T0 condition, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operand2;
    }
}
