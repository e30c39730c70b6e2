/*
 * Execute drops the call when the chart is null or the tick map is empty. When the comma-separated
 * tick map has at least three fields, it stores the third as a name and updates the host's last
 * signal and last bar time under a lock, stopping early when the bar-time update returns false. It
 * then processes the signal, either directly when deferred or after PrepareArguments rewrites the
 * tick map. Finally it runs, reports and assigns the profit and loss to the chart.
 */
using System;

namespace Charting
{
    internal sealed partial class OrderSignalHandler : BacktestChartPanel
    {
        public void Execute(beeChart.ctlChart2 chart, string tickmap, int settingsIndex)
        {
            ArgState args = new ArgState();
            args.Owner = this;

            if (chart == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(tickmap))
            {
                return;
            }

            string[] parsedTickMap = tickmap.Split(',');

            if (parsedTickMap != null && parsedTickMap.Length > 2)
            {
                // The lock keeps concurrent calls on this handler from interleaving the two
                // updates.
                lock (this)
                {
                    args.Name = parsedTickMap[2];
                    // Force is set even when the bar-time check below then returns early.
                    args.Force = chartHost.LastSignal.TestAndSet(new Func<string, bool>(args.Matches), new Func<string, string>(args.GetName));

                    // The date transform delegate is created on first use, stored on Callbacks and
                    // reused afterwards.
                    if (!chartHost.LastBarTime.TestAndSet(new Func<DateTime, bool>(args.IsDue), Callbacks.DateTransform ?? (Callbacks.DateTransform = new Func<DateTime, DateTime>(Callbacks.Instance.Adjust))))
                    {
                        return;
                    }
                }
            }

            // A tick map with fewer than three fields skips both updates and goes straight to
            // processing.
            if (IsDeferred)
            {
                this.ProcessOrderSignal(chart, tickmap, settingsIndex);
            }
            else
            {
                PrepareArguments(chart, tickmap, settingsIndex);
            }

            this.RunAndReport();
            AssignPlToChart();
        }

        private void PrepareArguments(beeChart.ctlChart2 chart, string tickmap, int settingsIndex)
        {
            string[] parsedTickMap = tickmap.Split(',');

            // Only the second field is replaced, when the text has one; the other fields pass
            // through unchanged.
            if (parsedTickMap.Length > 1)
            {
                parsedTickMap[1] = SignalColorEditor.DecodeString(6, 1637666699, 9, 2L);
            }

            // The fields are joined back into one string before it is passed on with one further
            // argument.
            tickmap = string.Join(beeChart.Resources.frmOptimizeParameter.DecodeString(78271536, null, 6, '\u0005'), parsedTickMap);

            this.ProcessSignal(chart, tickmap, settingsIndex, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(11, 8L, 1442577028, 7));
        }
    }
}
