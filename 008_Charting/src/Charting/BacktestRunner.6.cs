/*
 * Handles the chart side of a backtest. ProcessMarketUpdate and ClearSelection act only for the
 * current SessionId, and both reset the shared session state afterwards. OnBacktestError reports
 * failures to the user. Small nested helpers hold the runner plus a value, for use in computing,
 * bar validation and staleness checks.
 */
using System;
using System.Globalization;
using calneVo;
using beeChart;
using beeUI;
using DataFeed;
using PrinoTec.EasyScript;

namespace Charting
{
    internal sealed partial class BacktestRunner : ChartPanelBase
    {
        /// <summary>
        /// Passes the order text and id to PrepareSeries, together with a fixed failure caption.
        /// </summary>
        private void ShowChartOrder(ctlChart2 c, string e, int p)
        {
            PrepareSeries(c, e, p, "Trade has been unsuccessful");
        }

        public void ProcessMarketUpdate(Guid c, double e, double p)
        {
            // Updates for any other session are ignored, so a late callback cannot overwrite the
            // active order.
            if (c != this.SessionId.Value)
            {
                return;
            }
            ComboRealMarketOrder order = this.gates.PendingOrder.Value;
            if (order != null && order.IsClosed)
            {
                return;
            }
            if (GetChart() == null || GetChart().Source == null)
            {
                return;
            }
            if (!GetChart().Source.IsValidPrice(new double?(p)))
            {
                return;
            }
            this.Logger.Send(beeChart.Properties.Resources.ctlChart2___updating_order__ + c);
            // ActiveSymbol must hold at least five comma-separated fields, because index 4 is
            // written. Fields 3 and 4 get p and e in invariant culture, so the decimal point is
            // always a dot.
            string[] y = this.ActiveSymbol.Value.Split(new char[] { ',' });
            y[4] = e.ToString(CultureInfo.InvariantCulture);
            y[1] = ColorSettingsPanel.ResolveString(null, typeof(ParameterInputDialog), 1102899049, 2);
            y[3] = p.ToString(CultureInfo.InvariantCulture);
            this.ActiveSymbol.Value = StringExtention.ConcatenateToString(y);
            // The order is drawn before the reset below. ShowChartOrder reads ActiveSymbol and
            // ChartOrderId, and both are cleared afterwards.
            this.ShowChartOrder(GetChart(), this.ActiveSymbol.Value, (int)this.gates.ChartOrderId.Value);
            // Guid.Empty, an empty string and -1 mark that no order session is active.
            this.SessionId.Value = Guid.Empty;
            this.gates.PendingOrder.Value = null;
            this.ActiveSymbol.Value = string.Empty;
            this.gates.ChartOrderId.Value = -1L;
        }

        public void ClearSelection(Guid c)
        {
            if (c != this.SessionId.Value)
            {
                return;
            }
            // This is the same reset that ProcessMarketUpdate does, but nothing is drawn.
            this.SessionId.Value = Guid.Empty;
            this.gates.PendingOrder.Value = null;
            this.ActiveSymbol.Value = string.Empty;
            this.gates.ChartOrderId.Value = -1L;
        }

        private void OnBacktestError(object c, BacktestErrorArgs e)
        {
            this.chartAnalyzer.HandledError(e.Text);
            this.Logger.Send(e.Text);
            this.IsCompleted.Value = true;
            // The analyzer and the log receive every error. The dialog appears only when the text
            // changes, so the same error raised repeatedly shows one dialog.
            if (this.lastErrorText != e.Text)
            {
                beeDialogs.ShowTaskError(beeChart.Resources.chartStrategy.GetErrorTitle(), string.Format(beeChart.Resources.chartStrategy.GetErrorMessageFormat(), GetChart().Title, e.Text), true, null);
                this.lastErrorText = e.Text;
            }
        }

        [Serializable]
        internal sealed class DateAdjuster
        {
            public static readonly DateAdjuster Instance = new DateAdjuster();
            public static Func<DateTime, DateTime> DateTransform;

            internal DateTime Adjust(DateTime c)
            {
                // The argument is ignored, and the current local time is returned.
                return DateTime.Now;
            }
        }

        private sealed class StepContext
        {
            public BacktestRunner Owner;
            public double threshold;

            internal double Compute(double c, double e)
            {
                // Forwards both inputs and the stored threshold, with 1.0 as the last argument.
                return this.Owner.strategySettings.Calculate(c, e, this.threshold, 1.0);
            }
        }

        private sealed class ChartValidator
        {
            public ctlChart2 Chart;
            public BacktestRunner Owner;

            internal bool IsValidBar(BarInterface c)
            {
                return this.Chart.Source.IsValidPrice(new double?(c.Close));
            }

            internal void Refresh()
            {
                this.Owner.UpdateValues();
            }
        }

        private sealed class LoadState
        {
            public BacktestRunner Owner;
            public string filterText;
            public bool isFilterEnabled;

            internal bool MatchesFilter(string c)
            {
                // Returns true when c differs from filterText.
                return c != this.filterText;
            }

            internal string GetFilterText(string c)
            {
                return this.filterText;
            }

            internal bool IsStale(DateTime c)
            {
                // The bar is stale when the filter is enabled or c is DateTime.MinValue. Otherwise
                // it is stale only when the runner's last update is more than five seconds old.
                if (this.isFilterEnabled)
                {
                    return true;
                }
                if (c == DateTime.MinValue)
                {
                    return true;
                }
                TimeSpan elapsed = DateTime.Now - this.Owner.gates.LastUpdateTime.Value;
                // For example, a last update 6 seconds ago gives 6 > 5, so it is stale. Exactly 5
                // seconds is not stale.
                return elapsed.TotalSeconds > 5.0;
            }
        }
    }
}
