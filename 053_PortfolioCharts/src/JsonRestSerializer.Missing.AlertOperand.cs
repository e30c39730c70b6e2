// The alert operand setter and the quick alert's disposal, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class JsonRestSerializer
    {
        internal static void SetOperandFromProperty<T0, T1>(T0 operand, T1 property, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowOperand where T1 : IxroLio.Workflow.WorkflowOperandProperty => operand.SetFromProperty(property);
        internal static void DisposeWorkflowItem<T0>(T0 item, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowItem => item.Dispose();
    }
}
