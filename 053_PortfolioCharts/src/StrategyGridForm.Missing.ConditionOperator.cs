// The alert condition's operator, which the GridPartControl/PortfolioGridControl2 pieces call and no
// file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class StrategyGridForm
    {
        internal static void SetConditionOperator<T0>(T0 condition, IxroLio.Workflow.WorkflowOperator value, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowCondition => condition.Operator = value;
    }
}
