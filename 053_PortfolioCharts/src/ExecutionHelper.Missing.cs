// The NaN test (its twin line reads double.IsNaN/IsInfinity) and the alert's e-mail switch (the twins set
// SendEmail), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal static partial class ExecutionHelper
    {
        internal static bool ႠႠ(double value, int key1, int key2) => double.IsNaN(value);
        internal static void SetSendEmail<T0>(T0 executor, bool value, int key1, int key2) where T0 : IxroLio.Workflow.Executors.ExecWorkflowTextAndSound => executor.SendEmail = value;
    }
}
