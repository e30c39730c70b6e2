/*
 * Manages pending order views on the chart and reacts to order updates and to order prices being
 * changed on the chart. Pending order views live in the shared pendingOrders dictionary, keyed by
 * order Guid, and each path that finishes with an order removes its entry and disposes the view.
 * HandleOrderUpdate logs the order, raises message, speech and controller notifications, and
 * records or adjusts an entry in backtest.Orders before restyling the chart. OnOrderPriceChanged
 * turns the chart item key into a Guid, then either drops the pending view or refreshes it,
 * depending on whether the price change was accepted.
 */
#pragma warning disable 1591
#pragma warning disable IDE0017
#pragma warning disable IDE0052
#pragma warning disable IDE1006
using calneVo;
using Charting;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        private void ClearOrders2()
        {
            // The loop removes entries from pendingOrders, so it walks this fixed copy of the keys
            // rather than the live dictionary.
            List<Guid> lst = new List<Guid>(pendingOrders.Keys);

            var ok = false;
            for (int i = 0, loopTo = lst.Count - 1; i <= loopTo; i++)
            {
                var ID = lst[i];
                DataFeed.RealMarketOrder order;
                // An id is kept when FindOrder returns an order and IsOrderPending holds for it;
                // every other id is cleared from the chart and from pendingOrders.
                if ((order = OrderQuantityView.FindOrder(ID, 419, 442)) != null && beeChart.Resources.ctlChartRibbon.IsOrderPending<DataFeed.RealMarketOrder>(order, 432, 'Ǵ'))
                    continue;

                // The non-short-circuit | makes ResolveItemFlag run for every id even after ok is
                // already true, so ok ends up true if any single call returned true.
                ok = beeOptimizationDialogManager.ResolveItemFlag<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, ID.ToString(), 802, 779) | ok;
                // Only a non-null removed view is disposed; a missing key or a null value is
                // skipped.
                if (pendingOrders.TryRemove(ID, out var U) && U != null)
                {
                    U.Dispose();
                }
            }

            // The chart is updated once after all removals, and only if some ResolveItemFlag call
            // returned true.
            if (ok)
                StockChartX1.Update();
        }

        private void HandleOrderUpdate(OrderQuantityView order, double price, double stopPrice, bool keepOpen)
        {
            // Each guard returns silently: disposed or unusable control, closing flag set, no
            // source chart, or no order.
            if (IsDisposed)
                return;
            if (beeChart.Resources.Common.GetControlState<Control>(this, 'ɍ', 517))
                return;
            if (beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>(Closing, '˼', 690))
                return;
            if (backtest.SourceChart == null)
                return;
            if (order == null)
                return;

            // When the current managed thread id differs from barCount, the same arguments are
            // passed synchronously through Invoke and this call returns; the marshalled call runs
            // through the guards again.
            if (Thread.CurrentThread.ManagedThreadId != barCount)
            {
                Invoke(new MethodInvoker(() => HandleOrderUpdate(order, price, stopPrice, keepOpen)));
                return;
            }

            string action = beeChart.Resources.frmEditData.DecodeString(typeof(DividendApplier), 1554630481, 8);
            var side = order.Side;
            // The action text starts as one value and is replaced for Buy, Close or Hold; later
            // branches compare this text to pick colours, signal type and quantity sign.
            if (side == DataFeed.Side.Buy || side == DataFeed.Side.Close || side == DataFeed.Side.Hold)
                action = IndexRangeEventArgs.ResolveString(1, 4, 1836971256, 5L);

            string chartName = beeChart.Resources.frmStrategySettings.ResolveChartName<DataFeed.IChartSource>(backtest.SourceChart, false, 1015, 933);
            beeChart.Resources.chartStrategy.LogInfoFormat<zalneBex.Logger, string>(
                beeChart.Resources.ctlSidebarBacktest.ResolveLogger(349, 'ő'),
                beeChart.Resources.ctlChart.LocalizedText51(),
                new object[]
                {
                    order.OrderId.ToString(),
                    chartName,
                    action,
                    price,
                    stopPrice.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('u', '\u007F'))
                },
                714, 758);

            // The message is just Title unless keepOpen, in which case the action text and a
            // further string come before it.
            string message = string.Empty;
            if (keepOpen)
                message = action + beeChart.Resources.frmOptimizeParameter.DecodeString(78271784, null, 4, '\'');
            message = message + Title;
            MessageRaised?.Invoke(this, message);

            // The pending view for this order is no longer needed once the update has been
            // handled.
            if (pendingOrders.TryRemove(order.OrderId, out var view) && view != null)
                view.Dispose();
            DataEditorControl.NotifyOrder<DataFeed.ChartTrailingStop>(trailingStop, order.OrderId, '͜', '͍');

            // The text is built only when speech is enabled or a controller is selected; zoomLevel
            // -1 means no controller.
            if (TweetTrades || zoomLevel != -1)
            {
                string text;
                // The format with a strategy name omits the order total, which the other format
                // includes.
                if (!ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetStrategyName(), 947, 1013))
                {
                    text = string.Format(beeChart.Resources.ctlChart.LocalizedText67(),
                        chartHost.OptionsPanel.GetStrategyName(), action, order.Quantity, chartName);
                }
                else
                {
                    text = string.Format(beeChart.Resources.ctlChart.LocalizedText33(),
                        action, order.Quantity, chartName,
                        order.Total.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('ŝ', 'ŗ')));
                }

                if (TweetTrades)
                    SpeechMessageRaised?.Invoke(this, text);

                // The controller must exist in the trading room under zoomLevel and be non-null
                // before a message is sent; the colour depends on whether the action matches a
                // resolved string.
                if (zoomLevel != -1
                    && TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(zoomLevel, out var controller)
                    && controller != null)
                {
                    beeChart.Resources.beeAnalyzerDialogManager.SendControllerMessage<string, TradingRoom.ControllerItem>(
                        controller,
                        text,
                        beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(action, IndexRangeEventArgs.ResolveString(12, 4, 1836971256, 8L), 294, 'Ī')
                            ? OptimizeParameterForm.PickColor(15, 'l')
                            : MainTabsControl.PickColor('Ȇ', 634),
                        '½', 'ª');
                }
            }

            // Backtest bookkeeping runs only when no strategy name is set; any exception is logged
            // and swallowed, so the redraw below still happens.
            if (ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetStrategyName(), 322, 260))
            {
                try
                {
                    // Any existing entry is taken out first and re-added after it is built or
                    // changed, so the order id ends up mapped to one trade.
                    backtest.Orders.TryRemove(order.OrderId, out var trade);
                    if (trade == null)
                    {
                        fenviLin.TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(
                            DataEditorControl.FindPeriodicity<DataFeed.IChartSource>(backtest.SourceChart, 403, 441));
                        // The order's quantity, negated when the action text does not match.
                        double quantity = order.Quantity;
                        // Example: Quantity 5 with an action that does not match gives quantity
                        // -5.
                        if (!beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(action, IndexRangeEventArgs.ResolveString(12, 1, 1836971261, 0L), 686, 'ʢ'))
                            quantity = -quantity;

                        // The new trade uses stopPrice as its price and the signed quantity; its
                        // bar index is the series count minus one, so 120 bars give 119 and an
                        // empty series gives -1.
                        trade = new fenviLin.TradingObjects.Order(
                            beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 10L, 1442577050, 0),
                            timeFrame,
                            0,
                            beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(action, IndexRangeEventArgs.ResolveString(27, 7, 1836971259, 10L), 325, 'ŉ')
                                ? fenviLin.SignalType.ST_Buy
                                : fenviLin.SignalType.ST_Sell,
                            ChartSettingsPanel2.CurrentTimestamp('˗', 'ʢ'),
                            ChartSettingsPanel2.CurrentTimestamp('ɰ', 'ȅ'),
                            ExportHelpers.GetSymbolKey<DataFeed.IChartSource>(backtest.SourceChart, 97, 'k'),
                            0d, 0d, 0d,
                            stopPrice,
                            quantity,
                            1d, 0d,
                            beeChart.Resources.frmSelectChart.GetMultiplierValue<DataFeed.IChartSource>(backtest.SourceChart, 'ϩ', 906),
                            SettingsPanel.GetCount<DataFeed.BarSerieInterface>(backtest.Series, 517, 631) - 1,
                            null);
                    }
                    else
                    {
                        double quantity = order.Quantity;
                        // In the existing-trade path the sign is chosen by exact string inequality
                        // rather than TextMatches.
                        if (action != IndexRangeEventArgs.ResolveString(3, 0, 1836971260, 6L))
                            quantity = -quantity;
                        trade.Quantita = quantity;
                        trade.Prezzo_Eseguito = stopPrice;
                    }

                    // TryAdd fails only if the id was added again after the earlier removal; then
                    // the id is logged and the entry already present is kept.
                    if (!backtest.Orders.TryAdd(order.OrderId, trade))
                        zalneBex.Logger.Main.Info(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 0L, 1442577204, 1) + order.OrderId.ToString());
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
            }

            // ChartChanged is raised only when Title differs from backtest.Label.
            if (Title != backtest.Label)
                ChartChanged?.Invoke(this, EventArgs.Empty);

            // Runs after every order update that passes the guards, whatever the branches above
            // did.
            RedrawOpenPositionLine(false, true);
            UpdateChartStyles(true);
        }

        private void OnOrderPriceChanged(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_OrderPriceChangedEvent e)
        {
            Guid orderId = default;
            bool accepted = false;
            if (backtest.SourceChart is null)
            {
                return;
            }

            // Invalid prices and keys that do not parse as a Guid are ignored without any
            // feedback.
            if (!backtest.SourceChart.IsValidPrice(e.price))
                return;
            if (!beeChart.Resources.DataManager.TryParseGuid<string>(e.key, ref orderId, 559, 'Ȋ'))
                return;

            // accepted is set through ref by ApplyOrderPriceChange and picks one of the two paths
            // below.
            ChartOrder.ApplyOrderPriceChange<DataFeed.IChartSource>(backtest.SourceChart, orderId, e.price, ref accepted, 620, 'ɸ');
            if (accepted)
            {
                // The chart series are reset only when ResolveItemFlag returns true for this key.
                if (beeOptimizationDialogManager.ResolveItemFlag<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, e.key, 639, 598))
                    ChartSettingsPanel.ResetChartSeries<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 942, 964);

                if (pendingOrders.TryRemove(orderId, out var removed) && removed != null)
                    removed.Dispose();

                // After an accepted change the pending view is gone and a task dialog is shown.
                ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(
                    beeChart.Resources.ctlChart.LocalizedText52(),
                    beeChart.Resources.ctlChart.LocalizedText53(),
                    true, null, 321, 290);
                return;
            }

            // The price line is redrawn from the pending order
            beeOptimizationDialogManager.ResolveItemFlag<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, e.key, 301, 260);
            // For a rejected change the pending view, if still present and non-null, is refreshed
            // through UpdatePendingOrder.
            if (pendingOrders.TryGetValue(orderId, out var pending) && pending != null)
                UpdatePendingOrder(pending);
        }
    }
}
