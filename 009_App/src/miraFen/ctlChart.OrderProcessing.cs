// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using miraFen.Forms.SubViews;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace miraFen
{
	public partial class ctlChart : UserControl
	{
		private void ProcessOrder(IDataFeed a, RealMarketOrder c)
		{
			if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 573, 'ȶ'))
			{
				return;
			}
			if (Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'Ϟ', 939))
			{
				return;
			}
			if (Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 246, 195))
			{
				return;
			}
			if (BinaryExtensions.AreSymbolsEqual<SymbolSelection, SymbolSelection>(EffectiveOrdersSymbol, null, 'Ǫ', 457))
			{
				return;
			}
			if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 957, 'ζ'))
			{
				return;
			}
			if (ctlStrategySettingsBrokerCosts.GetManagedThreadId<Thread>(beeAnalyzerDialogManager.GetCurrentThread(845, 816), 'ƨ', 477) != pendingCount)
			{
				// Orders that arrive on a thread whose managed id differs from pendingCount are
				// not handled here: the caller's feed and order are queued together in
				// feedOrderQueue, window message 1044 is sent to ChartHandle, and the method
				// returns. All later steps therefore run only on the thread whose id matches
				// pendingCount.
				feedOrderQueue.Enqueue(new Tuple<IDataFeed, RealMarketOrder>(a, c));
				Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1044u, IntPtr.Zero, IntPtr.Zero, 274, 'Ģ');
				return;
			}
			// Only SingleRealMarketOrder instances are handled, and other RealMarketOrder types
			// are dropped without logging. From here on, the feed passed in is no longer used.
			SingleRealMarketOrder order = c as SingleRealMarketOrder;
			if (order == null)
			{
				return;
			}
			if (BinaryExtensions.AreSymbolsEqual<SymbolSelection, SymbolSelection>(VolumeOverlaySettingsForm.GetOrderSymbol<SingleRealMarketOrder>(order, '\u001B', 5), null, 'ɖ', 629))
			{
				return;
			}
			// The feed is looked up from EffectiveOrdersSymbol, not taken from the argument. The
			// order is ignored unless that feed compares its symbol with the chart's symbol and
			// the result is exactly 0.
			IDataFeed feed = StrategyOrderPanel.FindDataFeed<SymbolSelection>(EffectiveOrdersSymbol, 872, 894);
			if (feed == null)
			{
				return;
			}
			if (feed.CompareOrderSymbols(EffectiveOrdersSymbol, VolumeOverlaySettingsForm.GetOrderSymbol<SingleRealMarketOrder>(order, '˄', 730)) != 0)
			{
				return;
			}
			// This flag is set to true only by the Partial/Filled branch. It becomes the wParam (1
			// or 0) of message 1030 at the end of the method.
			bool redraw = false;
			// New, InBook, Cancelled and unknown statuses return inside the switch. Only NoExec
			// and Partial/Filled reach the final chart update and message.
			switch (SelectChartGroupForm2.GetOrderStatus<RealMarketOrder>(order, 285, 'ė'))
			{
			case OrderStatus.New:
			case OrderStatus.InBook: // Pending: another version's name for a placed order
				// A host is created only when no OrderChartHost session already exists for this
				// order ID, so repeated New/InBook updates for one order do not create duplicates.
				if (!(GetSession(order.ID) is OrderChartHost))
				{
					OrderChartHost host = new OrderChartHost(order);
					HandleOrderUpdate(host);
				}
				zalneBex.Logger.Main.Debug(string.Concat(Resources.frmOptimizeParameter.DecodeString(16, 403852551, 0), order.ToString()));
				return;
			case OrderStatus.Cancelled:
			{
				Guid orderId = Resources.ctlSidebarAlerts.GetOrderId<RealMarketOrder>(order, 533, 'ɋ');
				KagiStyleForm.LogMessage(ChartSettingsForm.GetLogger(27, 'h'), DoubleInputPanel.ConcatStrings(VolumeOverlayPanel.DecodeString(1340935411, 'ô', 5), orderId.ToString(), '\u0003', 118), 391, 418);
				if (IntrabarsVolumeEditor.ExecuteChartAction(StockChartX1, orderId.ToString(), '͟', '͜'))
				{
					LineOnCloseSettingsForm.UpdateChart(StockChartX1, '.', 45);
				}
				// TryRemove takes the session out of the map before it is disposed. A second
				// cancel for the same ID therefore finds nothing and disposes nothing.
				if (objectProperties.Sessions.TryRemove(orderId, out OrderChartHost session) && session != null)
				{
					session.Dispose();
				}
				// An empty strategy name raises messageRaised instead of removing the order from
				// orderChart. The handler is copied to a local first, so a listener that
				// unsubscribes between the null check and the call cannot cause a null invocation.
				if (ImbalanceStyleEditor.IsNullOrEmptyText<string>(chartHost.orderChart.GetStrategyName(), 534, 615))
				{
					EventHandler<string> handler = messageRaised;
					if (handler != null)
					{
						handler.Invoke(this, Resources.ctlChart.LocalizedText062());
					}
				}
				else
				{
					chartHost.orderChart.RemoveOrder(orderId);
				}
				SymbolSelection symbolSelection = ChartSelection?.SymbolSelection;
				// symbolName is null when ChartSelection or its SymbolSelection is null.
				string symbolName = symbolSelection == null ? null : StrategySettingsDialog.GetSymbolName(symbolSelection, '˜', 725);
				CandlesStyleEditor.LogFormatted(ChartSettingsForm.GetLogger(558, 'ɝ'), Resources.ctlChart.LocalizedText061(), orderId.ToString(), symbolName, 474, 'ƫ');
				return;
			}
			case OrderStatus.NoExec:
			{
				Guid orderId = Resources.ctlSidebarAlerts.GetOrderId<RealMarketOrder>(order, 28, 'B');
				KagiStyleForm.LogMessage(ChartSettingsForm.GetLogger(346, 'ĩ'), DoubleInputPanel.ConcatStrings(VolumeOverlayPanel.DecodeString(1340935409, 'e', 7), orderId.ToString(), '͓', 806), 1004, 969);
				IntrabarsVolumeEditor.ExecuteChartAction(StockChartX1, orderId.ToString(), 'Ā', 'ă');
				// This condition is the inverse of the one in the Cancelled branch. The rejected
				// order is queued in PendingOrders only when a strategy name is set.
				if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(chartHost.orderChart.GetStrategyName(), 871, 790))
				{
					objectProperties.PendingOrders.Enqueue(order);
				}
				beeUI.UIExtensions.PostMessage(ChartHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
				break;
			}
			case OrderStatus.Partial:
			case OrderStatus.Filled:
			{
				Side side = TradeState.GetRequestSide<RealMarketOrder>(order, 'Ȉ', 'ɬ');
				// Buy, BuyToCover and BuyToOpen count as buys, and every other side is treated as
				// a sell.
				bool isBuy = side == Side.Buy || side == Side.BuyToCover || side == Side.BuyToOpen;
				double filledQuantity = StrategySettingsControl.GetFilledQuantity<RealMarketOrder>(order, 307, 'ć');
				double? orderQuantity = null;
				double? secondCurrencyQuantity = order.FilledQuantitySecondCurrency;
				// orderQuantity stays null unless a second-currency fill is reported. When it is
				// reported, the value is signed by side: 250 on a sell becomes -250.
				if (secondCurrencyQuantity.HasValue)
				{
					double absoluteQuantity = Resources.chartSignal.ComputeAbsoluteValue(secondCurrencyQuantity.Value, 931, 'Ͽ');
					orderQuantity = isBuy ? absoluteQuantity : -absoluteQuantity;
				}
				// The trade is stamped on the last bar index, Count - 1, and its quantity is
				// unsigned. If the series is empty, the index is -1.
				PrinoTec.EasyScript.Trade trade = new PrinoTec.EasyScript.Trade
				{
					Date = BarGridForm.GetNow(22, 51),
					Price = AlertSettingsForm.GetOrderPrice<RealMarketOrder>(order, 840, 790),
					Quantity = Resources.chartSignal.ComputeAbsoluteValue(filledQuantity, 377, 'ĥ'),
					Record = ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(objectProperties.BarSeries, 'Ν', 1018) - 1,
					Signal = isBuy ? PrinoTec.EasyScript.SignalType.BUY : PrinoTec.EasyScript.SignalType.SELL
				};
				ManualChartOrders.Add(trade);
				ChartSelection chartSelection = ChartSelection;
				fenviLin.TimeFrame? timeFrame = chartSelection == null ? null : ChartSelectionExtensions.ToTimeFrame(chartSelection);
				// Without a time frame, the fill is still drawn and added to ManualChartOrders,
				// but no entry is written to OrdersById.
				if (timeFrame.HasValue)
				{
					fenviLin.TradingObjects.Order tradingOrder = new fenviLin.TradingObjects.Order(Resources.chartSignal.DecodeStringFromTable(1, 132091839, '\u0015'), timeFrame.Value, 0, isBuy ? fenviLin.SignalType.ST_Buy : fenviLin.SignalType.ST_Sell, BarGridForm.GetNow(678, 643), BarGridForm.GetNow(990, 1019), EffectiveOrdersSymbol.Symbol, 0d, 0d, 0d, trade.Price, isBuy ? trade.Quantity : -trade.Quantity, EffectiveOrdersSymbol.LotSize, 0d, EffectiveOrdersSymbol.PointValue, ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(objectProperties.BarSeries, 'ǌ', 427) - 1, orderQuantity);
					// AddOrUpdate replaces any earlier entry for this order ID, so each later
					// partial fill overwrites the previous snapshot. The quantity is signed, so a
					// sell of 3 is stored as -3.
					objectProperties.OrdersById.AddOrUpdate(Resources.ctlSidebarAlerts.GetOrderId<RealMarketOrder>(order, 568, 'ɦ'), tradingOrder, (key, existing) => tradingOrder);
				}
				if (objectProperties.TemplateHolder.Value is ChartTemplate template)
				{
					// The template receives a new list copied from ManualChartOrders, so trades
					// added later reach it only on the next fill.
					template.ManualChartOrders = new List<PrinoTec.EasyScript.Trade>(ManualChartOrders);
				}
				Color markerColor = TpoPriceStyleEditor.ResolveColor('g', 17);
				Color lineColor = TpoPriceStyleEditor.ResolveColor('ś', 301);
				Color backColor = TpoPriceStyleEditor.ResolveColor('̟', 873);
				ObjectType symbolType;
				string label;
				if (isBuy)
				{
					label = CancelOrderDialog.ConcatFourStrings(ValueEventArgs.DecodeString(4, 1311280852, null, 21), Resources.chartSignal.ComputeAbsoluteValue(filledQuantity, 1020, 'Π').ToString(), AreaStyleEditor.DecodeString(608904383, 1, 'V'), AlertSettingsForm.GetOrderPrice<RealMarketOrder>(order, 346, 260).ToString(DoubleInputPanel.GetCulture('ö', 171)), 'ǻ', 469);
					symbolType = ObjectType.otBuySymbolObject;
				}
				else
				{
					label = string.Concat(AreaStyleEditor.DecodeString(608904374, 0, '\u0094'), Resources.chartSignal.ComputeAbsoluteValue(filledQuantity, 921, 'υ').ToString(), AreaStyleEditor.DecodeString(608904383, 1, 'Þ'), order.FilledPrice.ToString(CultureInfo.InvariantCulture));
					symbolType = ObjectType.otSellSymbolObject;
				}
				// The colors resolved above are passed by reference and may be replaced by the
				// defaults for the buy or sell side.
				ChartSignalsStyle.GetDefaultColors(isBuy, ref markerColor, ref lineColor, ref backColor);
				// The key includes the new trade's ID, so every fill gets its own marker even when
				// several belong to one order.
				string key = ValueEventArgs.DecodeString(7, 1311280686, null, 12) + trade.ID.ToString();
				double price = order.FilledPrice;
				// A fill price below double.Epsilon, such as 0, falls back first to the request
				// price and then to the series' last price. For example, FilledPrice 0 with no
				// request price gives the last price.
				if (price < double.Epsilon)
				{
					double? requestPrice = order.GetRequestPrice();
					if (requestPrice.HasValue)
					{
						price = requestPrice.Value;
					}
				}
				if (price < double.Epsilon)
				{
					price = objectProperties.BarSeries.GetLastPrice();
				}
				BarInterface lastBar = objectProperties.BarSeries.GetLastItem();
				double markerPrice = price;
				// The marker sits at the last bar's low for buys and at its high for sells. It
				// stays at the trade price only when the series has no bar.
				if (lastBar != null)
				{
					markerPrice = isBuy ? lastBar.Low : lastBar.High;
				}
				StockChartX1.AddSymbolObjectExt(0, price, objectProperties.BarSeries.Count - 1, symbolType, key, label, markerPrice, D2DColor.FromGDIColor(markerColor), D2DColor.FromGDIColor(lineColor), D2DColor.FromGDIColor(backColor));
				redraw = true;
				break;
			}
			default:
				// Unhandled statuses are only logged. The method returns without updating the
				// chart or posting message 1030.
				zalneBex.Logger.Main.Debug(string.Concat(Resources.frmOptimizeParameter.DecodeString(14, 403852567, 1), order.ToString()));
				return;
			}
			StockChartX1.Update();
			// Message 1030 carries 1 in wParam after a fill marker has been added. After a NoExec
			// order it carries 0.
			beeUI.UIExtensions.PostMessage(ChartHandle, 1030u, (IntPtr)(redraw ? 1 : 0), IntPtr.Zero);
		}
	}
}
