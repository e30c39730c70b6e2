/*
 * Builds one comma-separated export row for the trade that a fresh backtest of the chart's script
 * returns, and refreshes the profit figures as a side effect. BuildExportText checks its guards,
 * resets the status cursor, runs the backtest and then RunAndReport, and hands any returned Trade
 * to FormatTradeRow. FormatTradeRow looks up that trade's bar and passes its fields to
 * FormatCsvRow. RunAndReport zeroes net profit and open P/L, recomputes both only for a live, idle
 * chart, and notifies the chart only when either value moved.
 */
using calneVo;
using DataFeed;
using PrinoTec.EasyScript;
using System;
using System.Windows.Forms;

namespace Charting
{
    internal sealed partial class OrderSignalHandler : BacktestChartPanel
    {
        private string BuildExportText(bool for_last_bar_only)
        {
            if (barSeries == null) return string.Empty;

            // These three checks run under a lock on this instance, and any failure yields an
            // empty string.
            lock (this)
            {
                if (string.IsNullOrEmpty(strategyName.Value)) return string.Empty;
                if (ErrorRaised.Value) return string.Empty;
                if (chartHost.StrategyId.Value == Guid.Empty) return string.Empty;
            }

            // The record cursor is set to -1 before every backtest run.
            strategyStatus.currentRecord = -1;

            object obj = beeChart.Resources.chartSignal.RunBackTest(chartHost.Script, strategyStatus, barSeries, for_last_bar_only, barSeries.Count);
            // This runs whether or not a Trade came back, so profit figures refresh even when the
            // export is empty.
            RunAndReport();
            if (!(obj is Trade))
                return string.Empty;

            // Only set when a trade was returned.
            lastBarIndex = barSeries.Count - 1;
            return FormatTradeRow(obj as Trade, barSeries);
        }

        private static string FormatCsvRow(DateTime date, int record, string expr, double signalValue, double signalQty, double close, double high, double low)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The date uses the current culture, unlike the numeric fields.
            sb.Append(date.ToString()).Append(',');

            sb.Append(record.ToString()).Append(',');

            sb.Append(expr).Append(',');

            // Signal price and quantity, like bar prices below, always use invariant culture,
            // so the decimal separator is the same across one row.
            sb.Append(signalValue.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(',');

            sb.Append(signalQty.ToString(System.Globalization.CultureInfo.InvariantCulture));

            sb.Append(',').Append(close.ToString(System.Globalization.CultureInfo.InvariantCulture));

            sb.Append(',').Append(high.ToString(System.Globalization.CultureInfo.InvariantCulture));

            sb.Append(',').Append(low.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return sb.ToString();
        }

        public static string FormatTradeRow(Trade t, BarSerie b)
        {
            if (t == null) return string.Empty;
            if (b == null) return string.Empty;
            BarInterface bar = b.GetItem(t.Record);
            if (bar == null) return string.Empty;
            return FormatCsvRow(t.Date, t.Record, beeChart.frmSelectChartGroup.GetTradeSignalText(t), t.Price, t.Quantity, bar.Close, bar.High, bar.Low);
        }

        protected override void RunAndReport()
        {
            double last_open_pl = openPositionPl.Value;
            double last_net_profit = netProfit.Value;
            // Both values are zeroed before the guards, so an early return leaves them at 0.
            openPositionPl.Value = 0d;
            netProfit.Value = 0d;

            if (Chart == null || Chart.IsDisposed || Chart.Closing.Value)
                return;
            if (string.IsNullOrEmpty(strategyName.Value) || IsRunning.Value)
                return;

            double net_profit = 0, open_pl = 0;
            netProfit.Value = net_profit = beeChart.Resources.frmSelectChartGroup.GetTotalNetProfit(strategyStatus);
            openPositionPl.Value = open_pl = strategyStatus.OpenPositionProfit;

            // Any change counts, e.g. net profit 120.5 to 120.5 with open P/L 0 to 0 skips
            // AssignPlToChart.
            if (Math.Abs(last_net_profit - net_profit) > Double.Epsilon || Math.Abs(last_open_pl - open_pl) > Double.Epsilon)
                AssignPlToChart();
        }

        /// <summary>
        /// A type callers pass only as a string-decoder key.
        /// </summary>
        internal sealed class ႣႳႣ
        {
        }
    }
}
