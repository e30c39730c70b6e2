/*
 * ApplySettings splits a comma-separated settings string and, when it has at least three fields,
 * runs two checks on the third field under a lock on this instance, returning early if the
 * LastUpdate check yields false. It then sends the string to ParseParameters or ProcessOrders
 * depending on IsRunning, and ends with SyncChartValues and ႳႭ.
 */
#nullable disable

namespace Charting {
    using System;

    internal sealed partial class StrategyRunner : ChartStrategyBase {
        public void ApplySettings(beeChart.ctlChart2 c, string e, int p) {
            // A null chart, or a null or empty string, ends the call before any work is done.
            if (c == null) {
                return;
            }
            if (string.IsNullOrEmpty(e)) {
                return;
            }

            string[] parts = e.Split(new char[] { ',' });
            // With two or fewer fields the locked checks are skipped, so "a,b" goes straight to
            // the IsRunning dispatch.
            if (parts != null && parts.Length > 2) {
                var syncRoot = this;
                bool lockTaken = false;
                try {
                    System.Threading.Monitor.Enter(syncRoot, ref lockTaken);

                    var state = new LoadState();
                    state.Owner = this;
                    state.Filter = parts[2];

                    state.IsEnabled = this.signalState.Ⴃ.TestAndSet(new Func<string, bool>(state.MatchesFilter), new Func<string, string>(state.GetFilterText));

                    bool ret = this.LastUpdate.TestAndSet(new Func<DateTime, bool>(state.IsStale), new Func<DateTime, DateTime>(DateTimeHelper.Instance.GetDefaultDate));
                    if (!ret) {
                        // Returning here still runs the finally block, which releases the lock.
                        return;
                    }

                } finally {
                    if (lockTaken) {
                        System.Threading.Monitor.Exit(syncRoot);
                    }
                }
            }

            if (!this.IsRunning) {
                this.ParseParameters(c, e, p);
            } else {
                this.ProcessOrders(c, e, p);
            }

            this.SyncChartValues();
            this.ႳႭ();
        }

        private void ParseParameters(beeChart.ctlChart2 c, string e, int p) {
            string[] parts;
            parts = e.Split(',');
            // Replaces the second field when the text has one.
            if (parts.Length > 1) {
                parts[1] = "!";
            }
            // Rejoining keeps field order, so "a,b,c" becomes "a,!,c" before ProcessSignal.
            e = string.Join(",", parts);
            this.ProcessSignal(c, e, p, ChartSettingsPanel.LookupString(1142326044, 0, 3));
        }
    }
}
