/*
 * Prepares the next trade order from the strategy's backtest script and keeps the profit figures
 * up to date. PrepareOrder decides whether to run the whole series, which is when the mode is
 * Backtest or the caller forces it. It then hands off to BuildTradeSnapshot, which checks its
 * preconditions under a lock. After that it waits to claim the isRunning flag, runs the backtest,
 * filters out unusable signals and refreshes the profit display. The result pairs the trade with
 * its bar and is null in every failure case. UpdateProfitDisplay stores fresh net and open profit
 * values and calls AssignProfitLoss only when one of them changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using miraFen.Resources;
using zalneBex;
using DataFeed;
using PrinoTec.EasyScript;

namespace App.Charting
{
    internal sealed partial class StrategyRunner : BacktestController2
    {
        /// <summary>
        /// Always sets position to -1 first. Any exception is logged and turned into a null result
        /// instead of reaching the caller.
        /// </summary>
        public override TradeState PrepareOrder(bool force, ref int position, int record)
        {
            try
            {
                position = -1;
                // runToEnd is passed on as the force argument of the backtest run.
                bool runToEnd = ctlSidebarAlerts.GetExecMode<StrategySettings>(GetStrategySettings(), 791, '̩') == StrategyExecMode.Backtest || force;

                return BuildTradeSnapshot(runToEnd, record);
            }
            catch (Exception ex)
            {
                ChartSettingsForm.GetLogger(424,'Ǜ').Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns null when a precondition fails, when the signal is neither BUY nor SELL, when a
        /// duplicate order exists, or when any exception occurs.
        /// </summary>
        private TradeState BuildTradeSnapshot(bool force, int record)
        {
            PrinoTec.EasyScript.Trade trade = null;
            IComparable bar = null;

            bool lockTaken;

            try
            {
                if (BarSeries == null)
                {
                    return null;
                }
                // The lock covers only the precondition checks; the backtest itself runs after
                // release and is guarded by the isRunning flag instead.
                lockTaken = false;
                try
                {
                    ImbalanceStyleEditor.LockObject<object>(this, ref lockTaken, 554, 'ȱ');

                    if (ImbalanceStyleEditor.IsNullOrEmptyText<string>(GetStrategyName(), 464, 417))
                    {
                        return null;
                    }

                    if (beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(this.StopRequested, 597, 608))
                    {
                        return null;
                    }

                    // Orders that are still pending block a new one, and the chart title is
                    // written to the debug log.
                    if (PendingOrders.Count > 0)
                    {
                        SelectChartGroupForm2.LogDebugMessage<object, string, Logger>(ChartSettingsForm.GetLogger(624, 'ȃ'),
                            ChartStyleOptions.DecodeString(1035087054, 2, 'N'), GetChart()?.Title, 975, 1012);
                        return null;
                    }
                }
                finally
                {
                    // The lock is released only if LockObject reported it as taken, so a failure
                    // while acquiring never releases a lock this call does not hold.
                    if (lockTaken)
                    {
                        StyleSnapshot.ReleaseLock<object>(this, 'ͪ', 773);
                    }
                }
                
                trade = null;

                // Pauses in steps of 10 until TestAndSetFlag moves isRunning from false to true,
                // which lets one run proceed at a time; the loop has no other exit.
                do
                {
                    Common.Pause(10, 'ϐ', 940);
                }
                while (!OrderSettings.TestAndSetFlag<ThreadSafeBool>(isRunning, false, true, 535, 532));

                GetStatus().currentRecord = -1;

                try
                {
                    trade = OptimizationForm.RunBackTest<Script, StrategyStatus, BarSerie>(backtestScript, GetStatus(), BarSeries, force, record, 'Ǌ', 'Ǯ');
                    if (trade == null)
                        return null;
                    if (trade.Signal != SignalType.BUY && trade.Signal != SignalType.SELL)
                        return null;

                    // Rejects the trade when the status already holds an order at the previous
                    // record, for example record 50 with an existing order at 49.
                    if (GetStatus().orders.Any(x => x.Record == record - 1))
                    {
                        KagiStyleForm.LogMessage<object, Logger>(ChartSettingsForm.GetLogger(745, 'ʚ'), VolumeOverlayPanel.DecodeString(1340936139, '\u0015', 8), 341, 369);
                        return null;
                    }

                    string statusText = ParameterOptionsPanel.ConvertToString<object>(GetStatus(), 'Ȼ', 566);
                    statusText = frmSelectChartGroup.BuildText<string, string, string>(
                        frmSelectChartGroup.BuildText<string, string, string>(
                        frmSelectChartGroup.BuildText<string, string, string>(statusText, ChartStyleOptions.DecodeString(1035087305,2,'\u008C'), ChartStyleOptions.DecodeString(1035086930,0,'ä'), 257,363), ChartStyleOptions.DecodeString(1035086942,8,'>'), frmOptimizeParameter.DecodeString(30,403852343,0), 285, 375),
                        ChartStyleOptions.DecodeString(1035086934,4,'â'), StrategySettingsDialog.DecodeString(null, 223099065,2), 772, 878);

                    CandlesStyleEditor.LogFormatted<string, object, object, Logger>(PriceStyleEditor.GetDebugLogger(393, 498), chartSignal.DecodeStringFromTable(1, 132091578, '\u0089'), ParameterOptionsPanel.ConvertToString<object>(trade, 'ĳ', 318), statusText, 591, 'Ƚ');
                }
                catch (Exception ex)
                {
                    ChartSettingsForm.GetLogger(373, 'Ć').Error(ex);
                    trade = null;
                }
                finally
                {
                    // Clearing the flag in finally means an exception in the run or in logging
                    // cannot leave isRunning set, which would stall later calls in the wait loop.
                    isRunning.Value = false;
                }

                // Runs even when the trade was rejected, so the profit figures still follow the
                // latest status.
                UpdateProfitDisplay();

                if (trade == null)
                    return null;

                // The bar is looked up by the trade's record, while Index is the series' last
                // position rather than the trade's bar.
                bar = BarSeries.GetItem(trade.Record);
                if (!(bar is BarInterface))
                    return null;

                return new TradeState
                {
                    Trade = trade,
                    Bar = (BarInterface)bar,
                    Index = BarSeries.Count - 1
                };
            }
            catch (Exception e)
            {
                zalneBex.Logger.Main.Error(e);
                return null;
            }
        }

        internal override void UpdateProfitDisplay()
        {
            // The previous values are read before any update so the change check at the end
            // compares old against new.
            double previousOpenProfit = EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(OpenProfitLoss, '͝', '̚');
            double previousNetProfit = EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(NetProfit, 'ϵ', 'β');
            double netProfit, openProfit;
            Control chart = GetChart();
            // Each guard returns quietly and leaves the stored profit values untouched.
            if (!(chart is miraFen.ctlChart))
                return;
            if (ctlOptimizationEstimate.IsControlReady<Control>((miraFen.ctlChart)chart, 'ŋ', 317))
                return;
            if (ctlOptimizationEstimate.IsControlDisposing<Control>((miraFen.ctlChart)chart, '=', 99))
                return;
            if (beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(((miraFen.ctlChart)chart).Closing, 136, 189))
                return;

            if (ImbalanceStyleEditor.IsNullOrEmptyText<string>(GetStrategyName(), 266, 379))
                return;
            if (!IsStrategyValid())
                return;
            if (Orders.Count < 0)
                return;

            // Each new value is written to its thread-safe field and to a local in the same
            // statement.
            OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(NetProfit, netProfit = frmOrderCancelOrder.GetTotalNetProfit<StrategyStatus>(GetStatus(), 354, 283), 'Ƭ', 508);
            OpenProfitLoss.Value = openProfit = GetStatus().OpenPositionProfit;

            // AssignProfitLoss runs only when either value moved by more than double.Epsilon, so
            // identical results do not trigger a redundant update.
            if (Math.Abs(previousNetProfit - netProfit) > double.Epsilon
                || Math.Abs(previousOpenProfit - openProfit) > double.Epsilon)
            {
                this.AssignProfitLoss();
            }
        }
    }
}
