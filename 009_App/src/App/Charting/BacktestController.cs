// Not in the source: the strategy panel's controller (StrategyEditorPanel.Strategy), which no file holds,
// from its callers: a BacktestController2 with the events the panel listens to, the cancellation source its
// progress panel cancels, and the three jobs ctlChart's window messages 1031-1033 run. What raises the events and
// what the jobs do is not in the source: nothing raises them and the jobs do nothing.
using System;
using System.Threading;

namespace App.Charting
{
    internal partial class BacktestController : BacktestController2
    {
        // Asked before a run starts; a handler returning false refuses it (StrategyEditorPanel.OnBeforeStart).
        public event Func<object, EventArgs, bool> Completed;

        public event EventHandler<EventArgs> StatusChanged;

        public event EventHandler<EventArgs> ResultsRefreshed;

        public event EventHandler<IndexRangeEventArgs> OptimizationProgress;

        public CancellationTokenSource cancellation;

        public void ProcessPendingJob()
        {
        }

        public void FlushProgress()
        {
        }

        public void PrepareRowSelection()
        {
        }

        // Named by StrategyEditorPanel (a row reset to its parameter's range) under the name of BacktestController2's script
        // check, which the obfuscator gave it too: the controller's parameter of that declaration name, or null, as 008's
        // OptimizationRunner.FindParam looks up its ranges. It checks no permission.
        public new beeScripts.Param CheckUserPermission(string declarationName)
        {
            foreach (beeScripts.Param param in Parameters)
            {
                if (param.Name == declarationName)
                    return param;
            }
            return null;
        }

        // Named only as the typeof() key of string-table lookups.
        internal sealed class ValueCapture { }
        internal sealed class OptimizationJob { }
        internal sealed class BacktestRun { }
        internal sealed class DelegateCache { }
    }
}
