namespace PortfolioCharts
{
    // The text of an alert's text-and-sound action PortfolioGridControl2.CellToolTips
    // reads as FontFactory, which no file holds.
    internal static partial class FontFactory
    {
        internal static string GetActionText<T0>(T0 action, char key1, char key2) where T0 : IxroLio.Workflow.Executors.ExecWorkflowTextAndSound => action.Text;
    }
}
