/*
 * Replays a list of strategy trades against the chart's bar series, keeping a running net position
 * that turns each buy, sell, exit, stop-loss, take-profit or trailing-stop signal into a signed
 * order size, a chart symbol, a stored symbol style, a status entry and a trading order.
 * RunSignals first clears the orders and resets the status. It stops there if the series has fewer
 * than three bars. Otherwise it records the last close through CaptureClosePrice, sets the
 * position to flat and walks the trades in list order, so each trade's size depends on the
 * position left by the earlier ones. At the end it clears the running flag, reports counts in a
 * status message and a log line, and refreshes the chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DataFeed;
using PrinoTec.EasyScript;

namespace Charting
{
    sealed partial class OrderSignalHandler : BacktestChartPanel
    {
        /// <summary>
        /// AddTrades
        /// </summary>
        private void RunSignals(string c, string e, string p, string x, int y, double @as, List<PrinoTec.EasyScript.Trade> by, fenviLin.TimeFrame cr)
        {
            orders.Clear();
            beeChart.Properties.Resources.ResetStrategyStatus<PrinoTec.EasyScript.StrategyStatus>(strategyStatus, 371, 283);
            base.barIndex = 0;

            // With fewer than three bars the method returns after the orders and status are reset,
            // so nothing is drawn, logged or marked as finished.
            if (barSeries.Count < 3) return;

            CaptureClosePrice(c, e, p, x, y, @as);
            beeChart.ctlChart2.RaiseStatusMessage(chart, string.Format(beeChart.Resources.chartStrategy.GetResourceText34(), statusMessage, Chart.Title));

            beeChart.Properties.Resources.ConfigureStockChart<AxSTOCKCHARTXLib.AxStockChartX>(Chart.StockChartX1, true, 'ώ', 'Η');
            // The replay assumes a flat start; every later size and every skip for exit signals
            // reads this running value.
            netPosition.Value = 0;

            this.Chart.ClearManualOrdersSymbols();

            if (by != null)
            {
                foreach (PrinoTec.EasyScript.Trade t in by)
                {
                    bool hasRecord = false;
                    // A date that matches no bar gives a negative result, which is forced to -1
                    // and left without a record, so the shifted record becomes 0. A match at 5
                    // becomes 6 after the shift below.
                    long record = beeChart.Resources.frmSelectChart.FindBarIndexByDate<DataFeed.BarSerieInterface>(barSeries, t.Date, 'M', 71);

                    if (record < 0) record = -1;
                    else hasRecord = true;
                    record += 1;
                    double price = t.Price;
                    double quantity = t.Quantity;
                    double buysell = quantity;
                    // A zero quantity means "close what is open": with a net position of 3 the
                    // signed size becomes -3.
                    if (Math.Abs(buysell) < double.Epsilon) buysell = -netPosition.Value;

                    Color primaryColor = this.Chart.SignalsStyle.ColorExitPrimary;
                    Color secondaryColor = this.Chart.SignalsStyle.ColorExitSecondary;
                    Color exactColor = this.Chart.SignalsStyle.ColorExitExact;
                    string tag = beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(beeChart.Resources.frmOptimizeParameter.DecodeString(78271592, e, 4, 'l'), beeChart.Resources.ctlChartRibbon.CreateGuid(123, 'x').ToString(), 397, 425);
                    string text = IndexRangeEventArgs.ResolveString(30, 4, 1836971047, 4L);
                    STOCKCHARTXLib.SymbolType symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                    fenviLin.SignalType signalType = fenviLin.SignalType.ST_NoTrade;

                    DataFeed.BarInterface bar = ChartGroupForm.GetBarInterface<DataFeed.BarSerieInterface>(barSeries, (int)record, 490, 'Ʒ');
                    double barValue = price;
                    // The default anchor value is read from the bar according to the position
                    // before this trade, using one accessor when long and the other when flat or
                    // short. BUY and SELL replace it below.
                    if (bar != null)
                    {
                        if (netPosition.Value > 0) barValue = DataEditForm.ReadBarValue<DataFeed.BarInterface>(bar, 492, 499);
                        else barValue = beeChart.Resources.beeAnalyzerDialogManager.ComputeBarValue<DataFeed.BarInterface>(bar, 603, 'Ⱦ');
                    }

                    switch (t.Signal)
                    {
                        case PrinoTec.EasyScript.SignalType.BUY:
                            barValue = beeChart.Resources.beeAnalyzerDialogManager.ComputeBarValue<DataFeed.BarInterface>(bar, 394, 'ǯ');
                            // The trade counter rises only when a buy opens from flat or short, so
                            // adding to a long keeps the same number in the label. For example,
                            // going from -2 to +3 with a buy of 5 starts trade n+1.
                            if (netPosition.Value <= 0) base.barIndex++;
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), beeChart.Resources.frmEditData.DecodeString(typeof(TradeParams), 1554629955, 0), 'Ȋ', 619);
                            symbolType = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
                            signalType = fenviLin.SignalType.ST_Buy;
                            buysell = quantity;
                            netPosition.Value = netPosition.Value + quantity;
                            barIndex.Value = (int)record;
                            primaryColor = this.Chart.SignalsStyle.ColorLongPrimary;
                            secondaryColor = this.Chart.SignalsStyle.ColorLongSecondary;
                            exactColor = this.Chart.SignalsStyle.ColorLongExact;
                            break;
                        case PrinoTec.EasyScript.SignalType.SELL:
                            barValue = DataEditForm.ReadBarValue<DataFeed.BarInterface>(bar, 19, 12);
                            // This mirrors BUY: the counter rises only when selling from flat or
                            // long. The size becomes the negated value, so a quantity of 4 gives
                            // -4 and lowers the net position by 4.
                            if (netPosition.Value >= 0) base.barIndex++;
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(4, 3L, 1442576993, 4), '¶', 215);
                            symbolType = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
                            signalType = fenviLin.SignalType.ST_Short;
                            buysell = -buysell;
                            netPosition.Value = netPosition.Value - quantity;
                            barIndex.Value = (int)record;
                            primaryColor = this.Chart.SignalsStyle.ColorShortPrimary;
                            secondaryColor = this.Chart.SignalsStyle.ColorShortSecondary;
                            exactColor = this.Chart.SignalsStyle.ColorShortExact;
                            break;
                        case PrinoTec.EasyScript.SignalType.EXIT:
                            // Every exit-type case skips the whole rest of the iteration while
                            // flat, so no symbol, style entry, status entry or order is produced
                            // for it.
                            if (netPosition.Value == 0) continue;
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), SignalColorEditor.DecodeString(7, 1637666588, 9, 1L), 'λ', 986);
                            symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                            buysell = -netPosition.Value;
                            netPosition.Value = 0;
                            signalType = fenviLin.SignalType.ST_EXIT;
                            break;
                        case PrinoTec.EasyScript.SignalType.EXIT_LONG:
                            if (netPosition.Value == 0) continue;
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), beeChart.Resources.frmOrderCancelOrder.DecodeString(771365970, 3, 9), '\u0088', 233);
                            // A positive quantity closes part of the position, capped at what is
                            // held. For example, net 5 with quantity 8 sells 5 and leaves 0. A
                            // zero quantity flattens.
                            if (quantity > 0)
                            {
                                double sellQuantity = t.Quantity;
                                if (sellQuantity > netPosition.Value) sellQuantity = netPosition.Value;
                                buysell = -sellQuantity;
                                netPosition.Value = netPosition.Value - sellQuantity;
                            }
                            else
                            {
                                buysell = -netPosition.Value;
                                netPosition.Value = 0;
                            }
                            symbolType = STOCKCHARTXLib.SymbolType.soExitLongSymbolObject;
                            signalType = fenviLin.SignalType.ST_ExitLong;
                            break;
                        case PrinoTec.EasyScript.SignalType.EXIT_SHORT:
                            if (netPosition.Value == 0) continue;
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), ControllerSelectionForm.LookupString('\u0092', 7, 1681117935), 'n', 15);
                            if (quantity > 0)
                            {
                                // A partial cover is skipped entirely when the position is long.
                                // Otherwise it is capped at the short size, so net -4 with
                                // quantity 6 buys 4 and leaves 0.
                                if (netPosition.Value > 0) continue;
                                double coverQuantity = t.Quantity;
                                if (coverQuantity > Math.Abs(netPosition.Value)) coverQuantity = Math.Abs(netPosition.Value);
                                buysell = coverQuantity;
                                netPosition.Value = netPosition.Value + coverQuantity;
                            }
                            else
                            {
                                buysell = -netPosition.Value;
                                netPosition.Value = 0;
                            }
                            symbolType = STOCKCHARTXLib.SymbolType.soExitShortSymbolObject;
                            signalType = fenviLin.SignalType.ST_ExitShort;
                            break;
                        case PrinoTec.EasyScript.SignalType.STOP_LOSS:
                            if (netPosition.Value == 0) continue;
                            // Protective exits snap the price to the instrument's tick before
                            // labelling and ordering. Only the exact colour changes; the primary
                            // and secondary colours keep the exit defaults set above.
                            price = DataEditForm.GetRoundedTick<DataFeed.IChartSource>(Chart.Source, price, 302, 349);
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), ControllerSelectionForm.LookupString('~', 7, 1681117912), '\u0090', 241);
                            symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                            signalType = fenviLin.SignalType.ST_StopLoss;
                            buysell = -netPosition.Value;
                            netPosition.Value = 0;
                            exactColor = this.Chart.SignalsStyle.ColorStopLossExact;
                            break;
                        case PrinoTec.EasyScript.SignalType.TAKE_PROFIT:
                            if (netPosition.Value == 0) continue;
                            price = DataEditForm.GetRoundedTick<DataFeed.IChartSource>(Chart.Source, price, 612, 535);
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), beeChart.Resources.frmOrderCancelOrder.DecodeString(771365977, 1, 12), 'Ƙ', 505);
                            symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                            signalType = fenviLin.SignalType.ST_TakeProfit;
                            buysell = -netPosition.Value;
                            netPosition.Value = 0;
                            exactColor = this.Chart.SignalsStyle.ColorTakeProfitExact;
                            break;
                        case PrinoTec.EasyScript.SignalType.TRAILING_STOP:
                            if (netPosition.Value == 0) continue;
                            price = DataEditForm.GetRoundedTick<DataFeed.IChartSource>(Chart.Source, price, 69, 54);
                            text = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(text, base.barIndex.ToString(), SignalColorEditor.DecodeString(4, 1637666788, 29, 14L), 'T', 53);
                            symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                            signalType = fenviLin.SignalType.ST_TrailingStop;
                            buysell = -netPosition.Value;
                            netPosition.Value = 0;
                            exactColor = this.Chart.SignalsStyle.ColorTrailingStopExact;
                            break;
                    }

                    // A label built from a non-zero quantity shows the trade's own quantity. For a
                    // zero quantity it shows the computed signed size instead, for example -3 when
                    // closing a long of 3.
                    if (quantity != 0)
                        text = SignalColorEditor.ConcatStrings<string, string, string, string>(text, quantity.ToString(), IndexRangeEventArgs.ResolveString(17, 7, 1836971053, 15L), price.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('}', 'w')), 338, 'Ů');
                    else
                        text = SignalColorEditor.ConcatStrings<string, string, string, string>(text, buysell.ToString(), IndexRangeEventArgs.ResolveString(24, 7, 1836971053, 13L), price.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('Ġ', 'Ī')), 279, 'ī');

                    // A symbol is drawn only for trades whose date matched a bar. It is placed one
                    // past the shifted record, so a match at 5 lands at 7. The style entry, status
                    // entry and order below are still created for unmatched trades.
                    if (hasRecord)
                        Chart.StockChartX1.AddSymbolObjectExt(0, price, (int)record + 1, symbolType, tag, text, barValue, TextWrapper.ToOleColor(primaryColor, 411, 384), ColorTranslator.ToOle(secondaryColor), ColorTranslator.ToOle(exactColor));

                    // The fields hold the same values that were passed to the drawn symbol, so the
                    // symbol can be rebuilt later from the tag that keys it in signalEntries.
                    SeriesStyle orderTransaction = new SeriesStyle();
                    orderTransaction.Position = 0;
                    orderTransaction.Value = price;
                    orderTransaction.Size = (int)record + 1;
                    orderTransaction.Symbol = symbolType;
                    orderTransaction.Label = text;
                    orderTransaction.Scale = barValue;
                    orderTransaction.FillColor = primaryColor;
                    orderTransaction.BorderColor = secondaryColor;
                    orderTransaction.TextColor = exactColor;

                    // The tag includes a freshly created GUID, so each signal gets its own key.
                    signalEntries.Add(tag, orderTransaction);

                    // The new trade carries the shifted record and becomes lastTrade. The status
                    // object receives it together with the bar series so it can track the strategy
                    // against that bar.
                    object newTrade = new PrinoTec.EasyScript.Trade(t);
                    (newTrade as PrinoTec.EasyScript.Trade).Record = (int)record;
                    lastTrade = (PrinoTec.EasyScript.Trade)newTrade;
                    strategyStatus.AppendOrder(newTrade as PrinoTec.EasyScript.Trade, barSeries, ((PrinoTec.EasyScript.Trade)newTrade).Record);

                    double multi = Chart.Multiplier, costs = 0;
                    // Costs come from the configured broker-cost settings when present, else from
                    // the chart source's per-trade calculation. With neither available they stay
                    // zero. Both sources receive the signed size, so buys and sells are passed
                    // with opposite signs.
                    if (settings.BrokerCosts != null) costs = settings.BrokerCosts.Calculate(buysell, price, multi, 1);
                    else if (chart != null && chart.Source != null) costs = chart.Source.CalculateBrokerCostsPerTrade(buysell, price);

                    // Entry and exit time are both the trade date and all four price slots hold
                    // the same price. This makes each order a single fill at the record index,
                    // sized by the signed amount with a fixed factor of 1.0.
                    object order = new fenviLin.TradingObjects.Order(
                       statusMessage,
                       cr
                       , 0, signalType, t.Date, t.Date, Chart.GetSymbol(),
                       price, price,
                       price, price, buysell, 1.0, costs, multi, string.Empty, (int)record, ((PrinoTec.EasyScript.Trade)newTrade).QuantityForPosition);

                    orders.Add((fenviLin.TradingObjects.Order)order);
                }
            }

            // Once every trade has been replayed, the strategy is marked as no longer running and
            // named after the status message.
            IsRunning.Value = false;
            strategyName.Value = statusMessage;
            beeChart.ctlChart2.RaiseStatusMessage(chart, string.Format(beeChart.Resources.chartStrategy.GetResourceText30(), Chart.Title, statusMessage, signalEntries.Count));

            int tradeCount = 0;
            // The log line reports both the number of stored signal entries and the raw trade
            // count. The trade count is zero when no list was given, and it can exceed the entry
            // count because skipped exits add no entry.
            if (by != null) tradeCount = by.Count;
            string logMessage = string.Format(beeChart.Resources.chartStrategy.GetResourceText31(), new object[] { statusMessage, Chart.Title, signalEntries.Count, tradeCount });
            zalneBex.Logger.Main.Info(logMessage);

            // The refresh runs after all symbols and orders exist, so listeners see the complete
            // result before the grid tab caption changes.
            Chart.RaiseRefreshed();
            ((DevComponents.DotNetBar.BaseItem)Chart.chartHost.GridTab).Text = beeChart.Resources.chartStrategy.GetResourceText41();
        }

        /// <summary>
        /// The string and numeric parameters are not read. Only the bar series is used.
        /// </summary>
        private void CaptureClosePrice(string c, string e, string p, string x, int y, double @as)
        {
            // The same three-bar minimum as RunSignals applies. With fewer bars, lastClosePrice
            // keeps its previous value.
            if (barSeries.Count < 3) return;
            object currentBar = SeriesStyle.GetLastBar<DataFeed.BarSerieInterface>(barSeries, 246, 186);
            // The close of the last bar in the series is stored for later use by the chart panel.
            lastClosePrice = (currentBar as DataFeed.BarInterface).Close;
        }
    }
}
