/*
 * Replays a list of strategy trades onto the chart and rebuilds the order list from them. It
 * clears earlier orders and resets status first, then recalculates the series. It then walks the
 * trades in list order, keeping a running net position in engine.Position, which starts at zero.
 * Each signal's handling depends on that position: it picks the label, marker type, colours and
 * signed quantity. A marker is drawn on the matching bar, and a StyleSnapshot, a copied trade and
 * an Order are recorded for each trade. The method ends by disabling the strategy, posting and
 * logging a summary, and asking the chart to refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using calneVo;
using zalneBex;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed partial class StrategyRunner : BacktestController2
	{
		/// <summary>
		/// The name, source, target, settings, count and value arguments only reach
		/// CalculateSerieValue. A null trades list skips plotting, but the summary, logging and
		/// refresh at the end still run.
		/// </summary>
		private void PlotTrades(string name, string source, string target, string settings, int count, double value, List<PrinoTec.EasyScript.Trade> trades, fenviLin.TimeFrame timeFrame)
		{
			// Orders and TradeCounter are reset before any early return, so a run that stops on
			// the checks below still leaves no orders from an earlier plot.
			Orders.Clear();
			miraFen.Resources.CtlPriceStyleCandlesFootprint.ResetStrategyStatus<PrinoTec.EasyScript.StrategyStatus>(GetStatus(), 150, 220);
			TradeCounter = 0;
			// Fewer than three bars ends the method before the series is recalculated.
			if (miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(BarSeries, 'ϒ', 949) < 3)
			{
				return;
			}
			if (engine.DataFeed == null)
			{
				return;
			}
			// The series is recalculated before the chart lookup, so a missing chart still leaves
			// the recalculated values in place.
			CalculateSerieValue(name, source, target, settings, count, value);
			miraFen.ctlChart chart = GetChart() as miraFen.ctlChart;
			if (chart == null)
			{
				return;
			}

			SymbolSelection symbolSelection = chart.SymbolSelection;
			string symbolName = null;
			if (symbolSelection != null)
			{
				symbolName = StrategySettingsDialog.GetSymbolName<SymbolSelection>(symbolSelection, 'ǖ', 479);
			}
			miraFen.ctlChart.RaiseErrorRaised(chart, AlertSettingsForm.FormatText<object, string, object>(miraFen.Resources.chartStrategy.LocalizedText34(), statusText, symbolName, 'ɨ', 522));
			TradeState.ApplyChartOptions<StockChartControl>(chart.StockChartX1, true, 733, 'ˤ');
			chart.ClearManualOrdersSymbols();
			// The position is reset to zero before the loop because every case below reads and
			// updates it as the net position built up by earlier trades in the list.
			OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, 'ϣ', 947);

			if (trades != null)
			{
				foreach (PrinoTec.EasyScript.Trade trade in trades)
				{
					bool drawSymbol = true;
					// A date with no bar gives a negative index. That index is forced to -1 so the
					// increment below yields 0, and the trade is then recorded without a marker. A
					// found index i becomes i+1: a trade on bar 4 reads bar 5 and is drawn at
					// period 6.
					long record = VolumeOverlayPanel.GetIndexByDate2<BarSerieInterface>(BarSeries, trade.Date, 550, 581);
					if (record < 0L)
					{
						record = -1L;
						drawSymbol = false;
					}
					record++;
					double price = trade.Price;
					double tradeQuantity = trade.Quantity;
					double quantity = tradeQuantity;
					// A zero trade quantity defaults to closing the current position: with
					// position 2, quantity becomes -2. Every switch case replaces this value, so
					// it only survives for a signal the switch does not list.
					if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(quantity, 20, 'H') < double.Epsilon)
					{
						quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ł', 'ą');
					}

					// Exit colours are the defaults. Buy and Sell replace all three, while
					// TakeProfit, StopLoss and TrailingStop replace only the exact colour.
					Color primaryColor = chart.SignalsStyle.ColorExitPrimary;
					Color secondaryColor = chart.SignalsStyle.ColorExitSecondary;
					Color exactColor = chart.SignalsStyle.ColorExitExact;
					// A new Guid is appended so each trade's marker and SignalItems entry get
					// their own key.
					string key = DoubleInputPanel.ConcatStrings<string, string>(miraFen.Resources.frmOptimizeParameter.DecodeString(27, 403852487, 8), ChartSettingsPanel3.CreateGuid(520, 522).ToString(), ']', 40);
					string text = VolumeOverlayPanel.DecodeString(1340936073, 'Ù', 5);
					ObjectType objectType = ObjectType.Exit;
					fenviLin.SignalType signalType = fenviLin.SignalType.None;

					BarInterface bar = OptimizationDialog.GetBarItem<BarSerieInterface>(BarSeries, (int)record, 158, 160) as BarInterface;
					// A trade whose bar cannot be fetched is skipped entirely: no marker, snapshot
					// or order is made, and the position is not changed.
					if (bar == null)
					{
						continue;
					}

					double symbolPrice;
					// The default anchor is the bar high while long and the bar low while flat or
					// short. Buy and Sell override it with the low and the high.
					if (EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ȳ', 'ɴ') > 0d)
					{
						symbolPrice = miraFen.Resources.ctlSidebarExpert.GetBarHigh<BarInterface>(bar, 887, 880);
					}
					else
					{
						symbolPrice = ParameterOptionsPanel.GetLowPrice<BarInterface>(bar, 698, 756);
					}

					ThreadSafeDouble position = engine.Position;
					switch (trade.Signal)
					{
						case PrinoTec.EasyScript.SignalType.Buy:
							symbolPrice = ParameterOptionsPanel.GetLowPrice<BarInterface>(bar, 369, 319);
							// The trade number only advances when a buy starts from flat or short.
							// Position 0 and buy 1 gives trade 1, and a second buy of 1 at
							// position 1 keeps trade 1.
							if (EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'ƾ', 'ǹ') <= 0d)
							{
								TradeCounter++;
							}
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175486, typeof(ResourceKeyEta)), 429, 454);
							objectType = ObjectType.Buy;
							signalType = fenviLin.SignalType.Buy;
							quantity = tradeQuantity;
							// The long entry adds the trade quantity to the position, and
							// elapsedTicks takes this trade's bar index.
							OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '\t', 'N') + tradeQuantity, 'Ƿ', 423);
							miraFen.Resources.frmOptimizeParameter.SetLongValue<ThreadSafeLong>(elapsedTicks, record, 355, 348);
							primaryColor = chart.SignalsStyle.ColorLongPrimary;
							secondaryColor = chart.SignalsStyle.ColorLongSecondary;
							exactColor = chart.SignalsStyle.ColorLongExact;
							break;

						case PrinoTec.EasyScript.SignalType.Sell:
							symbolPrice = miraFen.Resources.ctlSidebarExpert.GetBarHigh<BarInterface>(bar, 925, 922);
							// This mirrors Buy: the number advances only from flat or long, and
							// the quantity is subtracted from the position.
							if (EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'Ɯ', 'Ǜ') >= 0d)
							{
								TradeCounter++;
							}
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), StrategySettingsDialog.DecodeString(null, 223099063, 8), 126, 21);
							objectType = ObjectType.Sell;
							signalType = fenviLin.SignalType.Sell;
							quantity = -tradeQuantity;
							OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '̿', '\u0378') - tradeQuantity, '¢', 242);
							miraFen.Resources.frmOptimizeParameter.SetLongValue<ThreadSafeLong>(elapsedTicks, record, 195, 252);
							primaryColor = chart.SignalsStyle.ColorShortPrimary;
							secondaryColor = chart.SignalsStyle.ColorShortSecondary;
							exactColor = chart.SignalsStyle.ColorShortExact;
							break;

						case PrinoTec.EasyScript.SignalType.ExitAll:
							// When the position is flat, an exit is dropped through continue,
							// which moves to the next trade, so no marker, snapshot or order is
							// produced. Every exit case below uses the same check.
							if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'ʼ', '˻'), 947, 'ϯ') < double.Epsilon)
							{
								continue;
							}
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), ValueEventArgs.DecodeString(6, 1311280926, null, 21), 133, 238);
							objectType = ObjectType.Exit;
							quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'Ǥ', 'ƣ');
							OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, 0d, 'ƴ', 484);
							signalType = fenviLin.SignalType.ExitAll;
							break;

						case PrinoTec.EasyScript.SignalType.ExitLong:
							if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '͆', '́'), 385, 'ǝ') < double.Epsilon)
							{
								continue;
							}
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), ValueEventArgs.DecodeString(7, 1311280914, null, 31), 329, 290);
							// A positive exit size is capped at the current position, so position
							// 3 with an exit of 5 gives quantity -3 and position 0. A zero or
							// negative size closes the whole position.
							if (tradeQuantity > 0d)
							{
								double exitQuantity = trade.Quantity;
								if (exitQuantity > EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '̩', 'ͮ'))
								{
									exitQuantity = EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'ʁ', 'ˆ');
								}
								quantity = -exitQuantity;
								OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'Ô', '\u0093') - exitQuantity, 'ɠ', 560);
							}
							else
							{
								quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'ʳ', '˴');
								OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, 0d, 'ȶ', 614);
							}
							objectType = ObjectType.ExitLong;
							signalType = fenviLin.SignalType.ExitLong;
							break;

						case PrinoTec.EasyScript.SignalType.ExitShort:
							if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '̭', 'ͪ'), 546, 'ɾ') < double.Epsilon)
							{
								continue;
							}
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091458, '-'), 803, 840);
							if (tradeQuantity > 0d)
							{
								double coverQuantity = trade.Quantity;
								// The cover size is capped at the absolute position and added
								// back. Position -4 with a cover of 1 gives quantity 1 and
								// position -3. A non-positive size takes the else branch, where
								// quantity is -(-4) = 4 and the position becomes 0.
								if (coverQuantity > miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'ŉ', 'Ď'), 851, '̏'))
								{
									coverQuantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'Á', '\u0086'), 77, '\u0011');
								}
								quantity = coverQuantity;
								OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '\u0089', 'Î') + coverQuantity, '\u0015', 69);
							}
							else
							{
								quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'τ', '\u0383');
								OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, 0d, 'Ƅ', 468);
							}
							objectType = ObjectType.ExitShort;
							signalType = fenviLin.SignalType.ExitShort;
							break;

						case PrinoTec.EasyScript.SignalType.TakeProfit:
							if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'N', '\t'), 363, 'ķ') < double.Epsilon)
							{
								continue;
							}
							// Only the take-profit, stop-loss and trailing-stop prices are rounded
							// to the symbol's tick; entries and the other exits keep the raw trade
							// price.
							price = engine.DataFeed.RoundTick(chart.EffectiveOrdersSymbol, price);
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), miraFen.Resources.chartSignal.DecodeString('M', 8L, 1604656051, 5), 799, 884);
							objectType = ObjectType.Exit;
							signalType = fenviLin.SignalType.TakeProfit;
							quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'Ć', 'Ł');
							OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, 0d, 'Ƿ', 423);
							exactColor = chart.SignalsStyle.ColorTakeProfitExact;
							break;

						case PrinoTec.EasyScript.SignalType.StopLoss:
							if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'Ƈ', 'ǀ'), 718, 'ʒ') < double.Epsilon)
							{
								continue;
							}
							price = engine.DataFeed.RoundTick(chart.EffectiveOrdersSymbol, price);
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), ChartStyleOptions.DecodeString(1035087099, 6, '\u0010'), 593, 570);
							objectType = ObjectType.Exit;
							signalType = fenviLin.SignalType.StopLoss;
							quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, 'ʡ', '˦');
							OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, 0d, '͉', 793);
							exactColor = chart.SignalsStyle.ColorStopLossExact;
							break;

						case PrinoTec.EasyScript.SignalType.TrailingStop:
							if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '\u001F', 'X'), 75, '\u0017') < double.Epsilon)
							{
								continue;
							}
							price = engine.DataFeed.RoundTick(chart.EffectiveOrdersSymbol, price);
							text = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(text, TradeCounter.ToString(), AreaStyleEditor.DecodeString(608904692, 7, '\u0001'), 14, 101);
							objectType = ObjectType.Exit;
							signalType = fenviLin.SignalType.TrailingStop;
							quantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(position, '˯', 'ʨ');
							OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(position, 0d, 'Ɲ', 461);
							exactColor = chart.SignalsStyle.ColorTrailingStopExact;
							break;
					}

					// The label shows the trade's own quantity when it is non-zero and the
					// computed signed quantity otherwise, so a zero-size exit still shows what was
					// closed.
					if (tradeQuantity != 0d)
					{
						text = CancelOrderDialog.ConcatFourStrings<string, string, string, string>(text, tradeQuantity.ToString(), AreaStyleEditor.DecodeString(608904380, 2, ')'), price.ToString(DoubleInputPanel.GetCulture('\\', 1)), 'ʪ', 644);
					}
					else
					{
						text = CancelOrderDialog.ConcatFourStrings<string, string, string, string>(text, quantity.ToString(), AreaStyleEditor.DecodeString(608904376, 6, '{'), price.ToString(DoubleInputPanel.GetCulture('Ë', 150)), 'Ƙ', 438);
					}

					// The marker is left out only when the trade date matched no bar; the snapshot
					// and order below are still added.
					if (drawSymbol)
					{
						chart.StockChartX1.AddSymbolObjectExt(0, price, (int)record + 1, objectType, key, text, symbolPrice, D2DColor.FromGDIColor(primaryColor), D2DColor.FromGDIColor(secondaryColor), D2DColor.FromGDIColor(exactColor));
					}

					// The snapshot holds the same position, label, anchor price and colours that
					// were passed to the marker, so SignalItems can describe the marker again
					// later.
					StyleSnapshot snapshot = new StyleSnapshot();
					snapshot.Level = 0;
					snapshot.Offset = price;
					snapshot.Period = (int)record + 1;
					snapshot.ObjectKind = objectType;
					snapshot.Label = text;
					snapshot.Width = symbolPrice;
					snapshot.FillColor = primaryColor;
					snapshot.LineColor = secondaryColor;
					snapshot.BorderColor = exactColor;
					SignalItems.Add(key, snapshot);

					// The trade is copied with its shifted bar index. engine.LastTrade is
					// overwritten on every pass, so after the loop it holds the last recorded
					// trade.
					PrinoTec.EasyScript.Trade plottedTrade = new PrinoTec.EasyScript.Trade(trade);
					plottedTrade.Record = (int)record;
					engine.LastTrade = plottedTrade;
					GetStatus().AppendOrder(plottedTrade, BarSeries, plottedTrade.Record);

					double? positionQuantity = null;
					if (plottedTrade.QuantityForPosition.HasValue)
					{
						// The position quantity takes its sign from the computed quantity and its
						// size from the trade, so quantity -3 with QuantityForPosition 2 gives -2.
						// A zero quantity makes Math.Sign return 0, so the result is 0.
						positionQuantity = Math.Sign(quantity) * Math.Abs(plottedTrade.QuantityForPosition.Value);
					}
					// The single trade price fills all four price fields and the trade date fills
					// both dates. Broker costs are computed from the signed quantity, price, point
					// value and lot size.
					Orders.Add(new fenviLin.TradingObjects.Order(statusText, timeFrame, 0, signalType, trade.Date, trade.Date, chart.EffectiveOrdersSymbol.Symbol, price, price, price, price, quantity, chart.EffectiveOrdersSymbol.LotSize, GetStrategySettings().BrokerCosts.Calculate(quantity, price, chart.EffectiveOrdersSymbol.PointValue, chart.EffectiveOrdersSymbol.LotSize), chart.EffectiveOrdersSymbol.PointValue, string.Empty, (int)record, positionQuantity));
				}
			}

			// The steps after the loop also run when trades is null, so the strategy is always
			// disabled and the summary is always posted once the chart was found.
			SetStrategyEnabled(false);
			SetStrategyName(statusText);
			ChartSelection selection = chart.GetChartSelection();
			miraFen.ctlChart.RaiseErrorRaised(chart, string.Format(miraFen.Resources.chartStrategy.LocalizedText30(), ChartSelection.GetChartTitle(selection.SymbolSelection.Name, selection.Periodicity, selection.Interval), statusText, SignalItems.Count));
			// The input count is reported next to SignalItems.Count, so the message shows how many
			// trades were given and how many signal items exist.
			int tradeCount = 0;
			if (trades != null)
			{
				tradeCount = trades.Count;
			}
			string message = string.Format(miraFen.Resources.chartStrategy.LocalizedText31(), new object[]
			{
				statusText,
				ChartSelection.GetChartTitle(selection.SymbolSelection.Name, selection.Periodicity, selection.Interval),
				SignalItems.Count,
				tradeCount
			});
			Logger.Main.Info(message);
			// The refresh comes after all markers and orders are added, so the chart redraws once
			// with the full set.
			chart.RaiseRefreshRequested();
			chart.chartHost.StatusItem.Text = miraFen.Resources.chartStrategy.LocalizedText41();
		}
	}
}
