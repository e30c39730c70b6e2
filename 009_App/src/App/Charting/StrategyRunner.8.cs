/*
 * Turns one strategy signal into order activity for a chart. ProcessSignal first drops signals for
 * a closed or closing chart, incomplete signals, a missing data feed, signals whose date repeats
 * the last recorded order, and zero-quantity signals while flat. It then copies the status
 * position into engine.Position and lets the signal type adjust that position and pick a signed
 * order size. When IsStrategyValid is true, the trade is executed through the status object.
 * Otherwise only Long and Short signals are sent to ProcessChartOrder, either as one order or
 * split into a close and an open order.
 */
using miraFen;
using DataFeed;
using PrinoTec.EasyScript;
using System;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class StrategyRunner : BacktestController2
    {
        /// <summary>
        /// Every early exit returns without touching engine.Position, so a dropped signal leaves no
        /// trace beyond the log entry.
        /// </summary>
        private void ProcessSignal(ctlChart strategyChart, TradeState signal)
        {
            string p = "";
            if (strategyChart is null || strategyChart.IsDisposed || strategyChart.Disposing || strategyChart.Closing.Value)
            {
                zalneBex.Logger.Main.ErrorFormat(p, new object[]
                {
                    "strategy is null"
                });
                return;
            }
            if (signal is null || signal.Trade is null || signal.Bar is null)
            {
                zalneBex.Logger.Main.ErrorFormat(p, new object[]
                {
                    "signal is null"
                });
                return;
            }
            if (engine.DataFeed is null)
            {
                return;
            }
            // Compares against the last order held by the status object so that a second signal on
            // the same date is ignored.
            if (GetStatus().orders.Count > 0 && GetStatus().orders[GetStatus().orders.Count - 1].Date == signal.Trade.Date)
            {
                zalneBex.Logger.Main.ErrorFormat(p, new object[]
                {
                    "signal.Date == strategy.Orders[strategy.Orders.Count - 1].Date"
                });
                return;
            }
            // Local copies are changed below, and signal.Trade keeps its values. The variable
            // named quantityForPosition holds Trade.TradeQuantity, while tradeQuantityForPosition
            // holds the nullable Trade.QuantityForPosition.
            int tradeRecord = signal.Trade.Record;
            double tradePrice = signal.Trade.Price;
            double tradeQuantity = signal.Trade.Quantity;
            double? tradeQuantityForPosition = signal.Trade.QuantityForPosition;
            double quantityForPosition = signal.Trade.TradeQuantity;
            // A zero quantity is still accepted while a position is open, so exits and stops with
            // no quantity can close it.
            if (Math.Abs(tradeQuantity) < double.Epsilon && Math.Abs(engine.Position.Value) < double.Epsilon)
            {
                zalneBex.Logger.Main.ErrorFormat(p, new object[]
                {
                    "tradeQuantity is zero",
                    tradeQuantity
                });
                return;
            }
            double tradeAutoQuantity = 0.0;
            SignalType tradeSignal = SignalType.Flat;
            // A negative record means "no bar given" and is mapped to the bar count, which places
            // the trade after the last bar.
            if (tradeRecord < 0)
            {
                tradeRecord = BarSeries.Count;
            }
            // The switch below works from the status object's position, not from whatever
            // engine.Position held before.
            engine.Position.Value = GetStatus().PositionQuantity;

            switch (signal.Trade.Signal)
            {
                case SignalType.Long:
                    {
                        tradeSignal = SignalType.Long;
                        // A Long whose record is not past elapsedTicks is refused, which keeps
                        // entries moving forward in bar order.
                        if (elapsedTicks.Value >= tradeRecord)
                        {
                            zalneBex.Logger.Main.ErrorFormat(p, new object[]
                            {
                                "long: tradeRecord <= last record"
                            });
                            return;
                        }
                        if (IsStrategyValid())
                        {
                            // When an open short is reversed, the quantity shrinks by the short
                            // being covered. For example, quantity 5 on position -3 gives position
                            // 2 and leaves quantity 2.
                            if (engine.Position.Value < 0)
                            {
                                double remaining = quantityForPosition + engine.Position.Value;
                                engine.Position.Value += quantityForPosition;
                                quantityForPosition = remaining;
                            }
                        }
                        else
                        {
                            engine.Position.Value += quantityForPosition;
                        }
                        // A positive tradeAutoQuantity marks a buy, and its sign alone sets the
                        // direction of the order built later.
                        tradeAutoQuantity = quantityForPosition;
                        break;
                    }
                case SignalType.Short:
                    {
                        tradeSignal = SignalType.Short;
                        if (elapsedTicks.Value >= tradeRecord)
                        {
                            zalneBex.Logger.Main.ErrorFormat(p, new object[]
                            {
                                "short: tradeRecord <= last record"
                            });
                            return;
                        }
                        if (IsStrategyValid())
                        {
                            // This mirrors the Long case. Quantity 5 on position 3 gives position
                            // -2 and leaves quantity 2.
                            if (engine.Position.Value > 0)
                            {
                                double remaining = quantityForPosition - engine.Position.Value;
                                engine.Position.Value -= quantityForPosition;
                                quantityForPosition = remaining;
                            }
                        }
                        else
                        {
                            engine.Position.Value -= quantityForPosition;
                        }
                        // The negative sign marks a sell.
                        tradeAutoQuantity = -quantityForPosition;
                        break;
                    }
                // For Flat and all exit or stop signals, engine.Position always ends at 0. Outside
                // the valid-strategy path, the auto quantity becomes the negated old position so
                // that the order would flatten it.
                case SignalType.Flat:
                    {
                        tradeSignal = SignalType.Flat;
                        if (!IsStrategyValid())
                        {
                            tradeAutoQuantity = -engine.Position.Value;
                        }
                        engine.Position.Value = 0.0;
                        break;
                    }
                case SignalType.ExitLong:
                    {
                        // With a positive quantity, the exit is capped at the current long size.
                        // For example, quantity 5 on position 3 exits 3.
                        if (tradeQuantity > 0.0)
                        {
                            double exitQuantity = quantityForPosition;
                            if (exitQuantity > engine.Position.Value)
                            {
                                exitQuantity = engine.Position.Value;
                            }
                            engine.Position.Value -= exitQuantity;
                            if (!IsStrategyValid())
                            {
                                tradeAutoQuantity = -exitQuantity;
                            }
                        }
                        else if (!IsStrategyValid())
                        {
                            tradeAutoQuantity = -engine.Position.Value;
                        }
                        tradeSignal = SignalType.ExitLong;
                        engine.Position.Value = 0.0;
                        break;
                    }
                case SignalType.ExitShort:
                    {
                        // The cap uses the absolute short size. Quantity 5 on position -3 exits 3,
                        // and the positive result means a buy to cover.
                        if (tradeQuantity > 0.0)
                        {
                            double exitQuantity = quantityForPosition;
                            if (exitQuantity > Math.Abs(engine.Position.Value))
                            {
                                exitQuantity = Math.Abs(engine.Position.Value);
                            }
                            engine.Position.Value += exitQuantity;
                            if (!IsStrategyValid())
                            {
                                tradeAutoQuantity = exitQuantity;
                            }
                        }
                        else if (!IsStrategyValid())
                        {
                            tradeAutoQuantity = -engine.Position.Value;
                        }
                        tradeSignal = SignalType.ExitShort;
                        engine.Position.Value = 0.0;
                        break;
                    }
                // Stop and profit signals have their price rounded to the symbol's tick before
                // use.
                case SignalType.StopShort:
                case SignalType.StopLong:
                case SignalType.ProfitShort:
                case SignalType.ProfitLong:
                    {
                        tradePrice = engine.DataFeed.RoundTick(strategyChart.EffectiveOrdersSymbol, tradePrice);
                        tradeSignal = signal.Trade.Signal;
                        if (!IsStrategyValid())
                        {
                            tradeAutoQuantity = -engine.Position.Value;
                        }
                        engine.Position.Value = 0.0;
                        break;
                    }
            }

            // Rewrites a trade's quantity from an amount into units of price. For example,
            // quantity 1000 at price 250 with 2 digits becomes 4, and the original 1000 is kept in
            // QuantityForPosition. Without a chart or symbol, it rounds to 2 digits.
            void ConvertQuantity(Trade trade)
            {
                int digits = (GetChart() is null || GetChart().EffectiveOrdersSymbol is null) ? 2 : GetChart().EffectiveOrdersSymbol.OrdersQuantityDecimalDigits;
                trade.QuantityForPosition = new double?(trade.Quantity);
                trade.Quantity = Math.Round(trade.Quantity / trade.Price, digits);
            }

            Trade trade2 = null;
            if (IsStrategyValid())
            {
                // If the position has the same nonzero sign as the status position after the
                // switch, the strategy is stopped. Its orders are cleared, the status is reset and
                // the strategy is disabled, with no trade executed.
                if ((engine.Position.Value < 0 && GetStatus().PositionQuantity < 0) || (engine.Position.Value > 0 && GetStatus().PositionQuantity > 0))
                {
                    Orders.Clear();
                    GetStatus().Reset();
                    SetStrategyEnabled(false);
                    return;
                }
                // This trade carries the quantity that the switch may have reduced, and the status
                // object executes it against BarSeries.
                trade2 = new Trade
                {
                    Date = signal.Trade.Date,
                    Price = tradePrice,
                    Quantity = quantityForPosition,
                    Record = tradeRecord,
                    Signal = tradeSignal
                };
                if (tradeQuantityForPosition.HasValue)
                {
                    ConvertQuantity(trade2);
                }
                GetStatus().StrategyExecuteTradeTransaction(trade2, BarSeries, -1);
                return;
            }

            // Outside the valid-strategy path, only Long and Short build a trade. Every other
            // signal ends at the null check below.
            if (tradeSignal == SignalType.Long)
            {
                trade2 = new Trade
                {
                    Date = signal.Trade.Date,
                    Price = tradePrice,
                    Quantity = quantityForPosition,
                    Record = tradeRecord,
                    Signal = tradeSignal
                };
            }
            else if (tradeSignal == SignalType.Short)
            {
                trade2 = new Trade
                {
                    Date = signal.Trade.Date,
                    Price = tradePrice,
                    Quantity = quantityForPosition,
                    Record = tradeRecord,
                    Signal = tradeSignal
                };
            }
            if (trade2 is null)
            {
                return;
            }
            // The conversion runs only when the signal carried a QuantityForPosition value.
            if (tradeQuantityForPosition.HasValue)
            {
                ConvertQuantity(trade2);
            }

            // With strategy settings present, a signal that arrives while orders are still pending
            // is skipped rather than queued.
            int pendingCount = PendingOrders.Count;
            if (pendingCount > 0 && HasStrategySettings())
            {
                zalneBex.Logger.Main.InfoFormat("{0} pending orders, skipping signal.", new object[]
                {
                    pendingCount
                });
                return;
            }
            if (HasStrategySettings())
            {
                zalneBex.Logger.Main.InfoFormat("SignalSync({0})", new object[]
                {
                    signal.Trade.ToString()
                });
            }

            // The size comes from the trade, and the direction comes from the sign of
            // tradeAutoQuantity. An auto quantity of 0 gives Math.Sign 0, so the order quantity is
            // 0.
            double orderQuantity = Math.Sign(tradeAutoQuantity) * Math.Abs(trade2.Quantity);
            double orderTradeQuantity = Math.Sign(tradeAutoQuantity) * Math.Abs(trade2.TradeQuantity);
            bool reversed = false;
            // With AvoidStopAndReverse set, an order that would flip the open position is split
            // into two orders rather than sent as one reversing order.
            if (GetStrategySettings() != null && GetStrategySettings().AvoidStopAndReverse)
            {
                OpenPosition position = strategyChart?.GetOpenPosition();
                if (!(position is null))
                {
                    // An infinite or NaN position size makes the split impossible to compute, so
                    // the signal is logged and dropped.
                    if (double.IsInfinity(position.Quantity) || double.IsNaN(position.Quantity))
                    {
                        string message = string.Format(miraFen.Resources.chartStrategy.LocalizedText17(), signal.Trade, strategyChart.Title);
                        zalneBex.Logger.Main.Info(message);
                        return;
                    }
                    // The split applies only when a position is open, the order runs the other way
                    // and the order is larger than the position.
                    if (Math.Abs(position.Quantity) > double.Epsilon
                        && Math.Sign(position.Quantity) != Math.Sign(orderQuantity)
                        && Math.Abs(orderQuantity) > Math.Abs(position.Quantity))
                    {
                        double closeQuantity = -position.Quantity;
                        // For example, position 3 with order -5 gives a close order of -3 and an
                        // open order of -2.
                        double afterQuantity = orderQuantity - closeQuantity;
                        string closeText = closeQuantity.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        string afterText = afterQuantity.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        zalneBex.Logger.Debugger.DebugFormat("tradeQuantity = {0}, closePositionQuantity = {1}, afterPositionQuantity = {2}", new object[]
                        {
                            orderTradeQuantity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                            closeText,
                            afterText
                        });
                        TradeState closeOrder = new TradeState(signal);
                        TradeState openOrder = new TradeState(signal);
                        closeOrder.Trade.Quantity = closeQuantity;
                        openOrder.Trade.Quantity = afterQuantity;
                        // When the position has a second-currency size, the same close and open
                        // split is applied to QuantityForPosition.
                        if (position.QuantitySecondCurrency.HasValue)
                        {
                            closeOrder.Trade.QuantityForPosition = new double?(-position.QuantitySecondCurrency.Value);
                            openOrder.Trade.QuantityForPosition = new double?(orderTradeQuantity + position.QuantitySecondCurrency.Value);
                        }
                        // The close order is sent before the open order, so the position is flat
                        // before the new side is opened.
                        ProcessChartOrder(strategyChart, closeOrder);
                        ProcessChartOrder(strategyChart, openOrder);
                        reversed = true;
                    }
                }
            }
            if (reversed)
            {
                return;
            }

            // The single order copies the signal and replaces only its quantity and, when
            // ConvertQuantity set one, its QuantityForPosition.
            TradeState order = new TradeState(signal);
            order.Trade.Quantity = orderQuantity;
            if (trade2.QuantityForPosition.HasValue)
            {
                order.Trade.QuantityForPosition = new double?(orderTradeQuantity);
            }
            ProcessChartOrder(strategyChart, order);
        }
    }
}
