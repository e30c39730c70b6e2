namespace PortfolioCharts
{
    // The workflow-manager getter StrategyPartControl.AlertApplying's alert
    // builders call (WorkflowExtension.Manager, as HedgeSettingsForm's twin with other keys), which no file holds.
    internal static partial class SimulationOptions
    {
        internal static IxroLio.Workflow.WorkflowManager GetWorkflowManager<T0>(T0 extension, int key1, int key2) where T0 : IxroLio.Workflow.WorkflowExtension => extension.Manager;
    }
}
