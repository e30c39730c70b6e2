/*
 * Feeds a trade state into a chart. A normal call goes ahead only when the engine's last-update
 * test passes; it then records the new signal and time and processes the signal if strategy
 * settings exist. A forced call skips those tests, clears the chart state and processes the
 * signal. Every call that passes the null checks ends by refreshing the profit display and
 * profit/loss values.
 */
using System;
using miraFen;
using PrinoTec.EasyScript;

namespace App.Charting
{
    internal sealed partial class StrategyRunner : BacktestController2
    {
        public void ApplySignalState(ctlChart chart, TradeState state, bool force = false)
        {
            StrategyRunner.ChartStepState step = new StrategyRunner.ChartStepState();
            step.Context = state;
            step.Owner = this;
            // A null chart, state or trade ends the call before any chart or profit update.
            if (chart == null)
            {
                return;
            }
            if (step.Context == null)
            {
                return;
            }
            if (step.Context.Trade == null)
            {
                return;
            }
            if (!force)
            {
                StrategyRunner.SignalPredicateHolder holder = new StrategyRunner.SignalPredicateHolder();
                holder.Source = step;
                holder.IsReady = engine.signalType.TestAndSet(
                    new Func<SignalType, bool>(holder.Source.IsDifferentSignal),
                    new Func<SignalType, SignalType>(holder.Source.GetSignal));
                // If this test fails, the method returns before storing the signal and time and
                // before refreshing profit. The time normalizer delegate is created on first use
                // and cached in a static field.
                if (!engine.lastUpdate.TestAndSet(
                    new Func<DateTime, bool>(holder.IsExpired),
                    StrategyRunner.ChartTimeHelpers.DateNormalizer ?? (StrategyRunner.ChartTimeHelpers.DateNormalizer = new Func<DateTime, DateTime>(StrategyRunner.ChartTimeHelpers.Instance.ConvertTime))))
                {
                    return;
                }
                engine.signalType.Value = step.Context.Trade.Signal;
                engine.lastUpdate.Value = BarGridForm.GetNow(326, 355);
                if (HasStrategySettings())
                {
                    this.ProcessSignal(chart, step.Context);
                }
            }
            else
            {
                // Forced calls publish the chart signal through ClearChartState first, so it goes
                // out before processing.
                this.ClearChartState(chart, step.Context);
                this.ProcessSignal(chart, step.Context);
            }
            UpdateProfitDisplay();
            this.AssignProfitLoss();
        }

        private void ClearChartState(ctlChart chart, TradeState state)
        {
            if (state == null)
            {
                return;
            }
            if (state.Trade == null)
            {
                return;
            }
            PublishTradeSignal(chart, state, miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091635, 'a'));
        }
    }
}
