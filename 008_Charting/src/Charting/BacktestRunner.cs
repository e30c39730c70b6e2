/*
 * Replays a list of backtest trades onto a chart. It first resets the orders, the strategy status,
 * the trade counter and the running position in gates.Position. It then walks the trades in order:
 * each one is mapped to a bar, the position is updated by signal type, a marker is drawn, and a
 * symbol object, a copied trade and an Order with broker costs are stored. The running position is
 * the state everything hangs on: entries add or subtract quantity, while exits read it to size
 * their amount, then reduce or zero it, and are skipped while it is zero, so the trades must
 * arrive in time order. At the end it reports counts to the status bar and the log and refreshes
 * the chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Charting
{
	internal sealed partial class BacktestRunner : ChartPanelBase
	{
		/// <summary>
		/// The source, exchange, symbol, description, period and price arguments go only to
		/// UpdateCurrentPrice, and timeFrame goes into each Order. A null trades list skips the
		/// loop but still resets state and reports zero trades.
		/// </summary>
		private void WriteTrades(string sourceName, string exchange, string symbol, string description, int period, double lastPrice, System.Collections.Generic.List<PrinoTec.EasyScript.Trade> trades, fenviLin.TimeFrame timeFrame)
		{
		    // Orders, the status and the counter are cleared before the bar-count check, so a
		    // series that is too short leaves no orders from an earlier run.
		    this.Orders.Clear();
		    BarDataAccessor.Reset<PrinoTec.EasyScript.StrategyStatus>(this.strategyStatus, 525, 622);
		    this.TradeCounter = 0;
		    // When GetCount reports fewer than three for BarSeries, the method returns before the
		    // status text, the chart reset and the position reset; ClosingFlag and ResultName are
		    // also left as they were.
		    if(beeChart.Resources.chartStrategy.GetCount<DataFeed.BarSerieInterface>(this.BarSeries, 17, 95) < 3)
		    {
		        return;
		    }
		    this.UpdateCurrentPrice(sourceName, exchange, symbol, description, period, lastPrice);
		    beeChart.ctlChart2.SetStatusText(this.ChartHost, beeChart.Resources.frmStrategySettings.FormatText<string, object, object>(beeChart.Resources.chartStrategy.StartMessage(), this.BaseName, this.GetChart().Title, 469, 'ǔ'));
		    beeChart.Resources.frmSelectChartGroup.ResetChart<AxSTOCKCHARTXLib.AxStockChartX>(this.GetChart().StockChartX1, true, '̙', '̓');
		    // The position starts at zero so every entry and exit below is computed from a flat
		    // start; without this, a previous run's position would size the first exits.
		    beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 279, 'Ń');
		    this.GetChart().ClearManualOrdersSymbols();
		    if(trades != null)
		    {
		        foreach(var trade in trades)
		        {
		            var visible = true;
		            // A trade date with no matching bar gives a negative index, which becomes -1
		            // and then 0 after the increment, and marks the trade as not drawn. A date
		            // found at index 4 becomes bar 5.
		            var bar = beeChart.Resources.frmStrategySettings.FindBarIndex<DataFeed.BarSerieInterface>(this.BarSeries, trade.Date, 249, 229);
		            if(bar < 0L)
		            {
		                bar = -1L;
		                visible = false;
		            }
		            bar++;
		            var price = trade.Price;
		            var quantity = trade.Quantity;
		            var amount = quantity;
		            // This default applies only when the trade quantity resolves to below epsilon,
		            // that is zero: the amount then becomes the negated position, so a position of
		            // 2 gives -2. Most cases below overwrite it.
		            if(TabbedBookView.ResolveScaledValue(amount, 839, 873) < double.Epsilon)
		            {
		                amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 450, 431);
		            }
		            // These exit colours, the exit symbol and the Exit signal stay in force for
		            // every case that does not replace them.
		            var primaryColor = this.GetChart().SignalsStyle.ColorExitPrimary;
		            var secondaryColor = this.GetChart().SignalsStyle.ColorExitSecondary;
		            var exactColor = this.GetChart().SignalsStyle.ColorExitExact;
		            // Each trade gets a fresh id from NewId, and that key indexes the entry in
		            // SymbolObjects.
		            string key = ParameterEditForm.ConcatStrings<string, string>(ReflectionHelper.GetString('\u0081', 0, typeof(beeChart.Resources.ctlSidebarExpert), 1390856780), beeChart.Resources.chartStrategy.NewId('®', 188).ToString(), 807, '̝');
		            string text = ResourceKeys.GetString('¥', 2032217249, 8);
		            var symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
		            var signal = fenviLin.SignalType.Exit;
		            var barObject = BarDataAccessor.GetBar<DataFeed.BarSerieInterface>(this.BarSeries, (int)bar, 190, 205);
		            var level = price;
		            // Skipping here comes before the switch, so such a trade leaves no marker,
		            // symbol object or order, and it does not change the position or the counter.
		            if(!(barObject is DataFeed.BarInterface))
		            {
		                continue;
		            }
		            // The marker level depends on the sign of the position before this trade: the
		            // ctlChart helper is used when the position is positive, BarDataAccessor
		            // otherwise. Buy and Sell replace the level; every other case keeps it.
		            if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 366, 259) > 0d)
		            {
		                level = beeChart.Resources.ctlChart.GetMarkerLevel<DataFeed.BarInterface>((DataFeed.BarInterface)barObject, 'ɑ', 'Ƀ');
		            }
		            else
		            {
		                level = BarDataAccessor.GetMarkerLevel<DataFeed.BarInterface>(barObject as DataFeed.BarInterface, 971, 896);
		            }
		            switch(trade.Signal)
		            {
		            case PrinoTec.EasyScript.SignalType.Buy:
		                level = BarDataAccessor.GetMarkerLevel<DataFeed.BarInterface>((DataFeed.BarInterface)barObject, 6, 77);
		                // The counter rises only when a buy starts from flat or short. From 0, a
		                // buy of 1 makes the counter 1 and the position 1; a second buy leaves the
		                // counter at 1 and makes the position 2.
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 907, 998) <= 0d)
		                {
		                    this.TradeCounter++;
		                }
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ReflectionHelper.GetString('@', 5, typeof(SettingsForm.ResourceHolder), 1390856749), 351, 379);
		                symbolType = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
		                signal = fenviLin.SignalType.Buy;
		                amount = quantity;
		                var longPosition = this.gates.Position;
		                // The position grows by the trade quantity, and LastBar records the
		                // shifted bar index of this entry.
		                beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(longPosition, beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(longPosition, 565, 600) + quantity, 378, 'Į');
		                ResourceKeys.StoreValue<calneVo.ThreadSafeLong>(this.gates.LastBar, (int)bar, 758, 741);
		                primaryColor = this.GetChart().SignalsStyle.ColorLongPrimary;
		                secondaryColor = this.GetChart().SignalsStyle.ColorLongSecondary;
		                exactColor = this.GetChart().SignalsStyle.ColorLongExact;
		                break;
		            case PrinoTec.EasyScript.SignalType.Sell:
		                level = beeChart.Resources.ctlChart.GetMarkerLevel<DataFeed.BarInterface>(barObject as DataFeed.BarInterface, '̳', '̡');
		                // The mirror of the buy rule: a sell from flat or long opens a new
		                // numbered trade, while adding to a short keeps the current number.
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 478, 435) >= 0d)
		                {
		                    this.TradeCounter++;
		                }
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ControlNameLookup.GetText(376840062, 'f', 6), 387, 423);
		                symbolType = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
		                signal = fenviLin.SignalType.Sell;
		                // This negates quantity, matching the position change, so a zero-quantity
		                // sell gives an amount of zero.
		                amount = -quantity;
		                var shortPosition = this.gates.Position;
		                beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(shortPosition, beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(shortPosition, 825, 852) - quantity, 895, '̫');
		                ResourceKeys.StoreValue<calneVo.ThreadSafeLong>(this.gates.LastBar, (int)bar, 355, 368);
		                primaryColor = this.GetChart().SignalsStyle.ColorShortPrimary;
		                secondaryColor = this.GetChart().SignalsStyle.ColorShortSecondary;
		                exactColor = this.GetChart().SignalsStyle.ColorShortExact;
		                break;
		            case PrinoTec.EasyScript.SignalType.ClosePosition:
		                // Flat-position exits are dropped. Otherwise the amount is the negated
		                // position, so long 3 gives -3 and short 2 gives +2, and the position is
		                // then set to zero.
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 397, 480) == 0d)
		                {
		                    continue;
		                }
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ControlNameLookup.GetText(376840055, '¢', 2), 175, 139);
		                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
		                amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 334, 291);
		                beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 599, 'ȃ');
		                signal = fenviLin.SignalType.ClosePosition;
		                break;
		            case PrinoTec.EasyScript.SignalType.ExitLong:
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 591, 546) == 0d)
		                {
		                    continue;
		                }
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ResourceKeys.GetString('\u0081', 2032217268, 6), 591, 619);
		                // A positive exit quantity is capped at the current position: with a
		                // position of 3 and a quantity of 5, the exit is 3, the amount is -3 and
		                // the position becomes 0.
		                if(quantity > 0d)
		                {
		                    var exitQuantity = trade.Quantity;
		                    if(exitQuantity > beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 819, 862))
		                    {
		                        exitQuantity = beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 135, 234);
		                    }
		                    amount = -exitQuantity;
		                    var exitPosition = this.gates.Position;
		                    beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(exitPosition, beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(exitPosition, 10, 103) - exitQuantity, 1003, 'ο');
		                }
		                else
		                {
		                    // A zero or negative quantity exits the whole position and leaves it
		                    // at zero.
		                    amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 695, 730);
		                    beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 98, '6');
		                }
		                symbolType = STOCKCHARTXLib.SymbolType.soExitLongSymbolObject;
		                signal = fenviLin.SignalType.ExitLong;
		                break;
		            case PrinoTec.EasyScript.SignalType.ExitShort:
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 139, 230) == 0d)
		                {
		                    continue;
		                }
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ParameterEditForm.DecodeString(6, 1473980276, null), 564, 528);
		                // A positive cover quantity is capped by the value ResolveScaledValue
		                // returns for the position. It is then added to the position and used as a
		                // positive amount.
		                if(quantity > 0d)
		                {
		                    var coverQuantity = trade.Quantity;
		                    if(coverQuantity > TabbedBookView.ResolveScaledValue(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 201, 164), 527, 545))
		                    {
		                        coverQuantity = TabbedBookView.ResolveScaledValue(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 75, 38), 873, 839);
		                    }
		                    amount = coverQuantity;
		                    var coverPosition = this.gates.Position;
		                    beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(coverPosition, beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(coverPosition, 530, 639) + coverQuantity, 49, 'e');
		                }
		                else
		                {
		                    // As with the long exit, a non-positive quantity closes the whole
		                    // position.
		                    amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 46, 67);
		                    beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 397, 'Ǚ');
		                }
		                symbolType = STOCKCHARTXLib.SymbolType.soExitShortSymbolObject;
		                signal = fenviLin.SignalType.ExitShort;
		                break;
		            // A plain Signal keeps every default: the exit symbol and colours, the Exit
		            // signal, and the base text without a counter. The position is not changed.
		            case PrinoTec.EasyScript.SignalType.Signal:
		                break;
		            case PrinoTec.EasyScript.SignalType.TakeProfit:
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 595, 574) == 0d)
		                {
		                    continue;
		                }
		                // The rounded price replaces the trade price for the text, the marker, the
		                // symbol object and the order alike.
		                price = beeChart.Resources.frmOrderCancelOrder.RoundPrice<DataFeed.IChartSource>(this.GetChart().Source, price, 304, 301);
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ParameterEditForm.DecodeString(3, 1473980280, null), 167, 131);
		                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
		                signal = fenviLin.SignalType.TakeProfit;
		                amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 225, 140);
		                beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 748, 'ʸ');
		                // Only the exact colour is replaced; the primary and secondary colours
		                // stay those of an exit.
		                exactColor = this.GetChart().SignalsStyle.ColorTakeProfitExact;
		                break;
		            case PrinoTec.EasyScript.SignalType.StopLoss:
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 361, 260) == 0d)
		                {
		                    continue;
		                }
		                // The stop-loss follows the same steps as the take-profit: round the
		                // price, size the amount from the whole position, then flatten it.
		                price = beeChart.Resources.frmOrderCancelOrder.RoundPrice<DataFeed.IChartSource>(this.GetChart().Source, price, 611, 638);
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ReflectionHelper.GetString('l', 8, typeof(TabbedBookView), 1390856750), 421, 385);
		                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
		                signal = fenviLin.SignalType.StopLoss;
		                amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 267, 358);
		                beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 816, 'ͤ');
		                exactColor = this.GetChart().SignalsStyle.ColorStopLossExact;
		                break;
		            case PrinoTec.EasyScript.SignalType.TrailingStop:
		                if(beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 42, 71) == 0d)
		                {
		                    continue;
		                }
		                // The trailing stop is handled like the other two protective exits,
		                // differing only in text, signal and exact colour.
		                price = beeChart.Resources.frmOrderCancelOrder.RoundPrice<DataFeed.IChartSource>(this.GetChart().Source, price, 273, 268);
		                text = beeChart.Resources.frmObjectProperties.JoinText<string, string, string>(text, this.TradeCounter.ToString(), ResourceKeys.GetString('¨', 2032217273, 2), 297, 269);
		                symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
		                signal = fenviLin.SignalType.TrailingStop;
		                amount = -beeChart.Resources.chartStrategy.GetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 284, 369);
		                beeChart.Resources.frmOrderCancelOrder.SetValue<calneVo.ThreadSafeDouble>(this.gates.Position, 0d, 686, '˺');
		                exactColor = this.GetChart().SignalsStyle.ColorTrailingStopExact;
		                break;
		            default:
		                break;
		            }
		            // The label shows the trade quantity when it is non-zero, and otherwise the
		            // computed amount. A close with quantity 0 from a position of 2 is therefore
		            // labelled with -2.
		            if(quantity != 0d)
		            {
		                text = ParameterEditForm.JoinStrings<string, string, string, string>(text, quantity.ToString(), ResourceKeys.GetString('ú', 2032217297, 6), price.ToString((System.IFormatProvider)beeChart.beeAnalyzerDialogManager.GetCulture(506, 396)), 537, 'ȷ');
		            }
		            else
		            {
		                text = ParameterEditForm.JoinStrings<string, string, string, string>(text, amount.ToString(), ResourceKeys.GetString('9', 2032217302, 1), price.ToString((System.IFormatProvider)beeChart.beeAnalyzerDialogManager.GetCulture(567, 577)), 291, 'č');
		            }
		            // Trades that are not drawn still get a symbol object and an order below, so
		            // they count in the totals reported at the end.
		            if(visible)
		            {
		                // The chart record is bar + 1, so a date found at index 4 is drawn at
		                // record 6.
		                this.GetChart().StockChartX1.AddSymbolObjectExt(0, price, (int)bar + 1, symbolType, key, text, level, OptimizationEstimatePanel.ColorToOle(primaryColor, 213, 'É'), System.Drawing.ColorTranslator.ToOle(secondaryColor), System.Drawing.ColorTranslator.ToOle(exactColor));
		            }
		            var symbolObject = new AlignmentHelper();
		            symbolObject.Panel = 0;
		            symbolObject.Price = price;
		            symbolObject.Record = (int)bar + 1;
		            symbolObject.SymbolType = symbolType;
		            symbolObject.Text = text;
		            symbolObject.Level = level;
		            symbolObject.PrimaryColor = primaryColor;
		            symbolObject.SecondaryColor = secondaryColor;
		            symbolObject.ExactColor = exactColor;
		            this.SymbolObjects.Add(key, symbolObject);
		            // The copied trade keeps the original's data but gets Record = bar, one less
		            // than the chart record. LastTrade ends up holding the last trade that reached
		            // this point.
		            var orderTrade = new PrinoTec.EasyScript.Trade(trade);
		            orderTrade.Record = (int)bar;
		            this.LastTrade = orderTrade;
		            this.strategyStatus.AppendOrder(orderTrade, (DataFeed.BarSerieInterface)this.BarSeries, orderTrade.Record);
		            var multiplier = this.GetChart().Multiplier;
		            var brokerCosts = 0d;
		            // Costs from Settings.BrokerCosts take precedence. Next come the per-trade
		            // costs of the host's source, and with neither present the cost is 0.
		            if((object)this.Settings.BrokerCosts != null)
		            {
		                brokerCosts = this.Settings.BrokerCosts.Calculate(amount, price, multiplier, 1d);
		            }
		            else if((object)this.ChartHost != null && (object)this.ChartHost.Source != null)
		            {
		                brokerCosts = this.ChartHost.Source.CalculateBrokerCostsPerTrade(amount, price);
		            }
		            // The single trade price fills all four price fields and the trade date fills
		            // both date fields. The amount carries the sign worked out by the switch.
		            var order = new fenviLin.TradingObjects.Order(this.BaseName, timeFrame, 0, signal, trade.Date, trade.Date, this.GetChart().GetSymbol(), price, price, price, price, amount, 1d, brokerCosts, multiplier, string.Empty, (int)bar, orderTrade.QuantityForPosition);
		            this.Orders.Add(order);
		        }
		    }
		    // These are set only after a full pass; the early return above leaves them unchanged.
		    this.ClosingFlag.Value = false;
		    this.ResultName.Value = this.BaseName;
		    // SymbolObjects is not cleared in this method, so this count includes any entries it
		    // already held.
		    beeChart.ctlChart2.SetStatusText(this.ChartHost, string.Format(beeChart.Resources.chartStrategy.FinishedMessage(), this.GetChart().Title, this.BaseName, this.SymbolObjects.Count));
		    var tradeCount = 0;
		    if(trades != null)
		    {
		        tradeCount = trades.Count;
		    }
		    // tradeCount counts every input trade, including those skipped above, so the log can
		    // show more trades than symbol objects.
		    var message = string.Format(beeChart.Resources.chartStrategy.LogMessage(), this.BaseName, this.GetChart().Title, this.SymbolObjects.Count, tradeCount);
		    zalneBex.Logger.Main.Info((object)message);
		    // The refresh comes after every marker has been added, so the chart is redrawn once
		    // rather than once per trade.
		    this.GetChart().RefreshView();
		    ((DevComponents.DotNetBar.BaseItem)this.GetChart().Toolbar.StatusLabel).Text = beeChart.Resources.chartStrategy.ReadyText();
		}
	}
}
