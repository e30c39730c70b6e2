// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using System;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using beeUI;
using DataFeed;
using StockChartDX;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Dispatches window messages by their code. Codes 1025 to 1059 are handled here and return
        /// without calling the base, while 1049 and every other code fall through to base.WndProc.
        /// The queue-backed cases drain their whole queue in one pass, so all items queued before
        /// the message is processed are handled by that one message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Ends line-study drawing mode. Nothing happens unless DrawingLineStudy is set,
                // and the mode stays on while the count returned by CountObjects still equals
                // editIndex; any other count clears the flag. StopTimers sends this code
                // synchronously.
                case 1025:
                    if (!DrawingLineStudy)
                        return;
                    if (BinaryExtensions.CountObjects(StockChartX1, ObjectType.All, 917, 1006) == editIndex)
                        return;
                    DrawingLineStudy = false;
                    return;
                case 1026:
                    EditIndicator(chartTitle);
                    return;
                case 1027:
                    ProcessPendingRequests();
                    return;
                case 1028:
                    {
                        // Requests the open position for EffectiveOrdersSymbol. The completion
                        // goes to orderState.UpdatePosition, and the request id returned by the
                        // feed is kept in orderState.OrderId.
                        var orderState = new OrderCallbackState();
                        orderState.Owner = this;
                        // OrderId stays Guid.Empty when FindDataFeed yields nothing that is an
                        // IDataFeed, and in that case no request is made.
                        orderState.OrderId = Guid.Empty;
                        var callback = new OnGetOpenPositionBySymbolAsyncCompletedDelegate(orderState.UpdatePosition);
                        var dataFeed = StrategyOrderPanel.FindDataFeed(EffectiveOrdersSymbol, 286, 264);
                        if (dataFeed is IDataFeed)
                            orderState.OrderId = dataFeed.GetOpenPositionBySymbolAsync(EffectiveOrdersSymbol, callback);
                        // RemoveCompletedOrders runs whether or not a position request was
                        // started.
                        RemoveCompletedOrders();
                        return;
                    }
                case 1029:
                    {
                        RealMarketOrder order;
                        // Each dequeued order updates the order chart with its id, filled quantity
                        // and price, in queue order, and null entries are skipped.
                        while (objectProperties.PendingOrders.TryDequeue(out order))
                        {
                            if (order != null)
                                chartHost.orderChart.ModifyOrder(Resources.ctlSidebarAlerts.GetOrderId(order, 444, 'Ǣ'), StrategySettingsControl.GetFilledQuantity(order, 477, 'ǩ'), AlertSettingsForm.GetOrderPrice(order, 49, 111));
                        }
                        return;
                    }
                case 1030:
                    {
                        // The flag is true when the integer taken from the message parameter is
                        // nonzero, and that one value is passed for every order drained below.
                        bool flag = Resources.CtlPriceStyleCandlesFootprint.HandleToInt(TradeState.ReadMessageParam(ref m, 229, 144), 785, 800) != 0;
                        RealMarketOrder order;
                        while (pendingOrders.TryDequeue(out order))
                        {
                            if (order != null)
                            {
                                // The session is looked up per order; a cast that fails yields a
                                // null host, which is still passed on to RealIndicatorController_SignalEv.
                                var host = GetSession(Resources.ctlSidebarAlerts.GetOrderId(order, 777, '\u0357'));
                                RealIndicatorController_SignalEv(host, StrategySettingsControl.GetFilledQuantity(order, 459, 'ǿ'), AlertSettingsForm.GetOrderPrice(order, 875, 821), flag, order.FilledQuantitySecondCurrency);
                            }
                        }
                        return;
                    }
                // Cases 1031 to 1033 reach the price chart's strategy through null-conditional
                // access, so a missing host, chart or strategy makes the message do nothing.
                case 1031:
                    chartHost?.priceChart?.Strategy?.ProcessPendingJob();
                    return;
                case 1032:
                    chartHost?.priceChart?.Strategy?.FlushProgress();
                    return;
                case 1033:
                    chartHost?.priceChart?.Strategy?.PrepareRowSelection();
                    return;
                case 1034:
                    {
                        Tuple<Guid, BarSerie> item;
                        // Each item pairs a Guid with a BarSerie and is applied through
                        // ApplyChartSelection; null items are skipped.
                        while (barSeriesQueue.TryDequeue(out item))
                        {
                            if (item != null)
                                ApplyChartSelection(item.Item1, item.Item2);
                        }
                        return;
                    }
                case 1035:
                    SyncOpenPositionOrders();
                    return;
                case 1036:
                    {
                        while (dividendQueue.TryDequeue(out var dividends))
                        {
                            if (dividends != null)
                                HandleDividends(dividends);
                        }
                        return;
                    }
                case 1037:
                    {
                        // Queued bar-series arguments are replayed through OnBarSeriesImported
                        // with a null sender.
                        while (barSeriesCompletedQueue.TryDequeue(out var args))
                        {
                            if (args != null)
                                OnBarSeriesImported(null, args);
                        }
                        return;
                    }
                case 1038:
                    {
                        // Templates from objectProperties are applied through ApplyChartTemplate
                        // with a final argument of true. Those in templateQueue, handled by case
                        // 1039, go through ApplyTemplate instead.
                        while (objectProperties.PendingTemplates.TryDequeue(out var template))
                        {
                            if (template != null)
                                ApplyChartTemplate(template.Item1, template.Item2, template.Item3, true);
                        }
                        return;
                    }
                case 1039:
                    {
                        while (templateQueue.TryDequeue(out var template))
                        {
                            if (template != null)
                                ApplyTemplate(template.Item1, template.Item2, template.Item3);
                        }
                        return;
                    }
                case 1040:
                    {
                        // Set(null) is called and its result is used only when it is a Tuple of
                        // two bools. Cases 1046, 1047 and 1050 follow the same pattern with their
                        // own types, so a result of any other type, or null, does nothing.
                        if (objectProperties.FlagPair.Set(null) is Tuple<bool, bool> flags)
                            RedrawOpenPositionLine(flags.Item1, flags.Item2);
                        return;
                    }
                case 1041:
                    // busyFlag.Value is read when the message is handled, not when it was posted.
                    ApplyChartStyles(busyFlag.Value);
                    return;
                case 1042:
                    NotifyChartChanged();
                    return;
                case 1043:
                    {
                        while (pendingPriceUpdates.TryDequeue(out var update))
                        {
                            if (update != null)
                                RealIndicatorController_SignalEv(update.Item1, update.Item2, update.Item3, update.Item4, update.Item5);
                        }
                        return;
                    }
                case 1044:
                    {
                        while (feedOrderQueue.TryDequeue(out var feedOrder))
                        {
                            if (feedOrder != null)
                                ProcessOrder(feedOrder.Item1, feedOrder.Item2);
                        }
                        return;
                    }
                case 1045:
                    AssignPL();
                    return;
                case 1046:
                    {
                        if (objectProperties.ValueTriple.Set(null) is Tuple<double, double, double> values)
                            RunOptimizationLoop(values.Item1, values.Item2, values.Item3);
                        return;
                    }
                case 1047:
                    {
                        if (PriceBounds.Set(null) is Tuple<double, double, double> bounds)
                            OptimizeAndWait(bounds.Item1, bounds.Item2, bounds.Item3);
                        return;
                    }
                case 1048:
                    chartHost?.orderChart?.Controller?.UpdateProfitDisplay();
                    return;
                case 1050:
                    {
                        if (objectProperties.SharedState.Set(null) is ChartStyleOptions options)
                            ApplyChartSettings(options);
                        return;
                    }
                case 1051:
                    UpdatePanelScales();
                    return;
                case 1052:
                    // The panel index passed to ShiftPanelsAbove is the integer taken from the
                    // message parameter.
                    ShiftPanelsAbove(Resources.CtlPriceStyleCandlesFootprint.HandleToInt(TradeState.ReadMessageParam(ref m, 477, 424), 565, 516));
                    return;
                case 1053:
                    {
                        while (objectProperties.PendingNames.TryDequeue(out var name))
                        {
                            // Names that IsNullOrEmptyText reports as empty are skipped. For every
                            // other name a drawing object is built and attached to the panel index
                            // that BuildDrawingObject returns.
                            if (ImbalanceStyleEditor.IsNullOrEmptyText(name, 46, 95))
                                continue;
                            var drawing = BuildDrawingObject(name, out int panelIndex);
                            AttachDrawingObject(name, drawing, panelIndex);
                        }
                        return;
                    }
                case 1054:
                    {
                        // Unlike the other queues, dequeued session ids get no null check before
                        // RemoveSession.
                        while (objectProperties.PendingIds.TryDequeue(out var sessionId))
                            RemoveSession(sessionId);
                        return;
                    }
                case 1055:
                    OnStatusTimerTick(this, EventArgs.Empty);
                    return;
                case 1056:
                    RefreshStockChart();
                    return;
                case 1057:
                    // Case 1057 reads WParam and case 1058 reads LParam, each as a 32-bit integer.
                    ShiftVisibleRecords(m.WParam.ToInt32());
                    return;
                case 1058:
                    ApplyColoredAreas(m.LParam.ToInt32());
                    return;
                case 1059:
                    StockChartX1.RecalculateYScales();
                    return;
                default:
                    base.WndProc(ref m);
                    return;
            }
        }

        /// <summary>
        /// Switches the shown symbol: it saves the order chart, stops the refresh timer and halts
        /// the running strategy before loading the new selection. The save can cancel the switch,
        /// and errors are logged instead of being thrown.
        /// </summary>
        public virtual void ChangeChartSelection(ChartSelection cs, bool notifyGroup = false)
        {
            // selectionState holds this control as its Owner and later the id of the open-position
            // request. Its ApplyPosition method receives that request's completion.
            var selectionState = new ChartSelectionState();
            selectionState.Owner = this;
            try
            {

                // With FixedSettings set, or a null selection, the method returns before anything
                // is saved or changed.
                if (FixedSettings) return;
                if (cs == null) return;
                // Both strategy checks are read before the save. So currentchange reflects whether
                // the price chart had a strategy name when the switch began, and only then is
                // SetRunning(false) called below.
                var currentchange = !ImbalanceStyleEditor.IsNullOrEmptyText(chartHost.priceChart.GetStrategyName(), 398, 511);
                var lastchange = !ImbalanceStyleEditor.IsNullOrEmptyText(chartHost.orderChart.GetStrategyName(), 673, 720);

                if (lastchange)
                {
                    // A failed or declined save aborts the switch and drops any kept template
                    // before the symbol, the strategy or the refresh timer is touched, so the
                    // current symbol stays shown with its strategy running and its timer on.
                    if (chartHost.orderChart.SaveChart(true) == false)
                    {
                        AutoApplyTemplate = null;
                        return;
                    }
                }
                // Passing Timeout.Infinite as both due time and period stops further callbacks
                // without disposing the timer.
                if (objectProperties.RefreshTimer != null)
                    objectProperties.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);

                chartHost.SetSelectedSymbol(cs != null ? cs.SymbolSelection : null);
                // The template is taken only when a previous selection exists, and it is read
                // before ApplySelection loads the new symbol.
                if (currentSelection != null)
                    AutoApplyTemplate = GetChartTemplate(true);

                if (currentchange)
                    chartHost.priceChart.SetRunning(false);
                // The stored open position is cleared before the new request is made, so no
                // position from the previous symbol remains until ApplyPosition runs.
                openPosition.Value = null;
                // A set OrdersSymbolSelection takes priority over the newly selected symbol for
                // the position lookup.
                var tick = OrdersSymbolSelection ?? cs.SymbolSelection;
                var dataFeed = StrategyOrderPanel.FindDataFeed(tick, 256, 278);
                if (dataFeed is IDataFeed)
                {
                    selectionState.TradeId = Guid.Empty;
                    var d = new OnGetOpenPositionBySymbolAsyncCompletedDelegate(selectionState.ApplyPosition);

                    selectionState.TradeId = dataFeed.GetOpenPositionBySymbolAsync(tick, d);
                }
                // The ChartSelection passed in is changed in place, so the caller's object also
                // has its FirstBarDateTime reset.
                cs.FirstBarDateTime = DateTime.MinValue;
                ApplySelection(cs, null);
                // selectionChanged handlers run after ApplySelection returns and before any resize
                // of the volume panel.
                selectionChanged?.Invoke(this, EventArgs.Empty);

                // When the two values read for the last panel are equal and the selection uses
                // volume, that panel's Y1 is set to 80 percent of the chart height, truncated. For
                // a Height of 601 it becomes (int)480.8, which is 480.
                if (Resources.frmSelectChart.GetPanelTop(StockChartX1, StockChartX1.PanelCount - 1, 781, '\u0328') == VolumeOverlayPanel.GetPanelY2Value(StockChartX1, StockChartX1.PanelCount - 1, 'ʖ', 695))
                {
                    if (cs.UseVolume)
                        StockChartX1.SetPanelY1(StockChartX1.PanelCount - 1, (int)(StockChartX1.Height * 0.8));
                }

                // ApplySymbolSelection is called only when the caller asks for it, after the local
                // switch has finished.
                if (notifyGroup)
                    ApplySymbolSelection(cs.SymbolSelection);

            }
            catch (Exception err)
            {
                // An exception from any step above is logged and not rethrown, so steps already
                // taken, such as stopping the timer or halting the strategy, stay in effect.
                zalneBex.Logger.Main.Error(err);
            }


        }

        /// <summary>
        /// Stops refreshTimer and then sends message 1025 so that the line-study check in WndProc
        /// runs before this method returns. It does nothing once the control is disposed, has no
        /// handle, or Closing is set.
        /// </summary>
        private void StopTimers(object a)
        {
            try
            {
                if (this == null || IsDisposed == true || !IsHandleCreated || Closing.Value) return;
                if (refreshTimer != null)
                    refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                // SendMessage blocks until the window procedure has handled the message, unlike a
                // posted message.
                UIExtensions.SendMessage(ChartHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception err)
            {
                zalneBex.Logger.Main.Error(err);
            }
        }

    }
}
