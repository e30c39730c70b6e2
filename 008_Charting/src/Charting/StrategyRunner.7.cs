/*
 * Finishes or drops a pending strategy signal that is tied to one order. ProcessOrder matches the
 * order id against signalState and may rewrite the stored comma-separated signal text with the
 * fill price and quantity. It then applies the signal to the chart and resets the pending state.
 * ClearSignal only resets that state. Backtest errors are logged, and a dialog appears only when
 * the error text differs from the last one shown.
 */
using System;
using System.Globalization;

using beeChart;
using beeUI;
using DataFeed;
using PrinoTec.EasyScript;

namespace Charting
{
    internal sealed partial class StrategyRunner : ChartStrategyBase
    {
        #region public interface

        private void ApplySignal(ctlChart2 chart, string signalText, int firstRecord)
        {
            ProcessSignal(chart, signalText, firstRecord, OptimizationPanel.ResolveString(19, 2, 708861539));
        }

        public void ProcessOrder(Guid orderId, double quantity, double price)
        {
            // Any order other than the one stored in signalState is ignored.
            if (orderId != signalState.OrderId.Value) return;

            ComboRealMarketOrder comboOrder = signalState.Order.Value as ComboRealMarketOrder;
            // A closed combo order returns early, so the pending state is kept.
            if (comboOrder != null && comboOrder.IsClosed) return;

            ctlChart2 chart = GetChart();
            if (chart == null || chart.Source == null) return;

            if (chart.Source.IsValidPrice(price))
            {
                ControlTextHelper.GetLogger().Warn(string.Concat(OptimizationPanel.ResolveString(26, 8, 708861540), orderId.ToString()));

                // Field 3 gets the price and field 4 the quantity, both in invariant culture, and
                // field 1 is replaced; with fewer than five fields this indexing throws.
                string[] parts = signalState.SignalText.Value.Split(',');
                parts[3] = price.ToString(CultureInfo.InvariantCulture);
                parts[4] = quantity.ToString(CultureInfo.InvariantCulture);
                parts[1] = beeChart.Resources.ctlSidebarAlerts.GetString(933728301, '\u009B', 18, 1);
                signalState.SignalText.Value = string.Join(OptimizationEstimateControl.GetLookupString(636421815, 6, 10, null), parts);
            }

            // The signal is applied whether or not its text was rewritten above.
            ApplySignal(chart, signalState.SignalText.Value, (int)FirstRecord.Value);

            // Clearing the id, order, text and FirstRecord (set to -1) matches ClearSignal.
            signalState.OrderId.Value = Guid.Empty;
            signalState.Order.Value = null;
            signalState.SignalText.Value = string.Empty;
            FirstRecord.Value = -1L;
        }

        public void ClearSignal(Guid orderId)
        {
            if (orderId != signalState.OrderId.Value) return;

            signalState.OrderId.Value = Guid.Empty;
            signalState.Order.Value = null;
            signalState.SignalText.Value = string.Empty;
            FirstRecord.Value = -1L;
        }

        private void OnBacktestError(object sender, BacktestErrorArgs e)
        {
            ctlChart2.AddLogMessage(outputLog, e.Text);
            ControlTextHelper.GetLogger().Warn(e.Text);

            IsBacktesting.Value = true;
            // A repeated identical error is logged but skips the dialog.
            if (lastErrorText == e.Text) return;
            beeDialogs.ShowTaskError(beeChart.Resources.chartStrategy.ErrorTitle, string.Format(beeChart.Resources.chartStrategy.ErrorMessage, GetChart().Title, e.Text), true);

            lastErrorText = e.Text;
        }

        #endregion
    }
}
