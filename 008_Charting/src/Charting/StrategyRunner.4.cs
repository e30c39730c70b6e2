/*
 * Turns one comma-separated strategy signal into position bookkeeping, a chart marker and, when
 * the signal yields a nonzero order quantity, an engine order with notifications. ProcessSignal
 * checks the chart and the text, resolves the bar record, then compares the signal name against
 * eight looked-up names; the matching branch adjusts the shared PortfolioQuantity, tradeCount and
 * ObjectCounter and picks the symbol, colours and signal types. It then records a ScriptTrade in
 * strategyStatus, draws the symbol on the chart's StockChartX control, stores its spec in
 * chartObjects and may build an Order with broker costs. A per-call BarPriceValidator carries the
 * chart throughout and refreshes state on a background task at the end.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using fenviLin.TradingObjects;
using beeChart;
using beeChart.Resources;
using jallaLix;
using zalneBex;
using DataFeed;
using EngineSignalType = fenviLin.SignalType;
using ScriptSignalType = PrinoTec.EasyScript.SignalType;
using ScriptTrade = PrinoTec.EasyScript.Trade;

namespace Charting
{
    internal sealed partial class StrategyRunner : ChartStrategyBase
    {
        /// <summary>
        /// A negative barIndex means "take the record from the signal text"; a non-negative one
        /// overrides it. Every rejection logs an error and returns before any state is changed,
        /// except the long and short record guards, which run after PortfolioQuantity has been
        /// resynced from strategyStatus.
        /// </summary>
        private void ProcessSignal(ctlChart2 chart, string signal, int barIndex, string source)
        {
            // The validator is created for each call and serves three roles: the chart checks
            // below, the filter for finding a fallback bar, and the RefreshState call queued at
            // the very end.
            var validator = new BarPriceValidator();
            validator.Chart = chart;
            validator.Controller = this;

            // sourceText is the caller's source label formatted once and reused as the first
            // argument of every error message in this method.
            string sourceText = string.Format(SelectChartGroupForm.DecodeString(1757356065, typeof(ChartStrategyBase), 5, null), source);

            // A missing, disposed, closing or source-less chart aborts the call, because later
            // steps read prices, bars and the drawing control from validator.Chart.Source and
            // StockChartX1.
            if (validator.Chart == null || validator.Chart.IsDisposed || validator.Chart.Closing.Value || validator.Chart.Source == null)
            {
                Logger.Main.Error(string.Format(OptimizationPanel.ResolveString(1, 6, 708861913), sourceText));
                return;
            }

            if (string.IsNullOrEmpty(signal))
            {
                Logger.Main.Error(string.Format(OptimizationEstimateControl.GetLookupString(636421767, 7, barIndex, null), sourceText));
                return;
            }

            // The fields are read by position: 0 date, 1 record, 2 signal name, 3 price, 4
            // quantity, 6 short price, 7 long price. Extra fields beyond the eighth are ignored.
            string[] parts = signal.Split(',');

            if (parts.Length < 8)
            {
                Logger.Main.Error(string.Format(LocalizationHelper.GetText(31, 1, 9, 1631131646), sourceText, signal));
                return;
            }

            DateTime date = DateTime.MinValue;

            try
            {
                // DateTime.Parse uses the current culture, while the numeric fields below use the
                // invariant culture.
                date = DateTime.Parse(parts[0]);
            }
            catch
            {
                Logger.Main.Error(string.Format(LocalizationHelper.GetText(19, 1, 30, 1631131572), sourceText, parts[0], date.ToString()));
                return;
            }

            // Rejects a signal whose date equals that of the last order already in strategyStatus.
            // Only the most recent order is compared, so a repeat of an older date passes.
            if (strategyStatus.orders.Count > 0 && strategyStatus.orders[strategyStatus.orders.Count - 1].Date == date)
            {
                Logger.Main.Error(string.Format(LocalizationHelper.GetText(17, 7, 0, 1631131506), sourceText));
                return;
            }

            EngineSignalType orderSignal = default;
            // Unlike the date, the record and numeric fields are parsed without a catch, so a
            // malformed value throws out of the method instead of being logged.
            int record = int.Parse(parts[1]);

            if (barIndex >= 0)
            {
                record = barIndex;
            }

            string signalName = parts[2];
            double price = double.Parse(parts[3], CultureInfo.InvariantCulture);
            double quantity = double.Parse(parts[4], CultureInfo.InvariantCulture);
            double.Parse(parts[5], CultureInfo.InvariantCulture);
            double shortPrice = double.Parse(parts[6], CultureInfo.InvariantCulture);
            double longPrice = double.Parse(parts[7], CultureInfo.InvariantCulture);

            // A zero quantity is accepted only while a position is open. The check reads
            // PortfolioQuantity before it is resynced from strategyStatus below.
            if (quantity == 0d && PortfolioQuantity.Value == 0d)
            {
                Logger.Main.Error(string.Format(LocalizationHelper.GetText(20, 3, 3, 1631131438), sourceText, parts[3]));
                return;
            }

            double orderQuantity = 0d;
            // These values are the exit defaults. If the name matches none of the branches they
            // remain, orderQuantity stays 0 and no Order is created, but a marker and trade are
            // still produced.
            Color primaryColor = GetChart().SignalsStyle.ColorExitPrimary;
            Color secondaryColor = GetChart().SignalsStyle.ColorExitSecondary;
            Color exactColor = GetChart().SignalsStyle.ColorExitExact;
            // objectKey names both the chartObjects entry and the symbol added to the chart, which
            // keeps the stored spec and the drawn object paired.
            string objectKey = OptimizationEstimateControl.GetLookupString(636421833, 2, 2, null) + SignalColorEditor.CreateId(348, 347).ToString();
            string text = chartBacktest.DecodeText(839122003, 1L, 5);
            STOCKCHARTXLib.SymbolType symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
            double exactPrice = price;
            ScriptSignalType tradeSignal = ScriptSignalType.Exit;

            // A record still negative after the barIndex override falls back to the last bar. For
            // example, with 250 bars in barSerie and a record of -1, the record becomes 249.
            if (record < 0)
            {
                record = DataEditForm.GetSeriesCount(barSerie, '\u03A2', 898) - 1;
            }

            var bar = (BarInterface)OptimizationEstimateControl.GetBarItem(barSerie, record, 380, 311);
            // PortfolioQuantity is resynced from strategyStatus, and previousQuantity keeps that
            // value so the branches can detect a change of sign.
            PortfolioQuantity.Value = strategyStatus.PortfolioQty;
            double previousQuantity = PortfolioQuantity.Value;

            if (signalName == LocalizationHelper.GetText(27, 0, 1, 1631131372))
            {
                // An invalid long price from the signal is replaced by a price read from the
                // current bar, which then becomes the exact value of the marker.
                if (!validator.Chart.Source.IsValidPrice(longPrice))
                {
                    longPrice = chartBacktest.GetBarPrice(bar, 903, 'Ή');
                }

                exactPrice = longPrice;
                symbolType = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
                tradeSignal = ScriptSignalType.OpenLong;
                orderSignal = EngineSignalType.Long;

                // Opening signals must fall on a later record than the last opening signal. With
                // ObjectCounter at 120, a signal on record 120 is rejected and one on record 121
                // is accepted and stored. Exit branches never move ObjectCounter.
                if (ObjectCounter.Value >= record)
                {
                    Logger.Main.Error(string.Format(ChartSettingsPanel.LookupString(1142325466, barIndex, 2), sourceText));
                    return;
                }

                if (HasPosition.Value)
                {
                    // Against an open short, the buy quantity is netted. For example, with a
                    // portfolio of -5 and a quantity of 8, the portfolio becomes 3 and the
                    // quantity recorded for the trade becomes 3. An open long or flat position
                    // under HasPosition leaves both untouched.
                    if (PortfolioQuantity.Value < 0d)
                    {
                        double netQuantity = quantity + PortfolioQuantity.Value;
                        PortfolioQuantity.Value += quantity;
                        quantity = netQuantity;
                        tradeCount++;
                    }
                }
                else
                {
                    PortfolioQuantity.Value += quantity;

                    // tradeCount increases only when the position crosses from flat or short to
                    // long. With a previous value of -2 and a quantity of 5, the portfolio becomes
                    // 3 and the count increases.
                    if (previousQuantity <= 0d && PortfolioQuantity.Value > 0d)
                    {
                        tradeCount++;
                    }
                }

                orderQuantity = quantity;
                // The marker text is the looked-up prefix, then the running trade number, then a
                // branch-specific suffix. The quantity and price are appended after all branches.
                text = text + tradeCount.ToString() + OptimizationPanel.ResolveString(7, 0, 708861698);
                ObjectCounter.Value = record;
                primaryColor = GetChart().SignalsStyle.ColorLongPrimary;
                secondaryColor = GetChart().SignalsStyle.ColorLongSecondary;
                exactColor = GetChart().SignalsStyle.ColorLongExact;
            }
            else if (signalName == ctlSidebarAlerts.DecodeText(933728258, 'Ø', 10, 6))
            {
                if (!validator.Chart.Source.IsValidPrice(shortPrice))
                {
                    shortPrice = ColorSchemePanel.ReadBarValue(bar, 'ʾ', '˔');
                }

                exactPrice = shortPrice;
                symbolType = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
                tradeSignal = ScriptSignalType.OpenShort;
                orderSignal = EngineSignalType.Short;

                if (ObjectCounter.Value >= record)
                {
                    Logger.Main.Error(string.Format(ChartSettingsPanel.LookupString(1142325471, 13, 7), sourceText));
                    return;
                }

                if (HasPosition.Value)
                {
                    if (PortfolioQuantity.Value > 0d)
                    {
                        // This mirrors the long netting. With a portfolio of 5 and a quantity of
                        // 8, the portfolio becomes -3 and the quantity becomes 3.
                        double netQuantity = quantity - PortfolioQuantity.Value;
                        PortfolioQuantity.Value -= quantity;
                        quantity = netQuantity;
                        tradeCount++;
                    }
                }
                else
                {
                    PortfolioQuantity.Value -= quantity;

                    if (previousQuantity >= 0d && PortfolioQuantity.Value < 0d)
                    {
                        tradeCount++;
                    }
                }

                // The order quantity is stored negative for sells, so its sign gives the direction
                // later when costs, the order and the trading-room colour are computed.
                orderQuantity = -quantity;
                text = text + tradeCount.ToString() + OptimizationEstimateControl.GetLookupString(636421857, 5, 3, null);
                ObjectCounter.Value = record;
                primaryColor = GetChart().SignalsStyle.ColorShortPrimary;
                secondaryColor = GetChart().SignalsStyle.ColorShortSecondary;
                exactColor = GetChart().SignalsStyle.ColorShortExact;
            }
            else if (signalName == chartBacktest.DecodeText(839122008, 15L, 7))
            {
                if (HasPosition.Value)
                {
                    text = text + ChartSettingsPanel.LookupString(1142325383, barIndex, 0);
                }
                else
                {
                    text = text + tradeCount.ToString() + OptimizationPanel.ResolveString(29, 5, 708861705);
                }

                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                tradeSignal = ScriptSignalType.Exit;
                orderSignal = EngineSignalType.Exit;

                // A full exit flattens the portfolio in every case, but it creates an order
                // quantity (the negated holding) only when HasPosition is false.
                if (!HasPosition.Value)
                {
                    orderQuantity = -PortfolioQuantity.Value;
                }

                PortfolioQuantity.Value = 0d;
            }
            else if (signalName == SelectChartGroupForm.DecodeString(1757356140, typeof(AlertsPanel.AlertListContext), 5, null))
            {
                if (HasPosition.Value)
                {
                    text = text + ctlSidebarAlerts.DecodeText(933728264, ';', 6, 2);
                }
                else
                {
                    text = text + tradeCount.ToString() + LocalizationHelper.GetText(6, 5, 25, 1631131616);
                }

                // A positive quantity closes only part of the long position, capped at the
                // holding. With a portfolio of 4 and a quantity of 10, the exit is 4, the
                // portfolio becomes 0 and the order quantity is -4. A zero quantity closes
                // everything.
                if (quantity > 0d)
                {
                    double exitQuantity = quantity;

                    if (exitQuantity > PortfolioQuantity.Value)
                    {
                        exitQuantity = PortfolioQuantity.Value;
                    }

                    PortfolioQuantity.Value -= exitQuantity;

                    if (!HasPosition.Value)
                    {
                        orderQuantity = -exitQuantity;
                    }
                }
                else
                {
                    if (!HasPosition.Value)
                    {
                        orderQuantity = -PortfolioQuantity.Value;
                    }

                    PortfolioQuantity.Value = 0d;
                }

                symbolType = STOCKCHARTXLib.SymbolType.soExitLongSymbolObject;
                tradeSignal = ScriptSignalType.CloseLong;
                orderSignal = EngineSignalType.ExitLong;
            }
            else if (signalName == OptimizationPanel.ResolveString(12, 0, 708861879))
            {
                if (HasPosition.Value)
                {
                    text = text + OptimizationEstimateControl.GetLookupString(636421875, 3, barIndex, null);
                }
                else
                {
                    text = text + tradeCount.ToString() + OptimizationEstimateControl.GetLookupString(636421869, 4, 0, null);
                }

                if (quantity > 0d)
                {
                    double exitQuantity = quantity;

                    // Short positions are negative, so the cap uses the absolute value and the
                    // exit is added back. With a portfolio of -4 and a quantity of 10, the
                    // portfolio becomes 0 and the order quantity is +4.
                    if (exitQuantity > Math.Abs(PortfolioQuantity.Value))
                    {
                        exitQuantity = Math.Abs(PortfolioQuantity.Value);
                    }

                    PortfolioQuantity.Value += exitQuantity;

                    if (!HasPosition.Value)
                    {
                        orderQuantity = exitQuantity;
                    }
                }
                else
                {
                    if (!HasPosition.Value)
                    {
                        orderQuantity = -PortfolioQuantity.Value;
                    }

                    PortfolioQuantity.Value = 0d;
                }

                symbolType = STOCKCHARTXLib.SymbolType.soExitShortSymbolObject;
                tradeSignal = ScriptSignalType.CloseShort;
                orderSignal = EngineSignalType.ExitShort;
            }
            else if (signalName == ChartSettingsPanel.LookupString(1142325417, 4, 7))
            {
                if (HasPosition.Value)
                {
                    text = text + OptimizationEstimateControl.GetLookupString(636421881, 7, barIndex, null);
                }
                else
                {
                    text = text + tradeCount.ToString() + ChartSettingsPanel.LookupString(1142325353, 15, 2);
                }

                // The three stop-style branches round the signal price through the chart source.
                // They override only the exact colour, so the exit primary and secondary colours
                // stay, and each flattens the portfolio the same way as a full exit.
                price = ctlSidebarStrategy.RoundPrice(GetChart().Source, price, 755, '˗');
                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                tradeSignal = ScriptSignalType.TakeProfit;
                orderSignal = EngineSignalType.MoneyStop;
                exactColor = GetChart().SignalsStyle.ColorTakeProfitExact;

                if (!HasPosition.Value)
                {
                    orderQuantity = -PortfolioQuantity.Value;
                }

                PortfolioQuantity.Value = 0d;
            }
            else if (signalName == OptimizationEstimateControl.GetLookupString(636421800, 5, barIndex, null))
            {
                if (HasPosition.Value)
                {
                    text = text + OptimizationPanel.ResolveString(26, 3, 708861946);
                }
                else
                {
                    text = text + tradeCount.ToString() + ctlSidebarAlerts.DecodeText(933728284, 'á', 13, 0);
                }

                price = ctlSidebarStrategy.RoundPrice(GetChart().Source, price, 371, 'ŗ');
                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                tradeSignal = ScriptSignalType.StopLoss;
                orderSignal = EngineSignalType.Stop;
                exactColor = GetChart().SignalsStyle.ColorStopLossExact;

                if (!HasPosition.Value)
                {
                    orderQuantity = -PortfolioQuantity.Value;
                }

                PortfolioQuantity.Value = 0d;
            }
            else if (signalName == LocalizationHelper.GetText(23, 0, 7, 1631131381))
            {
                if (HasPosition.Value)
                {
                    text = text + ChartSettingsPanel.LookupString(1142325439, barIndex, 0);
                }
                else
                {
                    text = text + tradeCount.ToString() + ChartSettingsPanel.LookupString(1142325398, 13, 5);
                }

                price = ctlSidebarStrategy.RoundPrice(GetChart().Source, price, 836, '͠');
                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                tradeSignal = ScriptSignalType.TrailingStop;
                orderSignal = EngineSignalType.BreakEven;
                exactColor = GetChart().SignalsStyle.ColorTrailingStopExact;

                if (!HasPosition.Value)
                {
                    orderQuantity = -PortfolioQuantity.Value;
                }

                PortfolioQuantity.Value = 0d;
            }

            // When the signal carried no quantity, the text shows the computed order quantity
            // instead, so a full exit still displays how much was closed.
            if (Math.Abs(quantity) < double.Epsilon)
            {
                text = text + orderQuantity.ToString(SelectChartGroupForm.DecodeString(1757356141, typeof(ctlChart2.SignalTextContext), 8, null)) +
                    ctlSidebarAlerts.DecodeText(933728496, 'h', 30, 3) + price.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                text = text + quantity.ToString(SelectChartGroupForm.DecodeString(1757356131, typeof(LicenseHelper.LicenseContext), 6, null)) +
                    ctlSidebarAlerts.DecodeText(933728500, 'Ê', 21, 7) + price.ToString(CultureInfo.InvariantCulture);
            }

            ScriptTrade trade = null;

            // When HasPosition is set and the sign of the position flipped or went flat relative
            // to strategyStatus, pending orders and calculations are cleared and HasPosition drops
            // to false. Only opening signals then get a trade, sized at the absolute new holding.
            // For example, with strategyStatus at 5 and an exit setting 0, everything is reset and
            // no trade is recorded.
            if (!HasPosition.Value)
            {
                trade = new ScriptTrade() { Date = date, Price = price, Quantity = quantity, Record = record, Signal = tradeSignal };
            }
            else if ((PortfolioQuantity.Value >= 0d && strategyStatus.PortfolioQty < 0d) ||
                     (PortfolioQuantity.Value <= 0d && strategyStatus.PortfolioQty > 0d))
            {
                orders.Clear();
                strategyStatus.ClearCalculations();
                HasPosition.Value = false;

                if (tradeSignal == ScriptSignalType.OpenLong || tradeSignal == ScriptSignalType.OpenShort)
                {
                    trade = new ScriptTrade() { Date = date, Price = price, Quantity = Math.Abs(PortfolioQuantity.Value), Record = record, Signal = tradeSignal };
                }
            }
            else
            {
                trade = new ScriptTrade() { Date = date, Price = price, Quantity = quantity, Record = record, Signal = tradeSignal };
            }

            if (trade != null)
            {
                // LastTrade and the appended order are updated together under the same lock that
                // guards the orders list further down.
                lock (this)
                {
                    signalState.LastTrade = trade;
                    strategyStatus.AppendOrder(trade, barSerie, -1);
                }
            }

            // If the exact price is still invalid, it falls back to the close of the last bar that
            // the validator accepts, and stays unchanged when no such bar exists.
            if (!validator.Chart.Source.IsValidPrice(exactPrice))
            {
                var lastBar = barSerie.GetLastItem(new Func<BarInterface, bool>(validator.IsValidBar)) as BarInterface;

                if (lastBar != null)
                {
                    exactPrice = lastBar.Close;
                }
            }

            // The spec uses the same record + 1 position and the same values as the
            // AddSymbolObjectExt call below, so what is stored in chartObjects matches what is
            // drawn.
            var chartObject = new ChartObjectSpec()
            {
                Panel = 0,
                Value = price,
                Record = record + 1,
                SymbolType = symbolType,
                Text = text,
                ExactValue = exactPrice,
                PrimaryColor = primaryColor,
                SecondaryColor = secondaryColor,
                ExactColor = exactColor
            };

            chartObjects.Add(objectKey, chartObject);

            // The symbol is added while the control is frozen and is shown by the Update that
            // follows the unfreeze. The colours are converted to OLE values for the control.
            validator.Chart.StockChartX1.Freeze(true);
            validator.Chart.StockChartX1.AddSymbolObjectExt(0, price, record + 1, symbolType, objectKey, text, exactPrice,
                ColorTranslator.ToOle(primaryColor), ColorTranslator.ToOle(secondaryColor), ColorTranslator.ToOle(exactColor));
            validator.Chart.StockChartX1.Freeze(false);
            validator.Chart.StockChartX1.Update();

            // An Order is built only for a nonzero order quantity when a trade was recorded, so a
            // reset without an opening trade produces a marker but no order.
            if (Math.Abs(orderQuantity) > double.Epsilon && trade != null)
            {
                var timeFrame = ChartExtensions.ToTimeFrame(GetChart().TimeFrame);
                double multiplier = GetChart().Multiplier;
                double costs = 0d;

                // Broker costs come from the strategy's cost settings when they are present,
                // otherwise from the host chart's source, and stay 0 when neither exists.
                if (costSettings.BrokerCosts != null)
                {
                    costs = costSettings.BrokerCosts.Calculate(orderQuantity, price, multiplier, 1d);
                }
                else if (chartHost != null && chartHost.Source != null)
                {
                    costs = chartHost.Source.CalculateBrokerCostsPerTrade(orderQuantity, price);
                }

                lock (this)
                {
                    var order = new Order(strategyId.Value, timeFrame, 0, orderSignal, date, date, GetChart().GetSymbol(),
                        price, price, price, price, orderQuantity, 1d, costs, multiplier, record, trade.QuantityForPosition);
                    orders.Add(order);
                }

                // Tweets and trading-room messages are sent only while IsRunning is false. The
                // room message is green for positive order quantities and coral otherwise, and
                // needs a room name, a channel other than -1 and a registered controller for that
                // channel.
                if (!IsRunning)
                {
                    string tradingRoomName = validator.Chart.GetTradingRoomName();
                    bool tweetTrades = validator.Chart.TweetTrades;

                    if (tweetTrades || !string.IsNullOrEmpty(tradingRoomName))
                    {
                        string message = string.Format(chartStrategy.TradeTweetFormat, strategyId.Value, GetChart().Source.GetChartName(false), text);

                        if (tweetTrades)
                        {
                            ctlChart2.Tweet(chartHost, message);
                        }

                        if (!string.IsNullOrEmpty(tradingRoomName) && validator.Chart.TradingRoomChannel != -1 &&
                            TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(validator.Chart.TradingRoomChannel, out TradingRoom.ControllerItem controller) &&
                            controller != null)
                        {
                            TradingRoom.TradingRoom.SendMessage(controller, message, orderQuantity > 0d ? Color.PaleGreen : Color.Coral);
                        }
                    }
                }

                var notify = new frmSignalNotification.NotificationDelegate(Notification.Strategy);
                ctlChart2 ownerChart = GetChart();

                if (ownerChart != null)
                {
                    // The popup notification is queued through BeginInvoke on the owning chart and
                    // is skipped when GetChart returns null.
                    ownerChart.BeginInvoke(notify, new object[] { GetChart().Title, text });
                }

                string logMessage = string.Format(chartStrategy.TradeLogFormat, strategyId.Value, GetChart().Title, text);
                ctlChart2.LogStrategyIfEnabled(chartHost, logMessage);
                Logger.Main.Info(logMessage);
            }

            // The validator's state refresh runs on a thread-pool task, so this method returns
            // without waiting for it. It is queued on every path that gets past the early
            // validation returns.
            Task.Factory.StartNew(new Action(validator.RefreshState));
        }
    }
}
