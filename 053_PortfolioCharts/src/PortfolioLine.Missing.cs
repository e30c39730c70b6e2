using System;
using System.Threading.Tasks;

namespace PortfolioCharts
{
    // The background runs CashFlowChartPanel and ChartExportControl
    // start (as Resources.RunTask does), which no file holds.
    internal sealed partial class PortfolioLine
    {
        internal static Task RunTask(Action action, int key1, char key2) => Task.Run(action);
        internal static Task Run<T0>(T0 action, int key1, char key2) where T0 : Delegate => Task.Run((Action)(object)action);
    }
}
