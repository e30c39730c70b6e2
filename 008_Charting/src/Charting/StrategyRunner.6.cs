/*
 * Turns one comma-separated strategy signal into position bookkeeping and, when the runner is
 * live, into a real combo market order. ProcessOrders checks the chart and the signal fields and
 * rejects signals dated out of order. It then branches on the order-type field to pick a
 * SignalType, update the shared PortfolioQuantity and work out the signed quantity to send. The
 * pre-signal quantity kept in strategyStatus.PortfolioQty is compared with the updated one to
 * detect a position flip. Placing an order records it in signalState, and while its id is set,
 * later signals are skipped rather than sent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DataFeed;
using PrinoTec.EasyScript;
using beeChart;
using beeChart.Resources;
using zalneBex;
using beeUI;

namespace Charting
{
    internal sealed partial class StrategyRunner : ChartStrategyBase
    {
        /// <summary>
        /// Expects at least eight comma-separated fields. The first five are date, bar record,
        /// order type, price and quantity, followed by three more numeric fields. The record
        /// argument is stored as FirstRecord once an order is placed.
        /// </summary>
        private void ProcessOrders(ctlChart2 chart, string signal, int record)
        {
            string logTag = OptimizationEstimateControl.GetLookupString(636421817, 4, 13, null);

            // A chart that is missing, disposed, disposing or closing ends processing before
            // anything is parsed or changed.
            if (chart == null || chart.IsDisposed || chart.Disposing || chart.Closing.Value)
            {
                Logger.Main.Warn(string.Format(OptimizationPanel.ResolveString(17, 7, 708861912), logTag));
                return;
            }

            if (string.IsNullOrEmpty(signal))
            {
                Logger.Main.Warn(string.Format(OptimizationEstimateControl.GetLookupString(636421761, 1, 7, null), logTag));
                return;
            }

            string[] fields = signal.Split(new char[] { ',' });

            if (fields.Length < 8)
            {
                Logger.Main.Warn(string.Format(ControlHelper2.LookupText(14, 5, 30, 1631131642), logTag, signal));
                return;
            }

            // Initialised so the warning in the catch block has a value to print when parsing
            // fails.
            DateTime date = DateTime.MinValue;
            try
            {
                date = DateTime.Parse(fields[0]);
            }
            catch
            {
                Logger.Main.Warn(string.Format(ControlHelper2.LookupText(31, 3, 8, 1631131574), logTag, fields[0], date.ToString()));
                return;
            }

            // Signals must arrive in date order: a date earlier than the last recorded order is
            // dropped, while an equal date is accepted.
            if (strategyStatus.orders.Count > 0 && strategyStatus.orders[strategyStatus.orders.Count - 1].Date > date)
            {
                Logger.Main.Warn(string.Format(ControlHelper2.LookupText(8, 8, 6, 1631131517), logTag));
                return;
            }

            int barRecord = Convert.ToInt32(fields[1]);
            string orderType = fields[2];
            double price = double.Parse(fields[3], CultureInfo.InvariantCulture);
            double quantity = double.Parse(fields[4], CultureInfo.InvariantCulture);
            double.Parse(fields[5], CultureInfo.InvariantCulture);
            double.Parse(fields[6], CultureInfo.InvariantCulture);
            double.Parse(fields[7], CultureInfo.InvariantCulture);

            // A zero quantity is only rejected when the portfolio is also flat; with an open
            // position it still passes, for example as a close-all exit.
            if (quantity == 0d && PortfolioQuantity.Value == 0d)
            {
                Logger.Main.Warn(string.Format(ControlHelper2.LookupText(19, 4, 14, 1631131433), logTag, fields[3]));
                return;
            }

            double orderQuantity = 0d;
            SignalType signalType = SignalType.Exit;

            // A negative bar record means the signal applies to the bar after the last loaded one,
            // so it takes the current series count.
            if (barRecord < 0)
                barRecord = barSeries.Count;

            // Resyncs the working quantity from strategyStatus, which still holds the pre-signal
            // value. The reversal check further down compares against that value.
            PortfolioQuantity.Value = strategyStatus.PortfolioQty;

            if (orderType == ControlHelper2.LookupText(31, 4, 2, 1631131368))
            {
                signalType = SignalType.Buy;
                // The signal's bar must lie beyond ObjectCounter; otherwise the buy is dropped.
                if (ObjectCounter.Value >= barRecord)
                {
                    Logger.Main.Warn(string.Format(ChartSettingsPanel.LookupString(1142325465, record, 1), logTag));
                    return;
                }

                // With a tracked position, only an existing short is netted against the buy. For
                // example, short -3 and buy 5 gives quantity 2 and portfolio 2. A long or flat
                // position leaves PortfolioQuantity unchanged here.
                if (HasPosition.Value)
                {
                    if (PortfolioQuantity.Value < 0d)
                    {
                        double netQuantity = quantity + PortfolioQuantity.Value;
                        PortfolioQuantity.Value = PortfolioQuantity.Value + quantity;
                        quantity = netQuantity;
                    }
                }
                else
                {
                    PortfolioQuantity.Value = PortfolioQuantity.Value + quantity;
                }
                // The buy sends a positive quantity, after any netting.
                orderQuantity = quantity;
            }
            else if (orderType == ctlSidebarAlerts.GetText(933728256, '\u0012', 0, 4))
            {
                signalType = SignalType.Sell;
                if (ObjectCounter.Value >= barRecord)
                {
                    Logger.Main.Warn(string.Format(ChartSettingsPanel.LookupString(1142325465, 6, 1), logTag));
                    return;
                }

                // This mirrors the buy branch: only an existing long is netted. For example, long
                // 5 and sell 8 gives quantity 3 and portfolio -3.
                if (HasPosition.Value)
                {
                    if (PortfolioQuantity.Value > 0d)
                    {
                        double netQuantity = quantity - PortfolioQuantity.Value;
                        PortfolioQuantity.Value = PortfolioQuantity.Value - quantity;
                        quantity = netQuantity;
                    }
                }
                else
                {
                    PortfolioQuantity.Value = PortfolioQuantity.Value - quantity;
                }
                // Sell orders are sent with a negative sign.
                orderQuantity = -quantity;
            }
            else if (orderType == chartBacktest.GetText(839122014, 2L, 1))
            {
                signalType = SignalType.Exit;
                // The send quantity is only set when no position is tracked; in every case the
                // portfolio is then marked flat.
                if (!HasPosition.Value)
                    orderQuantity = -PortfolioQuantity.Value;
                PortfolioQuantity.Value = 0d;
            }
            else if (orderType == ControlHelper2.LookupText(15, 0, 25, 1631131381))
            {
                signalType = SignalType.ExitLong;
                // A positive quantity exits part of the long, capped at the current holding. For
                // example, long 5 and exit 8 gives exitQuantity 5 and portfolio 0. A zero or
                // negative quantity closes everything.
                if (quantity > 0d)
                {
                    double exitQuantity = quantity;
                    if (exitQuantity > PortfolioQuantity.Value)
                        exitQuantity = PortfolioQuantity.Value;
                    PortfolioQuantity.Value = PortfolioQuantity.Value - exitQuantity;
                    if (!HasPosition.Value)
                        orderQuantity = -exitQuantity;
                }
                else
                {
                    if (!HasPosition.Value)
                        orderQuantity = -PortfolioQuantity.Value;
                    PortfolioQuantity.Value = 0d;
                }
            }
            else if (orderType == SelectChartGroupForm.DecodeString(1757356129, typeof(ExpertPanel.ChartRefreshState), 8, null))
            {
                // This mirrors exit-long for a short, capped by the absolute size. For example,
                // short -4 and exit 10 gives exitQuantity 4, portfolio 0 and a positive send
                // quantity of 4.
                if (quantity > 0d)
                {
                    double exitQuantity = quantity;
                    if (exitQuantity > Math.Abs(PortfolioQuantity.Value))
                        exitQuantity = Math.Abs(PortfolioQuantity.Value);
                    PortfolioQuantity.Value = PortfolioQuantity.Value + exitQuantity;
                    if (!HasPosition.Value)
                        orderQuantity = exitQuantity;
                }
                else
                {
                    if (!HasPosition.Value)
                        orderQuantity = -PortfolioQuantity.Value;
                    PortfolioQuantity.Value = 0d;
                }
                signalType = SignalType.ExitShort;
            }
            else if (orderType == ChartSettingsPanel.LookupString(1142325418, record, 4))
            {
                // The take-profit, stop-loss and trailing-stop branches round the price to the
                // source's tick and close the whole position. An order type matching no branch
                // keeps SignalType.Exit and a zero send quantity.
                price = GetChart().Source.RoundTick(price);
                signalType = SignalType.TakeProfit;
                if (!HasPosition.Value)
                    orderQuantity = -PortfolioQuantity.Value;
                PortfolioQuantity.Value = 0d;
            }
            else if (orderType == OptimizationEstimateControl.GetLookupString(636421806, 3, record, null))
            {
                price = GetChart().Source.RoundTick(price);
                signalType = SignalType.StopLoss;
                if (!HasPosition.Value)
                    orderQuantity = -PortfolioQuantity.Value;
                PortfolioQuantity.Value = 0d;
            }
            else if (orderType == OptimizationPanel.ResolveString(24, 1, 708861878))
            {
                price = GetChart().Source.RoundTick(price);
                signalType = SignalType.TrailingStop;
                if (!HasPosition.Value)
                    orderQuantity = -PortfolioQuantity.Value;
                PortfolioQuantity.Value = 0d;
            }

            Trade trade = null;
            if (HasPosition.Value)
            {
                // A reversal means the sign flipped, or went to zero, between the pre-signal
                // PortfolioQty and the updated quantity. For example, long 5 and sell 8 ends at
                // -3, which counts as reversed.
                bool positionReversed = (PortfolioQuantity.Value >= 0d && strategyStatus.PortfolioQty < 0d)
                    || (PortfolioQuantity.Value <= 0d && strategyStatus.PortfolioQty > 0d);

                // Without a reversal the trade is only appended to the strategy status; no market
                // order is sent on this path.
                if (!positionReversed)
                {
                    trade = new Trade() { Date = date, Price = price, Quantity = quantity, Record = barRecord, Signal = signalType };
                    strategyStatus.AppendOrder(trade, barSeries, -1);
                    return;
                }

                // On a reversal the old trade history and calculations are discarded and the
                // position flag is cleared.
                tradeList.Clear();
                strategyStatus.ClearCalculations();
                HasPosition.Value = false;

                // Only a buy or sell opens the new side, sized by the remaining absolute quantity
                // (3 in the example above). An exit produces no trade and stops at the null check
                // below.
                if (signalType == SignalType.Buy || signalType == SignalType.Sell)
                    trade = new Trade() { Date = date, Price = price, Quantity = Math.Abs(PortfolioQuantity.Value), Record = barRecord, Signal = signalType };
                else
                    trade = null;
            }
            else
            {
                trade = new Trade() { Date = date, Price = price, Quantity = quantity, Record = barRecord, Signal = signalType };
            }

            if (trade == null)
                return;

            // A stopped runner, or an order still pending from an earlier signal, causes this
            // signal to be logged as skipped instead of sent.
            if (!IsRunning || signalState.PendingOrderId.Value != Guid.Empty)
            {
                string skippedMessage = string.Format(chartStrategy.OrderSkippedMessage, signal, chart.Title);
                Logger.Main.Info(skippedMessage);
                return;
            }

            Logger.Main.Info(string.Concat(OptimizationPanel.ResolveString(9, 7, 708861861), signal));
            double comboQuantity = orderQuantity;

            // The order source must return a ComboRealMarketOrder; any other result is treated
            // like a creation failure.
            RealMarketOrder newOrder = GetChart().Source.CreateNewComboOrder(comboQuantity, double.NaN, (OrderSmartMove)null);
            ComboRealMarketOrder comboOrder = newOrder as ComboRealMarketOrder;
            if (comboOrder == null)
            {
                // Each failure path stops the runner, logs the error, shows a task error dialog
                // and raises OrderFailed for listeners.
                IsRunning = false;
                Logger.Main.Error(chartStrategy.CreateOrderFailedLog);
                beeDialogs.ShowTaskError(chartStrategy.CreateOrderFailedTitle, string.Format(chartStrategy.CreateOrderFailedMessage, GetChart().Title), true, null);
                signalState.OrderFailed?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Passed by reference so PlaceRealMarket can both read and update the confirmation
            // flag, which starts false when a stop has been requested.
            bool confirm = !IsStopRequested;
            List<string> errors = new List<string>();
            if (!comboOrder.PlaceRealMarket(ref errors, ref confirm))
            {
                // Guarantees at least one error entry when placement fails without reporting a
                // reason.
                if (errors.Count < 1)
                    errors.Add(ChartSettingsPanel.LookupString(1142326016, 14, 8));

                IsRunning = false;
                Logger.Main.Error(chartStrategy.PlaceOrderFailedLog);
                beeDialogs.ShowTaskError(chartStrategy.PlaceOrderFailedTitle, string.Format(chartStrategy.PlaceOrderFailedMessage, GetChart().Title), true, null);
                signalState.OrderFailed?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Storing the pending order, its id and its signal is what makes the pending-id check
            // above skip later signals while this id stays set.
            signalState.PendingOrder.Value = comboOrder;
            signalState.PendingOrderId.Value = ((RealMarketOrder)comboOrder).ID;
            signalState.PendingSignal.Value = signal;
            FirstRecord.Value = (long)record;

            string placedMessage = string.Format(chartStrategy.OrderPlacedMessage, ((RealMarketOrder)comboOrder).ID, signal, chart.Title);
            Logger.Main.Info(placedMessage);
        }
    }
}
