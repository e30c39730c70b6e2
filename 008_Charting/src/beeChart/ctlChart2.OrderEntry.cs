/*
 * Lets the user enter manual orders from the chart and draws those orders and manual trades on
 * StockChartX1. The two dialog methods check the chart's state, choose a screen point near the
 * last mouse position or near the current bar, and open a dialog through backtest.SourceChart with
 * HandleMarketOrder as the callback. HandleMarketOrder wraps each returned order in an
 * OrderQuantityView and hands it to UpdatePendingOrder, which stores it in pendingOrders by order
 * id and draws its line. ClearOrders cancels pending orders through the source chart, and the
 * manual-trade pair works over ManualChartOrders, one chart symbol per trade.
 */
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace beeChart
{
	public partial class ctlChart2 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Callback for both order dialogs. A null order is ignored, and nothing is stored or
		/// logged.
		/// </summary>
		private void HandleMarketOrder(DataFeed.RealMarketOrder orderTriggeredBeforeTimeout)
		{
			if (orderTriggeredBeforeTimeout == null)
			{
				return;
			}
			// A lookup that returns null is treated as a new order. A view that is found is kept
			// and only its Order is replaced. Both branches end in UpdatePendingOrder, so the
			// stored entry and the chart line are refreshed either way.
			Charting.OrderQuantityView v = GetOrder(Charting.ProgressPanel.GetOrderGuid(orderTriggeredBeforeTimeout, 43, '\u0016'));
			if (v == null)
			{
				v = new Charting.OrderQuantityView(orderTriggeredBeforeTimeout);
				UpdatePendingOrder(v);
			}
			else
			{
				v.Order = orderTriggeredBeforeTimeout;
				UpdatePendingOrder(v);
			}
			// Logged only after the update, with the order's ToString text appended to the
			// message.
			beeChart.Resources.ctlSidebarBacktest.ResolveLogger(953, 'ε').Debug(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366463, 5, 3) + orderTriggeredBeforeTimeout.ToString());
		}

		/// <summary>
		/// Without a source chart, this returns without any message.
		/// </summary>
		private void ShowOrderDialog(DataFeed.Side orderSide)
		{
			if (backtest.SourceChart == null)
			{
				return;
			}
			// Ordering is blocked while either panel reports a non-empty status string, and the
			// user sees a message instead of the dialog. (The panels' strategy-name getters: the
			// same test and messages as the trailing-stop check in ctlChart2.ContextMenu.cs.)
			if (!Charting.ChartExtensions.IsStringEmpty(chartHost.ChartPanel.GetStrategyName(), 598, 528))
			{
				Charting.ProgressPanel.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText35(), beeChart.Resources.ctlChart.LocalizedText34(), true, null, 334, 301);
				return;
			}
			if (!Charting.ChartExtensions.IsStringEmpty(chartHost.OptionsPanel.GetStrategyName(), 945, 1015))
			{
				Charting.ProgressPanel.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText39(), beeChart.Resources.ctlChart.LocalizedText38(), true, null, 77, 46);
				return;
			}
			// Any price style other than psStandard shows a message and stops.
			if (beeChart.Resources.chartStrategy.GetPriceStyle(StockChartX1, 430, 'Ʃ') != STOCKCHARTXLib.PriceStyle.psStandard)
			{
				Charting.ProgressPanel.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText37(), beeChart.Resources.ctlChart.LocalizedText36(), true, null, 117, 22);
				return;
			}
			int num = 0;
			int num2 = 0;
			// A positive first component of lastMouseLocation means a mouse point was recorded,
			// and the dialog opens at that point as stored. Otherwise the point is derived from
			// the current bar.
			if (beeChart.Resources.frmStrategySettings.GetPointComponent(ref lastMouseLocation, 'ǎ', 503) > 0)
			{
				num = beeChart.Resources.frmStrategySettings.GetPointComponent(ref lastMouseLocation, 'ª', 146);
				num2 = beeChart.Resources.frmStrategySettings.GetPointY(ref lastMouseLocation, '̞', 807);
			}
			else
			{
				// Fallback position, worked through: Progress 120 and first visible record 100
				// give bar offset 20. If that bar is at pixel 300, x becomes 250. The y value is
				// the pixel of backtest.Balance on panel 0, moved 20 pixels up.
				num = Charting.SettingsPanel.GetSeriesCount(StockChartX1, backtest.Progress - Charting.IndexRangeEventArgs.GetFirstVisibleRecord(StockChartX1, 544, 'ȅ'), 369, 'ŭ') - 50;
				num2 = StockChartX1.GetYPixel(0, backtest.Balance) - 20;
			}
			// Negative coordinates are clamped to 0. For example, a bar at pixel 30 gives x = -20,
			// which becomes 0.
			if (num < 0)
			{
				num = 0;
			}
			if (num2 < 0)
			{
				num2 = 0;
			}
			backtest.SourceChart.ShowMarketOrderDialog(orderSide, this, new System.Drawing.Point(num, num2), HandleMarketOrder);
		}

		/// <summary>
		/// Opens the stop/limit dialog with a starting price taken from the mouse or from Balance,
		/// after the same checks as ShowOrderDialog plus two more.
		/// </summary>
		private void ShowOrderEntry(DataFeed.Side orderSide, bool stopOrLimitOrder)
		{
			double stoppingPrice = 0.0;
			double tickSize = 0.0;
			double thisPrice = 0.0;
			int num = 0;
			int num2 = 0;
			System.Drawing.Point chartPoint = default(System.Drawing.Point);
			System.Drawing.Point location = default(System.Drawing.Point);
			if (backtest.SourceChart == null)
			{
				return;
			}
			DataFeed.BarSerie barSerie = backtest.Series;
			// A null series counts as zero bars. An empty or missing series returns before any
			// message is shown.
			int num3 = barSerie != null ? Charting.SettingsPanel.GetCount<DataFeed.BarSerieInterface>(barSerie, 416, 466) : 0;
			if (num3 < 1)
			{
				return;
			}
			if (!Charting.ChartExtensions.IsStringEmpty(chartHost.ChartPanel.GetStrategyName(), 938, 1004))
			{
				Charting.ProgressPanel.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText35(), beeChart.Resources.ctlChart.LocalizedText34(), true, null, 848, 819);
				return;
			}
			if (!Charting.ChartExtensions.IsStringEmpty(chartHost.OptionsPanel.GetStrategyName(), 1006, 936))
			{
				Charting.ProgressPanel.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText39(), beeChart.Resources.ctlChart.LocalizedText38(), true, null, 806, 837);
				return;
			}
			if (beeChart.Resources.chartStrategy.GetPriceStyle(StockChartX1, 567, 'Ȱ') != STOCKCHARTXLib.PriceStyle.psStandard)
			{
				Charting.TextWrapper.ShowErrorDialog<System.Windows.Forms.IWin32Window, string, string>(beeChart.Resources.ctlChart.LocalizedText37(), beeChart.Resources.ctlChart.LocalizedText36(), true, null, 537, 514);
				return;
			}
			// Only a result of 0 lets the dialog open. Any other value returns silently.
			if (beeChart.Resources.chartBacktest.CurrentPanelOf(StockChartX1, 603, 602) != 0)
			{
				return;
			}
			// Balance is the default price. It is overwritten when a mouse point exists: the point
			// is converted into the chart control's client coordinates, and its y pixel is turned
			// into a chart value.
			stoppingPrice = backtest.Balance;
			if (beeChart.Resources.frmStrategySettings.GetPointComponent(ref lastMouseLocation, 'ȸ', 513) > 0)
			{
				chartPoint = Charting.ExportHelpers.ToClientPoint<System.Windows.Forms.Control>(StockChartX1, lastMouseLocation, '͜', 779);
				stoppingPrice = Charting.ChartSettingsPanel2.GetYValueAtPixel(StockChartX1, beeChart.Resources.frmStrategySettings.GetPointY(ref chartPoint, 'ʋ', 690), 708, 662);
			}
			tickSize = beeChart.Resources.chartBacktest.ComputeMinTick<DataFeed.IChartSource>(backtest.SourceChart, double.NaN, 480, 477);
			// The chosen price goes through RoundToTick with the tick size computed from the
			// source chart before the dialog shows it.
			thisPrice = Charting.ChartGroupForm.RoundToTick(stoppingPrice, tickSize, 53, 80);
			if (beeChart.Resources.frmStrategySettings.GetPointComponent(ref lastMouseLocation, 'ŧ', 350) > 0)
			{
				// The dialog's location is converted relative to this control, not to
				// StockChartX1, so it is placed in the owner's coordinates.
				location = Charting.IndexRangeEventArgs.ToClientPoint<System.Windows.Forms.Control>(this, lastMouseLocation, 'p', 'R');
				num = beeChart.Resources.frmStrategySettings.GetPointComponent(ref location, 'ˮ', 726);
				num2 = beeChart.Resources.frmStrategySettings.GetPointY(ref location, '\u0098', 161);
			}
			else
			{
				// The fallback uses the same offsets as ShowOrderDialog, -50 for x and -20 for y,
				// but calls GetXPixel directly.
				num = StockChartX1.GetXPixel(backtest.Progress - StockChartX1.FirstVisibleRecord) - 50;
				num2 = StockChartX1.GetYPixel(0, backtest.Balance) - 20;
			}
			if (num < 0)
			{
				num = 0;
			}
			if (num2 < 0)
			{
				num2 = 0;
			}
			// Besides the rounded price, the dialog receives the stop-or-limit flag and the
			// series' last price.
			backtest.SourceChart.ShowStopLimitOrderDialog(orderSide, thisPrice, stopOrLimitOrder, backtest.Series.GetLastPrice(), this, new System.Drawing.Point(num, num2), HandleMarketOrder);
		}

		public void ClearOrders(object sender, bool askConfirm)
		{
			if (backtest.SourceChart == null)
			{
				return;
			}
			// The value 100 is the result that leads to cancellation. Starting with it means no
			// confirmation is shown when askConfirm is false or pendingOrders is empty, and the
			// orders are cancelled directly.
			int num = 100;
			if (askConfirm && pendingOrders.Count > 0)
			{
				num = beeChart.Resources.DataManager.ShowTaskDialog<System.Windows.Forms.IWin32Window, string, string, string, string, string>(beeChart.Resources.ctlChart.LocalizedText08(), beeChart.Resources.ctlChart.LocalizedText06(), new string[]
				{
					beeChart.Resources.ctlChart.LocalizedText09(),
					beeChart.Resources.ctlChart.LocalizedText07()
				}, null, beeChart.Resources.frmEditData.DecodeString(typeof(Charting.ChartSettingsPanel2.ValueChangedHandler), 1554630098, 4), beeChart.Resources.frmEditData.DecodeString(typeof(Charting.DataEditForm), 1554630099, 5), false, beeChart.Resources.frmEditData.DecodeString(typeof(DateTimeEx), 1554630102, 0), 'ʢ', 748);
			}
			// With confirmation, only a dialog result of 100 cancels. Any other button leaves the
			// orders in place.
			if (num == 100)
			{
				backtest.SourceChart.CancelPendingOrders();
			}
		}

		/// <summary>
		/// For each trade in ManualChartOrders, calls a chart helper with a name made of a prefix
		/// plus the trade ID, then empties the list and unfreezes and redraws the chart.
		/// </summary>
		public void ClearManualOrdersSymbols()
		{
			beeChart.Properties.Resources.ConfigureStockChart(StockChartX1, true, 'Ǫ', 'Ƴ');
			foreach (Trade item in ManualChartOrders)
			{
				Charting.ChartSettingsPanel2.ConfigureChartText<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(beeChart.Resources.frmOptimizeParameter.DecodeString(78271846, null, 8, '_'), item.ID.ToString(), 735, 763), 'ƻ', 501);
			}
			// The list is cleared only after the loop, because standard collections throw if they
			// are changed while foreach enumerates them.
			ManualChartOrders.Clear();
			StockChartX1.Freeze(false);
			StockChartX1.Update();
		}

		/// <summary>
		/// Builds one buy or sell symbol per manual trade. Only SignalType.BUY gets a buy symbol;
		/// every other signal is drawn as a sell symbol with the other label prefix.
		/// </summary>
		private void AddManualOrderSymbols()
		{
			foreach (Trade item in ManualChartOrders)
			{
				STOCKCHARTXLib.SymbolType symbolType = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
				string text = Charting.IndexRangeEventArgs.ResolveString(2, 7, 1836971092, 1L);
				Color fillColor = Charting.MainTabsControl.PickColor('Ƹ', 451);
				Color borderColor = Charting.MainTabsControl.PickColor('Ǐ', 436);
				Color textColor = Charting.MainTabsControl.PickColor('Đ', 363);
				if (item.Signal != PrinoTec.EasyScript.SignalType.BUY)
				{
					symbolType = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
					text = Charting.IndexRangeEventArgs.ResolveString(1, 1, 1836971097, 0L);
				}
				// The label is the prefix, the quantity passed through Abs, a separator, and the
				// price formatted with the resolved culture.
				text = Charting.SignalColorEditor.ConcatStrings<string, string, string, string>(text, Charting.ChartOptionsForm.Abs(item.Quantity, 'ĺ', 267).ToString(), Charting.IndexRangeEventArgs.ResolveString(27, 2, 1836971048, 6L), item.Price.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('Ͼ', 'ϴ')), 14, '2');
				// The picked colors are passed by reference, so the helper can replace them based
				// on buy or sell before they are converted with ToOle.
				Charting.ControllerSelectionForm.GetChartDefaultColors(item.Signal == PrinoTec.EasyScript.SignalType.BUY, ref fillColor, ref borderColor, ref textColor, 374, 'Ŵ');
				string symbolName = beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(beeChart.Resources.frmOptimizeParameter.DecodeString(78271850, null, 4, '?'), item.ID.ToString(), 795, 831);
				// Trades whose date gives a negative bar index get no symbol.
				int barIndex = beeChart.Resources.frmSelectChart.FindBarIndexByDate<DataFeed.BarSerieInterface>(backtest.Series, item.Date, '˄', 718);
				if (barIndex >= 0)
				{
					// The symbol sits at the trade price, two records right of its bar. A trade on
					// bar 10 is drawn at record 12.
					StockChartX1.AddSymbolObjectExt(0, item.Price, barIndex + 2, symbolType, symbolName, text, item.Price, ColorTranslator.ToOle(fillColor), ColorTranslator.ToOle(borderColor), ColorTranslator.ToOle(textColor));
				}
			}
		}

		private void UpdatePendingOrder(Charting.OrderQuantityView newOrder)
		{
			// A null view, an empty order id, or a missing source chart or series stops here,
			// before anything is stored.
			if (newOrder == null || Charting.TradeParams.GuidsEqual(newOrder.OrderId, Guid.Empty, 568, 581) || backtest.SourceChart == null || backtest.Series == null)
			{
				return;
			}
			// The update delegate returns newOrder, so a repeated id replaces the stored view. The
			// dictionary holds the latest view per order.
			pendingOrders.AddOrUpdate(newOrder.OrderId, newOrder, (key, existing) => newOrder);
			double price = newOrder.GetPrice();
			// When the source chart rejects the view's price, the series' last price is drawn
			// instead.
			if (!backtest.SourceChart.IsValidPrice(price))
			{
				price = Charting.ParameterInputForm.GetLastPriceOf<DataFeed.BarSerieInterface>(backtest.Series, 'Ƃ', 463);
			}
			STOCKCHARTXLib.OrderSide orderSide = STOCKCHARTXLib.OrderSide.osSell;
			DataFeed.Side side = newOrder.Side;
			// Only Buy, BuyToCover and BuyStop are drawn as buy lines. Every other side is drawn
			// as a sell line.
			if (side == DataFeed.Side.Buy || side == DataFeed.Side.BuyToCover || side == DataFeed.Side.BuyStop)
			{
				orderSide = STOCKCHARTXLib.OrderSide.osBuy;
			}
			// The order id string is the chart object's key, so later updates for the same order
			// address the same line.
			Charting.StrategySettingsForm.TryAddOrder<string, AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, newOrder.OrderId.ToString(), newOrder.Description, price, newOrder.Quantity, orderSide, 416, 449);
			// Parameter 1 of that line is set to 1.0 while isUpdating is true, otherwise to 0.0.
			StockChartX1.set_LineStudyParam(newOrder.OrderId.ToString(), 1, isUpdating ? 1.0 : 0.0);
			StockChartX1.Update();
		}
	}
}
