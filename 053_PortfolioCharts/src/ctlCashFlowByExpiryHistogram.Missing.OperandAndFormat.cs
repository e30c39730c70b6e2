// The alert condition's first operand and a two-argument format, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static IxroLio.Workflow.WorkflowOperand GetLeftOperand<T0>(T0 condition, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operand1;
        internal static string Format<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, int key2) => string.Format(format as string, arg0, arg1);
    }
}
