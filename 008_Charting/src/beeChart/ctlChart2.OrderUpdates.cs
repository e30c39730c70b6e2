/*
 * Connects order activity to the stock chart control: quantity-change requests and cancellations
 * raised by the chart, and order updates arriving from a data feed. All three paths share the
 * pendingOrders dictionary, keyed by order Guid and holding OrderQuantityView objects, and each
 * path that drops an order removes its entry and disposes the view. The two event handlers stop
 * early unless backtest.ChartSource is set and the chart key parses as a Guid. HandleOrderUpdate
 * posts its work through BeginInvoke and returns when the current thread's id differs from
 * barCount. Otherwise it branches on the order status: it draws fills, clears cancelled or
 * unexecuted orders, and registers a pending view for any other status.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Collections.Concurrent;


using fenviLin;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using DataFeed;
using calneVo;
using zalneBex;

using TradingRoom;

using beeScripts;
using PrinoTec.EasyScript;
using beeSettings;

using Charting;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        #region Event Handlers ========================================================================

        /// <summary>
        /// Gets the Guid from e.key and hands the order, this control and a screen point to
        /// ChangeOrder, which sets has_manual_parameters by ref. While that flag stays false, the
        /// chart's copy of the order is removed and redrawn from its pending view. Once it is true,
        /// the chart item and the pending view are dropped and a task message is shown.
        /// </summary>
        private void OnOrderQuantityChangeRequested(object sender, _DStockChartXEvents_OrderQuntityChangeRequestedEvent e)
        {
            if (backtest.ChartSource == null)
                return;

            Guid orderID = default(Guid);
            Point p;
            bool has_manual_parameters = false;
            OrderQuantityView order = null;
            OrderQuantityView previous_order = null;
            Rectangle bounds;

            if (!beeChart.Resources.DataManager.TryParseGuid<string>(e.key, ref orderID, 237, 'È'))
                return;

            // e.x and e.y are relative to this control, so they are converted to screen
            // coordinates before being compared with the screen bounds below.
            p = SignalColorEditor.PointToScreenOf<Control>(this, new Point(e.x, e.y), 392, 488);

            // When the point lies within 120 pixels of the bottom of the screen found by
            // FindScreen, it is moved up by 120 pixels. For example, with a bottom of 1080, a Y of
            // 1000 is above the limit of 960 and becomes 880, while a Y of 900 stays as it is.
            int top = beeChart.Resources.frmStrategySettings.GetPointY(ref p, 'Ϯ', 983);
            bounds = ParameterInputForm.GetScreenBounds<Screen>(ParameterInputForm.FindScreen(155, 'É'), 535, 'ȯ');
            if (top > SignalColorEditor.GetBottomOf(ref bounds, 223, 'ô') - 120)
                ExportHelpers.SetPointY(ref p, beeChart.Resources.frmStrategySettings.GetPointY(ref p, '͠', 857) - 120, 'ɂ', 609);

            App.Optimization.StrategyPanel.ChangeOrder<IChartSource, Control>(backtest.ChartSource, orderID, this, p, ref has_manual_parameters, 163, (char)216);

            if (!has_manual_parameters)
            {
                // The order is removed from the chart first, and it is redrawn only when
                // pendingOrders holds a non-null view for that Guid. An order without a view is
                // left off the chart.
                StockChartX1.RemoveOrder(e.key);

                if (pendingOrders.TryGetValue(orderID, out order))
                {
                    if (order != null)
                        UpdatePendingOrder(order);
                }
                return;
            }

            // When ResolveItemFlag returns true for this key, the chart series are reset.
            if (beeOptimizationDialogManager.ResolveItemFlag<string, AxStockChartX>(StockChartX1, e.key, 109, 68))
                ChartSettingsPanel.ResetChartSeries<AxStockChartX>(StockChartX1, 562, 600);

            // TryRemove takes the view out of the concurrent dictionary before Dispose is called,
            // so no other lookup in pendingOrders can return the view once it is disposed.
            if (pendingOrders.TryRemove(orderID, out previous_order))
            {
                if (previous_order != null)
                    previous_order.Dispose();
            }

            beeUI.beeDialogs.ShowTaskMessage(beeChart.Resources.ctlChart.LocalizedText52(), beeChart.Resources.ctlChart.LocalizedText53(), true, null);
        }

        /// <summary>
        /// Cancels an order from the chart once GetOrder finds it by the Guid parsed from e.key.
        /// The chart item is cleared only when CancelChartOrder reports a price line. The pending
        /// entry is removed by the OrderId of the found view. The task message appears only for
        /// orders that are not trailing stops.
        /// </summary>
        private void OnOrderCancelled(object sender, _DStockChartXEvents_OrderCancelledEvent e)
        {
            if (backtest.ChartSource == null)
                return;

            Guid orderID = default(Guid);
            object order = null;

            bool has_price_line = false;
            bool is_trailing_stop;
            OrderQuantityView anOrder = null;

            if (!beeChart.Resources.DataManager.TryParseGuid<string>(e.key, ref orderID, 18, '7'))
                return;

            order = GetOrder(orderID);
            if (order == null)
                return;

            // CancelChartOrder returns whether the order was a trailing stop and sets
            // has_price_line by ref; both results steer the steps below.
            is_trailing_stop = beeChart.Resources.chartSignal.CancelChartOrder<IChartSource>(backtest.ChartSource, orderID, ref has_price_line, '˾', 762);

            // Trailing-stop cancellations go to the trailingStop object, and for them the task
            // message at the end is skipped.
            if (is_trailing_stop)
                DataEditorControl.NotifyOrder<ChartTrailingStop>(trailingStop, orderID, 'Ű', 'š');

            if (has_price_line)
            {
                if (beeOptimizationDialogManager.ResolveItemFlag<string, AxStockChartX>(StockChartX1, (order as OrderQuantityView).OrderId.ToString(), 983, 1022))
                    ChartSettingsPanel.ResetChartSeries<AxStockChartX>(StockChartX1, 44, 70);
            }

            if (pendingOrders.TryRemove((order as OrderQuantityView).OrderId, out anOrder))
            {
                if (anOrder != null)
                    anOrder.Dispose();
            }

            if (!is_trailing_stop)
                beeUI.beeDialogs.ShowTaskMessage(beeChart.Resources.ctlChart.LocalizedText52(), beeChart.Resources.ctlChart.LocalizedText53(), true, null);
        }

        #endregion

        #region Private Methods ========================================================================

        /// <summary>
        /// The context is built before any check, so the same object can be handed to BeginInvoke
        /// when the call runs on a thread other than the one the method expects. The method returns
        /// without action once the control is disposed, the GetControlState check is true, Closing
        /// is set, or there is no chart source.
        /// </summary>
        private void HandleOrderUpdate(IDataFeed df, RealMarketOrder e)
        {
            OrderContext2 context = new OrderContext2();
            context.Owner = this;
            context.DataFeed = df;
            context.Order = e;

            if (beeChart.Resources.ctlSidebarBacktest.IsControlDisposed<Control>(this, 45, 47))
                return;
            if (beeChart.Resources.Common.GetControlState<Control>(this, '¥', 237))
                return;
            if (beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>(Closing, 'ɧ', 553))
                return;
            if (backtest.ChartSource == null)
                return;

            // When the current thread's id differs from barCount, context.SubmitOrder is posted
            // through BeginInvoke and this call returns without waiting for it.
            if (ChartSettingsPanel2.GetThreadId<Thread>(beeChart.Resources.Common.GetCurrentThread(192, 236), 'Ē', 'Ċ') != barCount)
            {
                ChartOrder.BeginInvokeControl<Control, Delegate>(this, new MethodInvoker(context.SubmitOrder), 332, 332);
                return;
            }

            // The null check runs after the thread check, so a context with a null order is still
            // posted before it is dropped here.
            if (context.Order == null)
                return;

            switch (DataEditorControl.GetOrderStatus<RealMarketOrder>(context.Order, '̝', 882))
            {
                // PendingCancel updates are ignored; the later Cancelled status does the cleanup.
                case OrderStatus.PendingCancel:
                    return;

                case OrderStatus.Filled:
                    {
                        // KeepOpen starts false and is set to true only on the path that records a
                        // manual trade.
                        OrderUiAction action = new OrderUiAction();
                        action.Submission = context;
                        action.KeepOpen = false;

                        SeriesStyle.LogDebug<object, Logger>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(166, 'ª'), beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(11, 10L, 1442577266, 5), ProgressPanel.GetOrderGuid<RealMarketOrder>(action.Submission.Order, 1003, 'ϖ').ToString(), 953, 925), 134, 147);

                        beeOptimizationDialogManager.ResolveItemFlag<string, AxStockChartX>(StockChartX1, ProgressPanel.GetOrderGuid<RealMarketOrder>(action.Submission.Order, 349, 'Š').ToString(), 319, 278);

                        // With a strategy named in the strategy panel, the fill is applied on the UI
                        // thread through ApplyFill; with none, the fill is recorded as a manual trade
                        // and drawn on the chart directly.
                        if (!ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetSymbolText(), 584, 526))
                        {
                            // Invoke waits for ApplyFill to finish, so the chart update and the
                            // GetOrder lookup below see its result.
                            base.Invoke(new MethodInvoker(action.Submission.ApplyFill));
                        }
                        else
                        {
                            RealMarketOrder filled = action.Submission.Order;
                            BarSerieInterface bars = backtest.Bars;

                            // Buy, BuyToCover and BuyToOpen are grouped as the buy side, so each
                            // gets a buy-at-market signal and buy marker; every other side counts
                            // as a sell.
                            bool is_buy = ChartSettingsPanel2.ResolveSide<RealMarketOrder>(filled, 'ˡ', 650) == Side.Buy
                                || ChartSettingsPanel2.ResolveSide<RealMarketOrder>(filled, 'Ɗ', 481) == Side.BuyToCover
                                || ChartSettingsPanel2.ResolveSide<RealMarketOrder>(filled, 'ų', 280) == Side.BuyToOpen;

                            // Record is the index of the last bar, the count minus one: with 500
                            // bars the trade is tied to record 499.
                            Trade trade = new Trade()
                            {
                                Date = ChartSettingsPanel2.CurrentTimestamp('ó', '\u0086'),
                                Price = BacktestChartPanel.GetFilledPrice<RealMarketOrder>(filled, 857, 886),
                                Quantity = ChartSelectionForm.GetOrderQuantity<RealMarketOrder>(filled, 619, 'Ɋ'),
                                Record = SettingsPanel.GetCount<BarSerieInterface>(bars, 746, 664) - 1,
                                Signal = is_buy ? PrinoTec.EasyScript.SignalType.BUY : PrinoTec.EasyScript.SignalType.SELL
                            };
                            ManualChartOrders.Add(trade);

                            // These are defaults: the label and symbol type are replaced by the
                            // buy or sell branch, and GetChartDefaultColors may overwrite all
                            // three colors by ref.
                            string label = string.Empty;
                            SymbolType otype = SymbolType.soExitSymbolObject;
                            Color c0 = MainTabsControl.PickColor('i', 18);
                            Color c1 = MainTabsControl.PickColor('ɦ', 541);
                            Color c2 = MainTabsControl.PickColor('ȝ', 614);
                            double price, alertTriggerLevel;

                            if (is_buy)
                            {
                                label = SignalColorEditor.ConcatStrings<string, string, string, string>(
                                    IndexRangeEventArgs.ResolveString(28, 2, 1836971089, 15L),
                                    ChartOptionsForm.ConvertQuantity(ChartSelectionForm.GetOrderQuantity<RealMarketOrder>(filled, 283, 'ĺ'), 'Ɏ', 639).ToString(),
                                    IndexRangeEventArgs.ResolveString(0, 6, 1836971052, 15L),
                                    BacktestChartPanel.GetFilledPrice<RealMarketOrder>(filled, 558, 513).ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('õ', 'ÿ')),
                                    272, 'Ĭ');
                                otype = SymbolType.soBuySymbolObject;
                            }
                            else
                            {
                                label = SignalColorEditor.ConcatStrings<string, string, string, string>(
                                    IndexRangeEventArgs.ResolveString(6, 2, 1836971098, 2L),
                                    ChartOptionsForm.ConvertQuantity(ChartSelectionForm.GetOrderQuantity<RealMarketOrder>(filled, 343, 'Ŷ'), 'ɱ', 576).ToString(),
                                    IndexRangeEventArgs.ResolveString(26, 7, 1836971053, 9L),
                                    BacktestChartPanel.GetFilledPrice<RealMarketOrder>(filled, 374, 345).ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('\u0014', '\u001E')),
                                    439, 'Ƌ');
                                otype = SymbolType.soSellSymbolObject;
                            }

                            ControllerSelectionForm.GetChartDefaultColors(is_buy, ref c0, ref c1, ref c2, 345, 'ś');
                            // The tag ends with the trade's ID, which ties the chart symbol to the
                            // entry added to ManualChartOrders.
                            string tag = string.Concat(beeChart.Resources.frmOptimizeParameter.DecodeString(78271849, null, 7, '¦'), trade.ID.ToString());

                            // The marker price falls back in steps: the filled price, then the
                            // request price if one exists and is valid, then the last bar's price.
                            // For example, an invalid fill with a valid request price of 101.5 is
                            // drawn at 101.5, and an invalid fill with no request price is drawn
                            // at the last price.
                            price = filled.FilledPrice;
                            if (!backtest.ChartSource.IsValidPrice(price))
                            {
                                double? la = filled.GetRequestPrice();
                                if (la.HasValue)
                                    price = la.Value;
                                if (!la.HasValue || !backtest.ChartSource.IsValidPrice(price))
                                    price = bars.GetLastPrice();
                            }

                            DataFeed.BarInterface lastBar = bars.GetLastItem();
                            // The alert level starts at the marker price and becomes the last
                            // bar's High for a buy or its Low for a sell. It keeps the marker
                            // price only when the series has no last bar.
                            alertTriggerLevel = price;

                            if (lastBar != null)
                            {
                                if (is_buy)
                                    alertTriggerLevel = lastBar.High;
                                else
                                    alertTriggerLevel = lastBar.Low;
                            }

                            StockChartX1.AddSymbolObjectExt(0, price, bars.Count, otype, tag, label, alertTriggerLevel, ColorTranslator.ToOle(c0), ColorTranslator.ToOle(c1), ColorTranslator.ToOle(c2));
                            action.KeepOpen = true;
                        }

                        // Both fill paths reach this point. The chart is redrawn, the action's
                        // Order is looked up again by order ID, and InvokeOnUi is queued through
                        // DelayedActions with a delay of 100.
                        StockChartX1.Update();
                        action.Order = GetOrder(action.Submission.Order.ID);

                        DelayedActions.AddAction(100, new Action(action.InvokeOnUi));
                        Logger.Main.Debug(string.Concat(beeChart.Resources.frmOptimizeParameter.DecodeString(78271797, null, 6, '\u0013'), action.Submission.Order.ToString()));
                        return;
                    }

                // Cancelled and NoExec share one cleanup: the chart item is cleared, the pending
                // view is removed and disposed, the user or the options panel is told, and the
                // event is logged with the chart name.
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    {
                        OrderQuantityView order = null;

                        SeriesStyle.LogDebug<object, Logger>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(485, 'ǩ'), beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(14, 15L, 1442577267, 4), ProgressPanel.GetOrderGuid<RealMarketOrder>(context.Order, 230, 'Û').ToString(), 135, 163), 469, 448);

                        if (beeOptimizationDialogManager.ResolveItemFlag<string, AxStockChartX>(StockChartX1, ProgressPanel.GetOrderGuid<RealMarketOrder>(context.Order, 424, 'ƕ').ToString(), 170, 131))
                            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(StockChartX1, 0, 106);

                        if (pendingOrders.TryRemove(ProgressPanel.GetOrderGuid<RealMarketOrder>(context.Order, 754, 'ˏ'), out order))
                        {
                            if (order != null)
                                order.Dispose();
                        }

                        // Without a strategy named in the strategy panel the user is told through
                        // MessageRaised; otherwise the order is taken off the strategy instead.
                        if (ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetSymbolText(), 945, 1015))
                        {
                            // Copying the event into a local first keeps the null check and the
                            // call on the same delegate, even if a subscriber is removed in
                            // between.
                            EventHandler<string> handler = MessageRaised;
                            if (handler != null)
                                handler(this, beeChart.Resources.ctlChart.LocalizedText50());
                        }
                        else
                            chartHost.OptionsPanel.RemovePosition(ProgressPanel.GetOrderGuid<RealMarketOrder>(context.Order, 707, '˾'));

                        MainTabsControl.LogInfo<object, object, string, Logger>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(36, '('), beeChart.Resources.ctlChart.LocalizedText49(), ProgressPanel.GetOrderGuid<RealMarketOrder>(context.Order, 291, 'Ğ').ToString(), beeChart.Resources.frmStrategySettings.ResolveChartName<IChartSource>(backtest.ChartSource, false, 541, 591), 169, 153);
                        return;
                    }

                default:
                    break;
            }

            // For any other status, a pending view is created and drawn only when GetOrder finds
            // none for this order ID; an existing view is not refreshed here.
            object pending = GetOrder(context.Order.ID);
            if (pending == null)
            {
                pending = new OrderQuantityView(context.Order);
                UpdatePendingOrder(pending as OrderQuantityView);
            }

            Logger.Main.Debug(string.Concat(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366458, 0, 11), context.Order.ToString()));
        }

        #endregion
    }
}
