/*
 * Replays a list of script trades onto the chart. Each trade is matched to a bar, drawn as a
 * marker, stored as a signal spec and priced into an Order with commissions. ProcessTrades drives
 * the run: it resets Orders, the position counter and PortfolioQuantity, calls LoadLastBar, then
 * walks the trades in list order. PortfolioQuantity carries the signed net position from one trade
 * to the next, so the order of trades decides whether exits fire, how large they are and how
 * positions are numbered. After the loop it writes status, logs counts and refreshes the chart's
 * signals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using zalneBex;
using ChartControls = beeChart;
using ChartResources = beeChart.Resources;
using Order = fenviLin.TradingObjects.Order;
using Trade = PrinoTec.EasyScript.Trade;

namespace Charting
{
	internal sealed partial class StrategyRunner : ChartStrategyBase
	{
		private void ProcessTrades(string symbol, string exchange, string period, string provider, int lots, double capital, List<Trade> trades, fenviLin.TimeFrame timeFrame)
		{
			this.Orders.Clear();
			ChartControls.ctlStrategySettingsBrokerCosts.ResetStatus(this.strategyStatus, 'Ρ', 'ϰ');
			this.PositionCounter = 0;
			// With fewer than three bars the run stops here, after Orders, status and
			// PositionCounter are reset but before the chart is frozen or any trade is read.
			if (this.Bars.Count < 3)
			{
				return;
			}
			this.LoadLastBar(symbol, exchange, period, provider, lots, capital);
			ChartControls.ctlChart2.ShowStatus(this.ChartWindow, string.Format(ChartResources.chartStrategy.RunningFormat(), this.ScriptId, this.GetChart().Title));
			SignalColorEditor.FreezeChart(this.GetChart().StockChartX1, true, '\\', 109);
			// The net position starts flat. Positive means long and negative means short, and
			// every signal case below reads and updates it.
			this.PortfolioQuantity.Value = 0.0;
			this.GetChart().ClearManualOrdersSymbols();
			if (trades != null)
			{
				using (List<Trade>.Enumerator enumerator = trades.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Trade trade = enumerator.Current;
						bool onChart = true;
						long num = this.Bars.GetIndexByDate(trade.Date);
						// A trade whose date has no bar gets index -1, which the increment below
						// turns into bar 0. It still yields a spec and an order, but no chart
						// marker.
						if (num < 0L)
						{
							num = -1L;
							onChart = false;
						}
						// The bar after the trade's date is used, and the marker and spec go one
						// bar further still (num + 1). A trade on the last bar stays on the last
						// bar.
						num++;
						if (num >= this.Bars.Count)
						{
							num = this.Bars.Count - 1;
						}
						double price = trade.Price;
						double quantity = trade.Quantity;
						double size = quantity;
						// A zero quantity means close what is held: size becomes the negated net
						// position, so net 3 gives size -3.
						if (Math.Abs(size) < double.Epsilon)
						{
							size = -this.PortfolioQuantity.Value;
						}
						// Exit colours and the exit symbol are defaults. The cases below overwrite
						// them, and the default branch keeps them with SignalType.Unknown and
						// leaves the position unchanged.
						Color signalColor = this.GetChart().SignalsStyle.ColorExitPrimary;
						Color markerColor = this.GetChart().SignalsStyle.ColorExitSecondary;
						Color exactColor = this.GetChart().SignalsStyle.ColorExitExact;
						// A fresh Guid keeps each key distinct, so the marker and the stored spec
						// of one trade share a key that no other trade in the run uses.
						string key = OptimizationEstimateControl.GetLookupString(636421834, 1, 9, null) + Guid.NewGuid().ToString();
						string text = ChartResources.chartBacktest.GetString(839122002, 1L, 4);
						STOCKCHARTXLib.SymbolType symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
						fenviLin.SignalType signalType = fenviLin.SignalType.Unknown;
						object bar = this.Bars[(int)num];
						double level = price;
						// A bar that is not a BarInterface is skipped before any state changes, so
						// that trade leaves no signal, order or position effect.
						if (!(bar is BarInterface))
						{
							continue;
						}
						// While long, the level comes from one bar reader, and otherwise from
						// another; Buy and Short override it below.
						if (this.PortfolioQuantity.Value > 0.0)
						{
							level = ColorSchemePanel.ReadBarValue(bar as BarInterface, '\u0016', '|');
						}
						else
						{
							level = ChartResources.chartBacktest.ReadBarLevel(bar as BarInterface, 278, 'Ę');
						}
						switch (trade.Signal)
						{
							case PrinoTec.EasyScript.SignalType.Buy:
								level = ChartResources.chartBacktest.ReadBarLevel((BarInterface)bar, 646, 'ʈ');
								// PositionCounter rises only when a buy opens from flat or short,
								// so adding to an existing long keeps the same position number.
								if (this.PortfolioQuantity.Value <= 0.0)
								{
									this.PositionCounter++;
								}
								text = text + this.PositionCounter.ToString() + OptimizationPanel.ResolveString(29, 4, 708861702);
								symbolType = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
								signalType = fenviLin.SignalType.Long;
								size = quantity;
								this.PortfolioQuantity.Value = this.PortfolioQuantity.Value + quantity;
								this.ObjectCounter.Value = (int)num;
								signalColor = this.GetChart().SignalsStyle.ColorLongPrimary;
								markerColor = this.GetChart().SignalsStyle.ColorLongSecondary;
								exactColor = this.GetChart().SignalsStyle.ColorLongExact;
								break;
							case PrinoTec.EasyScript.SignalType.Short:
								level = ColorSchemePanel.ReadBarValue(bar as BarInterface, 'Ż', 'đ');
								if (this.PortfolioQuantity.Value >= 0.0)
								{
									this.PositionCounter++;
								}
								text = text + this.PositionCounter.ToString() + OptimizationEstimateControl.GetLookupString(636421859, 7, 2, null);
								symbolType = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
								signalType = fenviLin.SignalType.Short;
								// size is the quantity here, or the negated position when the
								// quantity is zero, so negating it gives the sell side. For
								// example, quantity 2 gives size -2 and the net drops by 2.
								size = -size;
								this.PortfolioQuantity.Value = this.PortfolioQuantity.Value - quantity;
								this.ObjectCounter.Value = (int)num;
								signalColor = this.GetChart().SignalsStyle.ColorShortPrimary;
								markerColor = this.GetChart().SignalsStyle.ColorShortSecondary;
								exactColor = this.GetChart().SignalsStyle.ColorShortExact;
								break;
							case PrinoTec.EasyScript.SignalType.Sell:
								// Exits on a flat position are dropped with continue: they get no
								// text, marker, spec or order.
								if (this.PortfolioQuantity.Value == 0.0)
								{
									continue;
								}
								text = text + this.PositionCounter.ToString() + LocalizationHelper.GetString(5, 7, 11, 1631131618);
								// A positive quantity exits part of the long, capped at the held
								// amount: net 5 with quantity 8 gives size -5 and net 0. Otherwise
								// the whole position is closed.
								if (quantity > 0.0)
								{
									double exitQuantity = trade.Quantity;
									if (exitQuantity > this.PortfolioQuantity.Value)
									{
										exitQuantity = this.PortfolioQuantity.Value;
									}
									size = -exitQuantity;
									this.PortfolioQuantity.Value = this.PortfolioQuantity.Value - exitQuantity;
								}
								else
								{
									size = -this.PortfolioQuantity.Value;
									this.PortfolioQuantity.Value = 0.0;
								}
								symbolType = STOCKCHARTXLib.SymbolType.soExitLongSymbolObject;
								signalType = fenviLin.SignalType.LongExit;
								break;
							case PrinoTec.EasyScript.SignalType.ExitAll:
								if (this.PortfolioQuantity.Value == 0.0)
								{
									continue;
								}
								text = text + this.PositionCounter.ToString() + OptimizationPanel.ResolveString(19, 8, 708861700);
								symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
								size = -this.PortfolioQuantity.Value;
								this.PortfolioQuantity.Value = 0.0;
								signalType = fenviLin.SignalType.Exit;
								break;
							case PrinoTec.EasyScript.SignalType.Cover:
								if (this.PortfolioQuantity.Value == 0.0)
								{
									continue;
								}
								text = text + this.PositionCounter.ToString() + OptimizationEstimateControl.GetLookupString(636421865, 0, 12, null);
								// A cover is capped at the absolute net: net -4 with quantity 6
								// gives size 4 and net 0.
								if (quantity > 0.0)
								{
									double coverQuantity = trade.Quantity;
									if (coverQuantity > Math.Abs(this.PortfolioQuantity.Value))
									{
										coverQuantity = Math.Abs(this.PortfolioQuantity.Value);
									}
									size = coverQuantity;
									this.PortfolioQuantity.Value = this.PortfolioQuantity.Value + coverQuantity;
								}
								else
								{
									size = -this.PortfolioQuantity.Value;
									this.PortfolioQuantity.Value = 0.0;
								}
								symbolType = STOCKCHARTXLib.SymbolType.soExitShortSymbolObject;
								signalType = fenviLin.SignalType.ShortExit;
								break;
							case PrinoTec.EasyScript.SignalType.TakeProfit:
								if (this.PortfolioQuantity.Value == 0.0)
								{
									continue;
								}
								// Take-profit, stop-loss and trailing-stop exits round the price
								// through the chart source before it goes into the text, marker
								// and order, then flatten the position.
								price = ChartResources.ctlSidebarStrategy.RoundPrice(this.GetChart().Source, price, 523, 'ȯ');
								text = text + this.PositionCounter.ToString() + ChartSettingsPanel.LookupString(1142325353, 12, 2);
								symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
								signalType = fenviLin.SignalType.TakeProfit;
								size = -this.PortfolioQuantity.Value;
								this.PortfolioQuantity.Value = 0.0;
								exactColor = this.GetChart().SignalsStyle.ColorTakeProfitExact;
								break;
							case PrinoTec.EasyScript.SignalType.StopLoss:
								if (this.PortfolioQuantity.Value == 0.0)
								{
									continue;
								}
								price = ChartResources.ctlSidebarStrategy.RoundPrice(this.GetChart().Source, price, 797, '̹');
								text = text + this.PositionCounter.ToString() + ChartSettingsPanel.LookupString(1142325346, 4, 4);
								symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
								signalType = fenviLin.SignalType.StopLoss;
								size = -this.PortfolioQuantity.Value;
								this.PortfolioQuantity.Value = 0.0;
								exactColor = this.GetChart().SignalsStyle.ColorStopLossExact;
								break;
							case PrinoTec.EasyScript.SignalType.TrailingStop:
								if (this.PortfolioQuantity.Value == 0.0)
								{
									continue;
								}
								price = ChartResources.ctlSidebarStrategy.RoundPrice(this.GetChart().Source, price, 440, 'Ɯ');
								text = text + this.PositionCounter.ToString() + ChartSettingsPanel.LookupString(1142325398, 0, 5);
								symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
								signalType = fenviLin.SignalType.TrailingStop;
								size = -this.PortfolioQuantity.Value;
								this.PortfolioQuantity.Value = 0.0;
								exactColor = this.GetChart().SignalsStyle.ColorTrailingStopExact;
								break;
							default:
								break;
						}
						// The label shows the computed size when the trade had no quantity, and
						// the trade's own quantity otherwise, followed by the formatted price.
						if (quantity == 0.0)
						{
							text = text + size.ToString() + ChartResources.ctlSidebarAlerts.GetString(933728500, '\u0011', 16, 7) + price.ToString(ChartControls.beeOptimizationDialogManager.GetFormatProvider(485, 'Ƿ'));
						}
						else
						{
							text = text + quantity.ToString() + ChartResources.ctlSidebarAlerts.GetString(933728500, '2', 21, 7) + price.ToString(ChartControls.beeOptimizationDialogManager.GetFormatProvider(219, 'É'));
						}
						// Only trades whose date matched a bar are drawn, one bar after num, with
						// colours converted to OLE values for the chart control.
						if (onChart)
						{
							this.GetChart().StockChartX1.AddSymbolObjectExt(0, price, (int)num + 1, symbolType, key, text, level, ColorTranslator.ToOle(signalColor), ColorTranslator.ToOle(markerColor), ColorTranslator.ToOle(exactColor));
						}
						// The spec is stored for every processed trade, matched or not, under the
						// same key as the marker.
						ChartObjectSpec spec = new ChartObjectSpec();
						spec.Type = 0;
						spec.Price = price;
						spec.Bar = (int)num + 1;
						spec.Kind = symbolType;
						spec.Text = text;
						spec.Level = level;
						spec.Color1 = signalColor;
						spec.Color2 = markerColor;
						spec.Color3 = exactColor;
						this.Signals.Add(key, spec);
						// A new Trade built from the input carries the bar index in Record. It
						// becomes LastTrade and is passed to AppendOrder with that same index.
						Trade recorded = new Trade(trade);
						recorded.Record = (int)num;
						this.signalState.LastTrade = recorded;
						this.strategyStatus.AppendOrder(recorded, this.Bars, recorded.Record);
						double multiplier = this.GetChart().Multiplier;
						double commissions = 0.0;
						// Commission comes from the settings' broker costs when present. Otherwise
						// it comes from the chart window's source, and it stays 0 when neither
						// exists.
						if (this.Settings.BrokerCosts != null)
						{
							commissions = this.Settings.BrokerCosts.Calculate(size, price, multiplier, 1.0);
						}
						else if (this.ChartWindow != null)
						{
							if (this.ChartWindow.Source != null)
							{
								commissions = this.ChartWindow.Source.CalculateBrokerCostsPerTrade(size, price);
							}
						}
						// All four price fields take the same price, both dates are the trade
						// date, and size carries the sign that the case above gave it.
						Order order = new Order(this.ScriptId, timeFrame, 0, signalType, trade.Date, trade.Date, this.GetChart().GetSymbol(), price, price, price, price, size, 1.0, commissions, multiplier, string.Empty, (int)num, recorded.QuantityForPosition);
						this.Orders.Add(order);
					}
				}
			}
			// After the loop the position flag is cleared and the script id is published, whatever
			// the final PortfolioQuantity is.
			this.HasPosition.Value = false;
			this.CurrentScriptId.Value = this.ScriptId;
			ChartControls.ctlChart2.ShowStatus(this.ChartWindow, string.Format(ChartResources.chartStrategy.FinishedFormat(), this.GetChart().Title, this.ScriptId, this.Signals.Count));
			// The log counts every input trade, including skipped ones, next to the Signals count;
			// a null list counts as 0.
			int tradeCount = 0;
			if (trades != null)
			{
				tradeCount = trades.Count;
			}
			string message = string.Format(ChartResources.chartStrategy.LogFormat(), new object[]
			{
				this.ScriptId,
				this.GetChart().Title,
				this.Signals.Count,
				tradeCount
			});
			Logger.Main.Info(message);
			this.GetChart().RefreshSignals();
			this.GetChart().StatusBar.StatusLabel.Text = ChartResources.chartStrategy.ReadyText();
		}

		/// <summary>
		/// Sets BalanceAmount from the last bar's close, guarded by the same three-bar minimum as
		/// ProcessTrades.
		/// </summary>
		private void LoadLastBar(string symbol, string exchange, string period, string provider, int lots, double capital)
		{
			if (this.Bars.Count < 3)
			{
				return;
			}
			object lastBar = this.Bars[this.Bars.Count - 1];
			// The cast requires the last bar to be a BarInterface; the other parameters do not
			// affect the result.
			this.BalanceAmount = ((BarInterface)lastBar).Close;
		}
	}
}
