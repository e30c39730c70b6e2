// The alert condition's first operand, which the GridPartControl/PortfolioGridControl2 pieces call and
// no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioColorPanel
    {
        internal static IxroLio.Workflow.WorkflowOperand GetOperand1<T0>(T0 condition, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operand1;
    }
}
