/*
 * Turns one comma-separated strategy signal into a change to the tracked position and, if the
 * runner is live, a real market combo order on the chart's source. ProcessSignal checks the chart
 * and the signal text, then parses the fields. It branches on the side field to choose a
 * SignalType, update SharedState.Position and compute a signed orderQuantity: positive buys,
 * negative sells. While ClosingFlag is set, exits leave orderQuantity at zero, and the trade is
 * either appended to strategyStatus or the flag is cleared once the position has crossed the
 * portfolio quantity. Only when IsActive is set and SessionId is empty is an order created and
 * placed, after which the session fields are filled from it.
 */
using System;
using System.Collections.Generic;

namespace Charting
{
	internal sealed partial class BacktestRunner : BacktestRunnerBase
	{
		/// <summary>
		/// signal carries at least eight comma-separated fields: date, record, side, price,
		/// quantity, a sixth field, stop price and limit price. signalIndex is only stored in
		/// SharedState.SignalIndex after a successful placement, or passed to the lookup of the
		/// trailing-stop side string.
		/// </summary>
		private void ProcessSignal(beeChart.ctlChart2 chart, string signal, int signalIndex)
		{
			string logPrefix = LogHelper.GetString(376839230, '\u0012', 0);
			// The signal is dropped with a log entry if the chart is null or any of the three
			// helper checks returns true.
			if (chart == null || ControllerSelectionForm.IsControlDisposed<System.Windows.Forms.Control>(chart, 'ϼ', 'ϧ') || OptimizationPanel.IsControlUsable<System.Windows.Forms.Control>(chart, 119, 124) || beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(chart.Closing, 'Ā', 273))
			{
				LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(977, 958), AlignmentHelper.Format<object, string>(KeyResolver.GetString('\u0083', 2032217365, 7), logPrefix, 'ϛ', 1005), 177, 212);
				return;
			}
			if (beeChart.Resources.DataManager.IsNullOrEmpty<string>(signal, 447, 422))
			{
				LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(110, 1), AlignmentHelper.Format<object, string>(LogHelper.GetString(376840044, '\u001F', 2), logPrefix, 'ȡ', 535), 324, 289);
				return;
			}
			string[] parts = beeChart.Properties.Resources.SplitText<string>(signal, new char[]{','}, 924, 900);
			// Fewer than eight fields cannot be indexed up to parts[7], so the whole signal is
			// logged and skipped.
			if (parts.Length < 8)
			{
				LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(249, 150), beeChart.Resources.frmStrategySettings.FormatText<string, object, object>(ColorSettingsPanel.ResolveString(signal, typeof(BarAccessor), 1102898772, 0), logPrefix, signal, 736, 'ˡ'), 588, 553);
				return;
			}
			DateTime signalDate = DateTime.MinValue;
			// A date that fails to parse is logged, together with the raw text, and ends
			// processing; signalDate stays DateTime.MinValue only for that log line.
			try
			{
				signalDate = OrderRequest.ParseDate<string>(parts[0], 317, 350);
			}
			catch
			{
				LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(99, 12), beeChart.Properties.Resources.FormatText<object, string, object, object>(ColorSettingsPanel.ResolveString(signal, typeof(KeyHolder), 1102898715, 1), logPrefix, parts[0], signalDate.ToString(), 161, 'Î'), 771, 870);
				return;
			}
			// When the comparison between the newest stored order's date and signalDate holds, the
			// signal is dropped. An empty order list skips this check.
			if (strategyStatus.orders.Count > 0 && ControllerSelectionForm.EvaluateDateComparison(strategyStatus.orders[strategyStatus.orders.Count - 1].Date, signalDate, 205, 142))
			{
				LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(763, 660), AlignmentHelper.Format<object, string>(ColorSettingsPanel.ResolveString(null, typeof(ChartGroupForm), 1102898908, 6), logPrefix, 'Ɩ', 416), 225, 132);
				return;
			}
			// A negative record means "use the last bar"; it is replaced below with the bar
			// series' last record.
			int record = OrderRequest.ParseInt<string>(parts[1], '̀', 785);
			string side = parts[2];
			double price = ParseDouble<IFormatProvider, string>(parts[3], beeChart.beeAnalyzerDialogManager.GetFormatProvider(441, 463), ']', 114);
			double quantity = ParseDouble<IFormatProvider, string>(parts[4], beeChart.beeAnalyzerDialogManager.GetFormatProvider(608, 534), 'Ɣ', 443);
			ParseDouble<IFormatProvider, string>(parts[5], beeChart.beeAnalyzerDialogManager.GetFormatProvider(803, 853), '1', 30);
			double stopPrice = ParseDouble<IFormatProvider, string>(parts[6], beeChart.beeAnalyzerDialogManager.GetFormatProvider(866, 788), 'P', 127);
			double limitPrice = ParseDouble<IFormatProvider, string>(parts[7], beeChart.beeAnalyzerDialogManager.GetFormatProvider(282, 364), 'ȼ', 531);
			// With no quantity and no tracked position there is nothing to open or close.
			if (quantity == 0d && beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 318, 339) == 0d)
			{
				LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(30, 113), beeChart.Resources.frmStrategySettings.FormatText<string, object, object>(LogHelper.GetString(376840011, '°', 8), logPrefix, parts[3], 544, 'ȡ'), 113, 20);
				return;
			}
			// If side matches none of the strings below, signalType stays Exit and orderQuantity
			// stays 0.
			double orderQuantity = 0d;
			PrinoTec.EasyScript.SignalType signalType = PrinoTec.EasyScript.SignalType.Exit;
			if (record < 0)
			{
				record = beeChart.Resources.chartStrategy.GetLastRecord<DataFeed.BarSerieInterface>(barSeries, 845, 771);
			}
			DataFeed.BarInterface bar = BarAccessor.GetBar<DataFeed.BarSerieInterface>(barSeries, record, 807, 852);
			// Position is first re-synced from strategyStatus's portfolio quantity, so every
			// branch below starts from the portfolio's actual size.
			beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, ControllerSelectionForm.GetPortfolioQty<PrinoTec.EasyScript.StrategyStatus>(strategyStatus, 506, 452), 427, 'ǿ');
			if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, beeChart.ctlStrategySettingsBrokerCosts.GetString(2, 376259338, 5, 'á'), 'ǡ', 426))
			{
				// A limit price the chart source rejects is replaced by a price taken from the
				// signal's bar.
				if (!chart.Source.IsValidPrice(limitPrice))
				{
					limitPrice = BarAccessor.GetPrice<DataFeed.BarInterface>(bar, 888, 819);
				}
				signalType = PrinoTec.EasyScript.SignalType.Buy;
				// A buy whose record is not later than SharedState.LastRecord is ignored, so
				// repeated or older bars cannot add entries.
				if (NumberHelper.GetLongValue<calneVo.ThreadSafeLong>(SharedState.LastRecord, 257, 'ķ') >= record)
				{
					LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(813, 834), AlignmentHelper.Format<object, string>(LogHelper.GetString(376839419, '\u000C', 0), logPrefix, 'ͽ', 843), 435, 470);
					return;
				}
				// While closing out a short, the buy first nets against it. Example: position -3,
				// buy 5 gives remaining 2, position 2, quantity 2.
				if (beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, '̈', 793) && beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 516, 617) < 0d)
				{
					double remaining = quantity + beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 910, 995);
					calneVo.ThreadSafeDouble position = SharedState.Position;
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(position, beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(position, 879, 770) + quantity, 246, '¢');
					quantity = remaining;
				}
				else
				{
					// Normal buy: the position grows by the full quantity, e.g. 2 + 5 = 7.
					calneVo.ThreadSafeDouble position = SharedState.Position;
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(position, beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(position, 578, 559) + quantity, 727, 'ʃ');
				}
				// Positive orderQuantity marks a buy order.
				orderQuantity = quantity;
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, ParameterEditForm.DecodeString(0, 1473979536, null), 'Æ', 141))
			{
				// Sell mirrors the buy path: the stop price falls back to a bar price, and the
				// same LastRecord check applies.
				if (!chart.Source.IsValidPrice(stopPrice))
				{
					stopPrice = beeChart.Resources.ctlChart.GetBarPrice<DataFeed.BarInterface>(bar, 'ƍ', 'Ɵ');
				}
				signalType = PrinoTec.EasyScript.SignalType.Sell;
				if (NumberHelper.GetLongValue<calneVo.ThreadSafeLong>(SharedState.LastRecord, 398, 'Ƹ') >= record)
				{
					LogHelper.Log<zalneBex.Logger, object>(ChartGroupForm.GetLogger(883, 796), AlignmentHelper.Format<object, string>(LogHelper.GetString(376839423, 'Õ', 4), logPrefix, 'ώ', 1016), 305, 340);
					return;
				}
				// While closing out a long, the sell nets against it. Example: position 3, sell 5
				// gives remaining 2, position -2, quantity 2.
				if (beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, '\0', 17) && beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 410, 503) > 0d)
				{
					double remaining = quantity - beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 244, 153);
					calneVo.ThreadSafeDouble position = SharedState.Position;
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(position, beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(position, 972, 929) - quantity, 654, '˚');
					quantity = remaining;
				}
				else
				{
					calneVo.ThreadSafeDouble position = SharedState.Position;
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(position, beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(position, 645, 744) - quantity, 539, 'ɏ');
				}
				// Negated so the order size is negative for a sell.
				orderQuantity = -quantity;
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, LogHelper.GetString(376839296, 'L', 2), 'ǧ', 428))
			{
				signalType = PrinoTec.EasyScript.SignalType.Exit;
				// A plain exit flattens whatever is held by ordering the opposite of the position,
				// e.g. position 4 gives -4. While ClosingFlag is set no order size is produced,
				// but the position is still zeroed.
				if (!beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, 'ʇ', 662))
				{
					orderQuantity = -beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 971, 934);
				}
				beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 0d, 909, 'ϙ');
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, NumberHelper.GetString('\u0013', 0, typeof(AlertSidebar.ChartAlertContext), 1390856759), '#', 104))
			{
				signalType = PrinoTec.EasyScript.SignalType.ExitLong;
				// A positive quantity is a partial long exit capped at the position. Example:
				// position 3, quantity 5 exits 3, leaving 0 and orderQuantity -3.
				if (quantity > 0d)
				{
					double exitQuantity = quantity;
					if (exitQuantity > beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 259, 366))
					{
						exitQuantity = beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 165, 200);
					}
					calneVo.ThreadSafeDouble position = SharedState.Position;
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(position, beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(position, 668, 753) - exitQuantity, 1004, 'θ');
					// During closing, the position is forced to 0 and orderQuantity stays 0.
					if (beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, 'ȍ', 540))
					{
						beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 0d, 190, 'ê');
					}
					else
					{
						orderQuantity = -exitQuantity;
					}
				}
				else
				{
					// Zero or negative quantity exits the whole position, as the plain exit does.
					if (!beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, 'ɱ', 608))
					{
						orderQuantity = -beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 389, 488);
					}
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 0d, 172, 'ø');
				}
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, ParameterInputDialog.ResolveText(1857344218, typeof(KeyHolder), 6), '͐', 795))
			{
				signalType = PrinoTec.EasyScript.SignalType.ExitShort;
				// Partial short cover. The quantity is capped at the value ResolveScaledValue
				// returns for the position, and that amount is added back to the position.
				if (quantity > 0d)
				{
					double coverQuantity = quantity;
					if (coverQuantity > TabbedBookView.ResolveScaledValue(beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 191, 210), 1, 47))
					{
						coverQuantity = TabbedBookView.ResolveScaledValue(beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 275, 382), 956, 914);
					}
					calneVo.ThreadSafeDouble position = SharedState.Position;
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(position, beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(position, 1020, 913) + coverQuantity, 591, 'ț');
					if (!beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, 'ʹ', 680))
					{
						orderQuantity = coverQuantity;
					}
				}
				else
				{
					// Without a positive quantity the short cover falls back to flattening the
					// full position.
					if (!beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, 'Υ', 948))
					{
						orderQuantity = -beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 290, 335);
					}
					beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 0d, 780, '͘');
				}
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, KeyResolver.GetString('õ', 2032217389, 7), '͕', 798))
			{
				// Stop-loss and take-profit prices are rounded through RoundPrice on the chart
				// source. Both flatten the position unless closing.
				price = beeChart.Resources.frmOrderCancelOrder.RoundPrice<DataFeed.IChartSource>(GetChart().Source, price, 722, 719);
				signalType = PrinoTec.EasyScript.SignalType.StopLoss;
				if (!ClosingFlag.Value)
				{
					orderQuantity = -SharedState.Position.Value;
				}
				SharedState.Position.Value = 0d;
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, ColorSettingsPanel.ResolveString(signal, typeof(beeChart.ctlChart2.SeriesInfo), 1102898822, 4), 'β', 1017))
			{
				price = beeChart.Resources.frmOrderCancelOrder.RoundPrice<DataFeed.IChartSource>(GetChart().Source, price, 255, 226);
				signalType = PrinoTec.EasyScript.SignalType.TakeProfit;
				if (!beeChart.Resources.ctlSidebarBacktest.GetBoolValue<calneVo.ThreadSafeBool>(ClosingFlag, '9', 40))
				{
					orderQuantity = -beeChart.Resources.chartStrategy.GetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 679, 714);
				}
				beeChart.Resources.frmOrderCancelOrder.SetDoubleValue<calneVo.ThreadSafeDouble>(SharedState.Position, 0d, 777, '͝');
			}
			else if (beeChart.Resources.ctlSidebarStrategy.AreEqual<string, string>(side, beeChart.ctlStrategySettingsBrokerCosts.GetString(signalIndex, 376259358, 8, '\u0094'), 'ͪ', 801))
			{
				// Trailing-stop prices are rounded to the source's tick size with RoundTick, then
				// the position is flattened the same way.
				price = GetChart().Source.RoundTick(price);
				signalType = PrinoTec.EasyScript.SignalType.TrailingStop;
				if (!ClosingFlag.Value)
				{
					orderQuantity = -SharedState.Position.Value;
				}
				SharedState.Position.Value = 0d;
			}
			PrinoTec.EasyScript.Trade trade = null;
			// trade stays null whenever no order should follow; the null check below then ends
			// processing.
			if (ClosingFlag.Value)
			{
				// The close-out is finished once the tracked position is flat or on the opposite
				// side of the portfolio quantity. Example: position 0 with portfolio 5 qualifies,
				// while position 2 with portfolio 5 does not.
				if ((SharedState.Position.Value >= 0d && strategyStatus.PortfolioQty < 0d) || (SharedState.Position.Value <= 0d && strategyStatus.PortfolioQty > 0d))
				{
					// Finishing a close-out resets trade history and strategy calculations and
					// clears ClosingFlag. Only a Buy or Sell then opens a trade, sized by the
					// absolute remaining position.
					tradeHistory.Clear();
					strategyStatus.ClearCalculations();
					ClosingFlag.Value = false;
					if (signalType == PrinoTec.EasyScript.SignalType.Buy || signalType == PrinoTec.EasyScript.SignalType.Sell)
					{
						trade = new PrinoTec.EasyScript.Trade
						{
							Date = signalDate,
							Price = price,
							Quantity = Math.Abs(SharedState.Position.Value),
							Record = record,
							Signal = signalType
						};
					}
				}
				else
				{
					// Still closing: the trade is recorded in strategyStatus with record index -1,
					// and no market order is sent.
					trade = new PrinoTec.EasyScript.Trade
					{
						Date = signalDate,
						Price = price,
						Quantity = quantity,
						Record = record,
						Signal = signalType
					};
					strategyStatus.AppendOrder(trade, barSeries, -1);
					return;
				}
			}
			else
			{
				trade = new PrinoTec.EasyScript.Trade
				{
					Date = signalDate,
					Price = price,
					Quantity = quantity,
					Record = record,
					Signal = signalType
				};
			}
			if (trade == null)
			{
				return;
			}
			// Orders are sent only while the runner is active and no earlier order session is
			// open. Otherwise the signal is just logged as ignored.
			if (!IsActive || SessionId.Value != Guid.Empty)
			{
				string ignoredMessage = string.Format(beeChart.Resources.chartStrategy.SignalIgnoredLog(), signal, chart.Title);
				zalneBex.Logger.Main.Info(ignoredMessage);
				return;
			}
			zalneBex.Logger.Main.Info(string.Concat(ParameterEditForm.DecodeString(3, 1473979567, null), signal));
			// The order is sized by the signed orderQuantity computed in the branches above, not
			// by the trade's Quantity.
			double orderSize = orderQuantity;
			DataFeed.ComboRealMarketOrder comboOrder = GetChart().Source.CreateNewComboOrder(orderSize, double.NaN, null);
			// If no order can be created, the runner is deactivated, the error is logged and
			// shown, and statusChanged tells listeners of the new state.
			if (comboOrder == null)
			{
				IsActive = false;
				zalneBex.Logger.Main.Error(beeChart.Resources.chartStrategy.OrderCreateFailedLog());
				beeUI.beeDialogs.ShowTaskError(beeChart.Resources.chartStrategy.OrderCreateFailedTitle(), string.Format(beeChart.Resources.chartStrategy.OrderCreateFailedMessage(), GetChart().Title), true, null);
				statusChanged?.Invoke(this, EventArgs.Empty);
				return;
			}
			// confirm is passed by reference and starts false while the runner is stopping.
			bool confirm = !IsStopping;
			List<string> messages = new List<string>();
			// A failed placement is handled the same way as a failed creation: the runner is
			// deactivated, the error is logged and shown, and statusChanged is raised.
			if (!comboOrder.PlaceRealMarket(ref messages, ref confirm))
			{
				if (messages.Count < 1)
				{
					messages.Add(NumberHelper.GetString('5', 2, typeof(beeChart.Resources.ctlChartRibbon), 1390856720));
				}
				IsActive = false;
				zalneBex.Logger.Main.Error(beeChart.Resources.chartStrategy.OrderPlaceFailedLog());
				beeUI.beeDialogs.ShowTaskError(beeChart.Resources.chartStrategy.OrderPlaceFailedTitle(), string.Format(beeChart.Resources.chartStrategy.OrderPlaceFailedMessage(), GetChart().Title), true, null);
				statusChanged?.Invoke(this, EventArgs.Empty);
				return;
			}
			// Storing the combo order's ID in SessionId makes later calls stop at the session
			// check above for as long as that ID stays set.
			SharedState.PendingOrder.Value = comboOrder;
			SessionId.Value = comboOrder.ID;
			ActiveSymbol.Value = signal;
			SharedState.SignalIndex.Value = signalIndex;
			string placedMessage = string.Format(beeChart.Resources.chartStrategy.OrderPlacedLog(), comboOrder.ID, signal, chart.Title);
			zalneBex.Logger.Main.Info(placedMessage);
		}
	}
}
