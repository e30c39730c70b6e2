// The workflow extension's manager, which the GridPartControl/PortfolioGridControl2 pieces call and no
// file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioColorSettingsControl2
    {
        internal static IxroLio.Workflow.WorkflowManager GetWorkflowManager<T0>(T0 extension, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowExtension => extension.Manager;
    }
}
