/*
 * Turns one comma-separated signal string into a position change, a recorded trade and a marker on
 * a chart. ProcessSignal checks the chart and the text, parses at least eight fields, then matches
 * the name field against a chain of branches; each branch picks the marker symbol, trade signal,
 * order type, colours and how netPosition moves. A Trade is then appended to strategyStatus under
 * a lock, and a symbol object with a fresh GUID key goes into both signalEntries and StockChartX1.
 * When the signed quantity is non-zero an Order with broker costs is added to orders and, if
 * IsDeferred, messages are sent out. Shared state read and written here: netPosition, barIndex,
 * IsRunning, orders, strategyStatus and lastTrade.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using fenviLin.TradingObjects;
using beeChart;
using jallaLix;
using zalneBex;
using DataFeed;
using PrinoTec.EasyScript;
using STOCKCHARTXLib;
using TradingRoom;
using OrderSignalType = fenviLin.SignalType;
using TradeSignalType = PrinoTec.EasyScript.SignalType;
using Trade = PrinoTec.EasyScript.Trade;

namespace Charting
{
    internal sealed partial class OrderSignalHandler : BacktestChartPanel
    {
        #region Методы

        /// <summary>
        /// A record of zero or more overrides the bar index parsed from the text; a negative record
        /// keeps the parsed index. Every rejection returns after logging a message, so the caller
        /// sees no error.
        /// </summary>
        private void ProcessSignal(ctlChart2 target, string signalText, int record, string signalName)
        {
            // The context is used only at the end, for its IsValidBar test when the marker price
            // is invalid and for the background Refresh.
            var context = new ChartContext();
            context.Chart = target;
            context.Owner = this;

            // The prefix built from signalName is the first format argument of every log message
            // below.
            var prefix = string.Format(IndexRangeEventArgs.ResolveString(30, 7, 1836971104, 14L), signalName);

            // A missing, disposed or closing chart, or one without a data source, changes no
            // state.
            if (target == null || target.IsDisposed || target.Closing.Value || target.Source == null)
            {
                Logger.Main.Info(string.Format(ControllerSelectionForm.LookupString('\u009F', 2, 1681117867), prefix));
                return;
            }

            if (string.IsNullOrEmpty(signalText))
            {
                Logger.Main.Info(string.Format(beeChart.Resources.frmOptimizeParameter.DecodeString(78271559, null, 0, '\u00D0'), prefix));
                return;
            }

            // Field order: 0 date, 1 bar index, 2 signal name, 3 price, 4 quantity, 6 short marker
            // price, 7 long marker price. Fields past the eighth are ignored. The int and double
            // parses further down are not inside a try, so a non-numeric field throws to the
            // caller.
            string[] signalParameters = signalText.Split(new char[] {','});
            if (signalParameters.Length < 8)
            {
                Logger.Main.Info(string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeString(771365966, 1, 4), prefix, signalText));
                return;
            }

            var signalDate = DateTime.MinValue;
            try
            {
                // DateTime.Parse uses the current culture. On failure signalDate is still MinValue
                // when it is logged.
                signalDate = DateTime.Parse(signalParameters[0]);
            }
            catch
            {
                Logger.Main.Info(string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366274, 3, 26), prefix, signalParameters[0], signalDate.ToString()));
                return;
            }

            // A signal dated before the last recorded order is refused, and nothing that follows is
            // touched.
            if (strategyStatus.orders.Count > 0 && strategyStatus.orders[strategyStatus.orders.Count - 1].Date > signalDate)
            {
                Logger.Main.Info(string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366342, 7, 17), prefix));
                return;
            }

            var orderType = OrderSignalType.ST_NoTrade;
            var recordIndex = int.Parse(signalParameters[1]);
            if (record >= 0)
                recordIndex = record;

            var name = signalParameters[2];
            double price = double.Parse(signalParameters[3], CultureInfo.InvariantCulture),
                quantity = double.Parse(signalParameters[4], CultureInfo.InvariantCulture);
            double.Parse(signalParameters[5], CultureInfo.InvariantCulture);
            double shortMarker = double.Parse(signalParameters[6], CultureInfo.InvariantCulture),
                longMarker = double.Parse(signalParameters[7], CultureInfo.InvariantCulture);

            // This test reads the netPosition left by the previous call, because netPosition is
            // only resynced from strategyStatus further down.
            if (quantity == 0d && netPosition.Value == 0d)
            {
                Logger.Main.Info(string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366169, 0, 29), prefix, signalParameters[3]));
                return;
            }

            // The exit colours and symbol are defaults. If the name matches no branch they stay,
            // signedQuantity stays zero and no Order is recorded, but a Trade is still appended
            // and a marker drawn.
            var signedQuantity = 0d;
            var primaryColor = Chart.SignalsStyle.ColorExitPrimary;
            var secondaryColor = Chart.SignalsStyle.ColorExitSecondary;
            var exactColor = Chart.SignalsStyle.ColorExitExact;
            // The GUID makes each marker key distinct, so repeated signals on one bar do not
            // collide in signalEntries.
            var key = string.Concat(beeChart.Resources.frmOptimizeParameter.DecodeString(78271592, signalText, 4, '\u00DF'), Guid.NewGuid().ToString());
            var label = IndexRangeEventArgs.ResolveString(23, 7, 1836971044, 10L);
            var symbolType = SymbolType.soExitSymbolObject;
            var markerPrice = price;
            var tradeSignal = TradeSignalType.EXIT;

            // With 100 bars, a record of -1 and a parsed index of -1 give recordIndex 99, the last
            // bar.
            if (recordIndex < 0)
                recordIndex = barSeries.Count - 1;

            var bar = barSeries.GetItem(recordIndex);
            // The tracked position is resynced from the strategy's portfolio before each branch
            // changes it, and previousPosition keeps that value for the crossing tests.
            netPosition.Value = strategyStatus.PortfolioQty;
            var previousPosition = netPosition.Value;

            if (name == beeChart.Resources.frmOrderCancelOrder.DecodeString(771366235, 3, 6))
            {
                // When the long marker price is invalid for the source, the marker sits at the
                // bar's low.
                if (!target.Source.IsValidPrice(longMarker))
                    longMarker = bar.Low;
                markerPrice = longMarker;
                symbolType = SymbolType.soBuySymbolObject;
                tradeSignal = TradeSignalType.BUY;
                orderType = OrderSignalType.ST_Buy;
                // An entry on the same bar as the previous entry, or an earlier one, is refused.
                // The resync of netPosition above still stands.
                if (barIndex.Value >= recordIndex)
                {
                    Logger.Main.Info(string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(record, 3L, 1442576965, 7), prefix));
                    return;
                }

                // When not running, the quantity is added and barIndex advances only when the
                // position crosses from flat or short to long. Example: -2 plus 5 gives 3 and
                // advances; 2 plus 1 gives 3 and does not.
                if (!IsRunning.Value)
                {
                    netPosition.Value += quantity;
                    if (previousPosition <= 0d && netPosition.Value > 0d)
                        base.barIndex++;
                }
                else if (netPosition.Value < 0d)
                {
                    // When running and short, the quantity shrinks to what remains after covering.
                    // Example: net -3, quantity 5 gives remaining 2, net 2, quantity 2. When
                    // running and not short, neither net nor quantity changes.
                    var remaining = quantity + netPosition.Value;
                    netPosition.Value += quantity;
                    quantity = remaining;
                    base.barIndex++;
                }

                signedQuantity = quantity;
                // The label carries the current barIndex text. barIndex.Value is then set to this
                // bar, which the check above compares against on the next entry.
                label = string.Concat(label, base.barIndex.ToString(), beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlChartRibbon), 1554629958, 5));
                barIndex.Value = recordIndex;
                primaryColor = Chart.SignalsStyle.ColorLongPrimary;
                secondaryColor = Chart.SignalsStyle.ColorLongSecondary;
                exactColor = Chart.SignalsStyle.ColorLongExact;
            }
            else if (name == SignalColorEditor.DecodeString(6, 1637666739, 31, 0L))
            {
                // When the short marker price is invalid for the source, the marker sits at the
                // bar's high, mirroring the long branch.
                if (!target.Source.IsValidPrice(shortMarker))
                    shortMarker = bar.High;
                markerPrice = shortMarker;
                symbolType = SymbolType.soSellSymbolObject;
                tradeSignal = TradeSignalType.SELL;
                orderType = OrderSignalType.ST_Short;
                if (barIndex.Value >= recordIndex)
                {
                    Logger.Main.Info(string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(record, 7L, 1442576960, 2), prefix));
                    return;
                }

                if (!IsRunning.Value)
                {
                    netPosition.Value -= quantity;
                    if (previousPosition >= 0d && netPosition.Value < 0d)
                        base.barIndex++;
                }
                else if (netPosition.Value > 0d)
                {
                    // Example while running: net 2, quantity 5 gives remaining 3, net -3, quantity
                    // 3.
                    var remaining = quantity - netPosition.Value;
                    netPosition.Value -= quantity;
                    quantity = remaining;
                    base.barIndex++;
                }

                // Short entries carry a negative signed quantity, which later sets the order
                // direction and the message colour.
                signedQuantity = -quantity;
                label = string.Concat(label, base.barIndex.ToString(), beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(record, 9L, 1442576996, 1));
                barIndex.Value = recordIndex;
                primaryColor = Chart.SignalsStyle.ColorShortPrimary;
                secondaryColor = Chart.SignalsStyle.ColorShortSecondary;
                exactColor = Chart.SignalsStyle.ColorShortExact;
            }
            else if (name == beeChart.Resources.frmEditData.DecodeString(typeof(TextWrapper), 1554630008, 4))
            {
                // Closes the whole position. Only when not running does signedQuantity become the
                // negated position, so net -4 gives +4; while running it stays zero and no Order
                // follows.
                if (IsRunning.Value)
                    label = string.Concat(label, ControllerSelectionForm.LookupString('\u00C8', 6, 1681117876));
                else
                    label = string.Concat(label, base.barIndex.ToString(), SignalColorEditor.DecodeString(7, 1637666588, 4, 8L));
                symbolType = SymbolType.soExitSymbolObject;
                tradeSignal = TradeSignalType.EXIT;
                orderType = OrderSignalType.ST_EXIT;
                if (!IsRunning.Value)
                    signedQuantity = -netPosition.Value;
                netPosition.Value = 0d;
            }
            else if (name == IndexRangeEventArgs.ResolveString(14, 0, 1836971186, 14L))
            {
                if (IsRunning.Value)
                    label = string.Concat(label, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.beeOptimizationDialogManager), 1554630004, 6));
                else
                    label = string.Concat(label, base.barIndex.ToString(), beeChart.Resources.frmOrderCancelOrder.DecodeString(771365971, 2, 8));

                // The exit is capped at the current position. Example: net 5, quantity 8 exits 5
                // and leaves 0; quantity 3 leaves 2. A quantity of zero or less closes everything.
                if (quantity > 0d)
                {
                    var exitQuantity = quantity;
                    if (exitQuantity > netPosition.Value)
                        exitQuantity = netPosition.Value;
                    netPosition.Value -= exitQuantity;
                    if (!IsRunning.Value)
                        signedQuantity = -exitQuantity;
                }
                else
                {
                    if (!IsRunning.Value)
                        signedQuantity = -netPosition.Value;
                    netPosition.Value = 0d;
                }

                symbolType = SymbolType.soExitLongSymbolObject;
                tradeSignal = TradeSignalType.EXIT_LONG;
                orderType = OrderSignalType.ST_ExitLong;
                // After the branch above, a full exit ends at zero, while a partial exit keeps the
                // remaining position.
                if (quantity <= 0d)
                    netPosition.Value = 0d;
            }
            else if (name == ControllerSelectionForm.LookupString('5', 5, 1681117828))
            {
                if (IsRunning.Value)
                    label = string.Concat(label, IndexRangeEventArgs.ResolveString(10, 4, 1836971076, 9L));
                else
                    label = string.Concat(label, base.barIndex.ToString(), ControllerSelectionForm.LookupString('\u00AE', 1, 1681117929));

                // The cover is capped at the size of the short position. Example: net -5, quantity
                // 2 gives net -3 and signed quantity +2. A quantity of zero or less flattens and
                // uses the negated position.
                if (quantity > 0d)
                {
                    var coverQuantity = quantity;
                    if (coverQuantity > Math.Abs(netPosition.Value))
                        coverQuantity = Math.Abs(netPosition.Value);
                    netPosition.Value += coverQuantity;
                    if (!IsRunning.Value)
                        signedQuantity = coverQuantity;
                }
                else
                {
                    if (!IsRunning.Value)
                        signedQuantity = -netPosition.Value;
                    netPosition.Value = 0d;
                }

                symbolType = SymbolType.soExitShortSymbolObject;
                tradeSignal = TradeSignalType.EXIT_SHORT;
                orderType = OrderSignalType.ST_ExitShort;
            }
            else if (name == beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(11, 0L, 1442577013, 5))
            {
                if (IsRunning.Value)
                    label = string.Concat(label, IndexRangeEventArgs.ResolveString(29, 6, 1836971080, 5L));
                else
                    label = string.Concat(label, base.barIndex.ToString(), beeChart.Resources.frmOrderCancelOrder.DecodeString(771365968, 8, 14));
                // Only this branch and the next two round the price to the source's tick size; the
                // marker price is not rounded.
                price = Chart.Source.RoundTick(price);
                symbolType = SymbolType.soExitSymbolObject;
                tradeSignal = TradeSignalType.TAKE_PROFIT;
                orderType = OrderSignalType.ST_TakeProfit;
                exactColor = Chart.SignalsStyle.ColorTakeProfitExact;
                if (!IsRunning.Value)
                    signedQuantity = -netPosition.Value;
                netPosition.Value = 0d;
            }
            else if (name == beeChart.Resources.frmOptimizeParameter.DecodeString(78271534, signalName, 4, '\u0089'))
            {
                if (IsRunning.Value)
                    label = string.Concat(label, beeChart.Resources.frmOptimizeParameter.DecodeString(78271613, null, 2, '\u00EF'));
                else
                    label = string.Concat(label, base.barIndex.ToString(), SignalColorEditor.DecodeString(1, 1637666748, 24, 3L));
                price = Chart.Source.RoundTick(price);
                symbolType = SymbolType.soExitSymbolObject;
                tradeSignal = TradeSignalType.STOP_LOSS;
                orderType = OrderSignalType.ST_StopLoss;
                exactColor = Chart.SignalsStyle.ColorStopLossExact;
                if (!IsRunning.Value)
                    signedQuantity = -netPosition.Value;
                netPosition.Value = 0d;
            }
            else if (name == beeChart.Resources.frmOrderCancelOrder.DecodeString(771366213, 4, 13))
            {
                if (IsRunning.Value)
                    label = string.Concat(label, ControllerSelectionForm.LookupString('\u0099', 6, 1681117884));
                else
                    label = string.Concat(label, base.barIndex.ToString(), SignalColorEditor.DecodeString(2, 1637666786, 24, 15L));
                price = Chart.Source.RoundTick(price);
                symbolType = SymbolType.soExitSymbolObject;
                tradeSignal = TradeSignalType.TRAILING_STOP;
                orderType = OrderSignalType.ST_TrailingStop;
                exactColor = Chart.SignalsStyle.ColorTrailingStopExact;
                if (!IsRunning.Value)
                    signedQuantity = -netPosition.Value;
                netPosition.Value = 0d;
            }

            // When the quantity is zero, as for a full exit with no size, the label shows the
            // signed quantity instead. The price is printed with the invariant culture.
            if (Math.Abs(quantity) < double.Epsilon)
                label = string.Concat(label, signedQuantity.ToString(IndexRangeEventArgs.ResolveString(8, 5, 1836971171, 13L)),
                    IndexRangeEventArgs.ResolveString(13, 7, 1836971053, 6L), price.ToString(CultureInfo.InvariantCulture));
            else
                label = string.Concat(label, quantity.ToString(IndexRangeEventArgs.ResolveString(16, 0, 1836971174, 13L)),
                    IndexRangeEventArgs.ResolveString(13, 3, 1836971049, 4L), price.ToString(CultureInfo.InvariantCulture));

            // Not running: the trade always uses the parsed quantity. Running: see the next test.
            Trade trade = null;
            if (!IsRunning.Value)
            {
                trade = new Trade {Date = signalDate, Price = price, Quantity = quantity, Record = recordIndex, Signal = tradeSignal};
            }
            else if ((netPosition.Value >= 0d && strategyStatus.PortfolioQty < 0d) ||
                     (netPosition.Value <= 0d && strategyStatus.PortfolioQty > 0d))
            {
                orders.Clear();
                strategyStatus.ClearCalculations();
                IsRunning.Value = false;
                if (tradeSignal == TradeSignalType.BUY || tradeSignal == TradeSignalType.SELL)
                {
                    trade = new Trade {Date = signalDate, Price = price, Quantity = Math.Abs(netPosition.Value), Record = recordIndex, Signal = tradeSignal};
                    strategyStatus.AppendOrder(trade, barSeries, -1);
                    return;
                }
            }
            else
            {
                trade = new Trade {Date = signalDate, Price = price, Quantity = quantity, Record = recordIndex, Signal = tradeSignal};
            }

            if (trade != null)
            {
                // The same lock guards lastTrade and strategyStatus here and the orders list
                // below.
                lock (this)
                {
                    lastTrade = trade;
                    strategyStatus.AppendOrder(trade, barSeries, -1);
                }
            }

            // An invalid marker price falls back to the close of the last bar that passes
            // context.IsValidBar. If no such bar exists, the invalid price stays.
            if (!target.Source.IsValidPrice(markerPrice))
            {
                if (barSeries.GetLastItem(context.IsValidBar) is BarInterface lastBar)
                    markerPrice = lastBar.Close;
            }

            // The style repeats the arguments given to AddSymbolObjectExt, including the x
            // position recordIndex + 1, so the marker can be found again by its key in
            // signalEntries.
            var style = new SeriesStyle
            {
                Position = 0,
                Value = price,
                Size = recordIndex + 1,
                Symbol = symbolType,
                Label = label,
                Scale = markerPrice,
                FillColor = primaryColor,
                BorderColor = secondaryColor,
                TextColor = exactColor
            };
            signalEntries.Add(key, style);
            // Freezing during the add and calling Update afterwards makes the chart repaint once.
            target.StockChartX1.Freeze(true);
            target.StockChartX1.AddSymbolObjectExt(0, price, recordIndex + 1, symbolType, key, label, markerPrice,
                ColorTranslator.ToOle(primaryColor), ColorTranslator.ToOle(secondaryColor), ColorTranslator.ToOle(exactColor));
            target.StockChartX1.Freeze(false);
            target.StockChartX1.Update();

            // An Order needs both a non-zero signed quantity and a trade. Entries always set the
            // signed quantity, but while running most exits leave it at zero.
            if (Math.Abs(signedQuantity) > double.Epsilon && trade != null)
            {
                var timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
                var multiplier = Chart.Multiplier;
                var brokerCosts = 0d;
                // Broker costs come from the settings calculator if one is set, otherwise from the
                // chart source, otherwise zero.
                if (settings.BrokerCosts != null)
                    brokerCosts = settings.BrokerCosts.Calculate(signedQuantity, price, multiplier, 1d);
                else if (chart != null && chart.Source != null)
                    brokerCosts = chart.Source.CalculateBrokerCostsPerTrade(signedQuantity, price);

                lock (this)
                {
                    // The one signal price fills all four price arguments, and the position
                    // quantity comes from the trade.
                    var order = new Order(strategyName.Value, timeFrame, 0, orderType, signalDate, signalDate,
                        Chart.GetSymbol(), price, price, price, price, signedQuantity, 1d, brokerCosts, multiplier,
                        recordIndex, trade.QuantityForPosition);
                    orders.Add(order);
                }

                // Notifications go out only in deferred mode, after the order is recorded.
                if (IsDeferred)
                {
                    var roomName = target.GetTradingRoomName();
                    var tweetTrades = target.TweetTrades;
                    if (tweetTrades || !string.IsNullOrEmpty(roomName))
                    {
                        var message = string.Format(beeChart.Resources.chartStrategy.GetResourceText42(),
                            strategyName.Value, Chart.Source.GetChartName(false), label);
                        if (tweetTrades)
                            ctlChart2.RaiseTwitterStatusPosted(chart, message);

                        // A channel of -1 means no trading room, even when a room name is set.
                        if (!string.IsNullOrEmpty(roomName) && target.TradingRoomChannel != -1)
                        {
                            if (TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(target.TradingRoomChannel, out ControllerItem controller))
                                if (controller != null)
                                {
                                    // A positive signed quantity, buying, is shown in pale green;
                                    // selling is shown in coral.
                                    TradingRoom.TradingRoom.SendMessage(controller, message, signedQuantity > 0d ? Color.PaleGreen : Color.Coral);
                                }
                        }
                    }

                    var del = new Action<string, string>(notificationForm.Strategy);
                    // BeginInvoke runs the notification on the chart's UI thread without waiting.
                    // When Chart is null the call and its arguments are skipped.
                    Chart?.BeginInvoke(del, Chart.Title, label);

                    var statusMessage = string.Format(beeChart.Resources.chartStrategy.GetResourceText16(),
                        strategyName.Value, Chart.Title, label);
                    ctlChart2.RaiseStatusMessage(chart, statusMessage);
                    Logger.Main.Info(statusMessage);
                }
            }

            // Every path that gets past the early returns ends here. The refresh runs on the
            // thread pool and is not awaited.
            Task.Run(new Action(context.Refresh));
        }

        #endregion
    }
}
