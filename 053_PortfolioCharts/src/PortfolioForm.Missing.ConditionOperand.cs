// The alert condition's second operand and the line break its text is flattened on (the twins replace
// Environment.NewLine), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioForm
    {
        internal static IxroLio.Workflow.WorkflowOperand GetOperand2<T0>(T0 condition, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operand2;
        internal static string GetNewLine(int key1, int key2) => System.Environment.NewLine;
    }
}
