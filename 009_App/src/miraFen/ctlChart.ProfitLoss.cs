/*
 * Handles order placement, profit and loss, and order cancellation for the chart control.
 * ConfirmAndPlaceOrder checks the strategy names and the quantity before placing a market order.
 * CalculatePL runs a backtest over the chart's stored orders, keeps net profit in
 * objectProperties.Threshold and open profit in lastPrice under syncRoot, and then updates Ratio
 * and calls OptimizeAndWait. AssignPL later reads those two cached values back, unless a host
 * chart's strategy name supplies the figures, and passes them to StockChartX1.SetPLValues.
 * AssignPL does its work only on the thread whose managed id equals pendingCount; on any other
 * thread it sends a window message instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using fenviLin;
using calneVo;
using zalneBex;
using DataFeed;
using Order = fenviLin.TradingObjects.Order;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// The order is refused, with a message, when the helper reports either host chart's
        /// strategy name as not empty. The price argument defaults to 0 and is passed on unchanged
        /// to PlaceMarketOrder.
        /// </summary>
        private bool ConfirmAndPlaceOrder(object sender, OrderRequest request, double price = 0d)
        {
            if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(this.chartHost.priceChart.GetStrategyName(), 433, 448) ||
                !ImbalanceStyleEditor.IsNullOrEmptyText<string>(this.chartHost.orderChart.GetStrategyName(), 885, 772))
            {
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText007(), Resources.ctlChart.LocalizedText006(), true, null, 'g', 59);
                return false;
            }
            // Only an exact zero is refused here. Any other value, including a negative one, goes
            // on to placement.
            if (request.Quantity == 0d)
            {
                Resources.CtlPriceSyleTPOOther.LogError<Logger, object>(ChartSettingsForm.GetLogger(676, '˗'), Resources.ctlChart.LocalizedText004(), '*', 11);
                ChartOptionsPanel.ShowTaskErrorForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText005(), Resources.ctlChart.LocalizedText001(), true, null, 'ū', 355);
                return false;
            }
            // When confirmation is disabled, the request is marked as already confirmed. Otherwise
            // Confirmed keeps whatever value the caller gave it.
            if (IsConfirmationDisabled())
                request.Confirmed = true;
            Guid orderId = this.PlaceMarketOrder(request, true, price);
            // An empty Guid means no order was placed. The method then returns false, as its
            // other refusals do, and a placed order returns true.
            if (Resources.ctlChart.GuidsEqual(orderId, Guid.Empty, 'Ɨ', 'Ǿ'))
            {
                Logger.Main.Error(Resources.ctlChart.LocalizedText002());
                return false;
            }
            var message = string.Format(Resources.ctlChart.LocalizedText003(), this.Title, orderId.ToString());
            Logger.Main.Info(message);
            return true;
        }

        /// <summary>
        /// The object parameter fits a timer or thread-pool callback, and the state argument is
        /// ignored. The open-position line is redrawn before styles are applied and the symbol is
        /// refreshed.
        /// </summary>
        private void RefreshOpenPosition(object state)
        {
            this.RedrawOpenPositionLine(false, true);
            this.ApplyChartStyles(true);
            this.RefreshDisplaySymbol();
        }

        /// <summary>
        /// Copying the handler to a local means that an unsubscribe between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        private void OnStateChanged(object sender, EventArgs args)
        {
            var handler = this.objectProperties.LoadHandler;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Manual zoom is cleared before ChartDisposing is raised, so subscribers already see
        /// IsManualZoom as false.
        /// </summary>
        private void OnZoomReset(object sender, EventArgs args)
        {
            this.IsManualZoom = false;
            var handler = this.ChartDisposing;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        private void OnEmptyHandler(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Threshold and lastPrice are zeroed first, so every early false return, and every failed
        /// backtest, leaves zero profit for AssignPL to show. The method returns false only when
        /// the control is unusable or no order qualifies.
        /// </summary>
        protected bool CalculatePL()
        {
            lock (this.syncRoot)
            {
                this.objectProperties.Threshold = 0d;
                this.lastPrice = 0d;
            }
            if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 355, 'Ũ') ||
                Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, '\u0093', 230) ||
                Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(this.Closing, 319, 266))
                return false;
            var orders = new List<Order>();
            try
            {
                // Orders are taken in Data_Generazione_Segnale order, and a new Order is built
                // from each stored one. An order is kept only if its value and the absolute value
                // of its quantity exceed double.Epsilon, so a quantity of -2 passes. An exception
                // during the loop is logged, and the orders gathered before it are still used.
                foreach (KeyValuePair<Guid, Order> pair in this.objectProperties.OrdersById.OrderBy(entry => entry.Value.Data_Generazione_Segnale))
                {
                    var order = new Order(pair.Value);
                    if (ChartSelectionExtensions.GetOrderValue<Order>(order, 551, 548) > double.Epsilon &&
                        Resources.chartSignal.ComputeAbsoluteValue(LastPriceLineSettingsForm.GetQuantity<Order>(order, 47, 75), 391, 'Ǜ') > double.Epsilon)
                        orders.Add(order);
                }
            }
            catch (Exception ex)
            {
                SignalColorSettingsPanel.LogError<Logger, Exception>(ChartSettingsForm.GetLogger(588, 'ȿ'), ex, 809, '\u0327');
            }
            if (orders.Count < 1)
                return false;
            // The control checks are repeated after collection, so a chart that was closed or
            // disposed meanwhile stops before the backtest.
            if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 862, '͕') ||
                Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'ȹ', 588) ||
                Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(this.Closing, 7, 50))
                return false;
            var selection = this.GetChartSelection();
            TimeFrame timeFrame = ChartSelectionExtensions.ToTimeFrame(selection);
            var tester = new BackTester(Resources.chartSignal.DecodeStringFromTable(7, 132091833, '@'), 100000d, 1d, 0d);
            // The backtest gets one data series, the bar series cut to the current chart
            // selection, and the filtered orders.
            tester.DataSeries.Add(ChartSelectionExtensions.ToSerie(this.objectProperties.BarSeries, selection));
            tester.Orders = orders;
            object results;
            try
            {
                // Any exception from the run leaves results null. All four figures then stay 0,
                // and the method continues as if the position were flat.
                results = PointAndFigureSettingsPanel.RunBackTest<BackTester, string, string>(tester, Resources.chartSignal.DecodeStringFromTable(2, 132091836, 'ñ'), this.EffectiveOrdersSymbol.Symbol, timeFrame,
                    // Other versions' enum names, pointed at this version's members of the same meaning: SingleRun -> ByExecutedOrders (a run over the chart's orders), OrdersOnly -> CalcoliBase (the basic figures read below).
                    ItaretionMethod.ByExecutedOrders, this.objectProperties.SessionId, BeckTestEngineOptions.CalcoliBase, 'ɫ', 520);
            }
            catch
            {
                results = null;
            }
            double netProfit = 0.0;
            double openPL = 0.0;
            double quantity = 0.0;
            double averagePrice = 0.0;
            // Each figure is the last element of its result series, that is, its value at the end
            // of the run.
            if (results is BackTestResults)
                netProfit = (results as BackTestResults)._001_1_TotalNetProfit[(results as BackTestResults)._001_1_TotalNetProfit.Count - 1];
            if (results is BackTestResults)
                openPL = (results as BackTestResults)._002_1_OpenPositionPL[(results as BackTestResults)._002_1_OpenPositionPL.Count - 1];
            if (results is BackTestResults)
                quantity = (results as BackTestResults)._000_1_QuantitaTOTInPortafoglio[(results as BackTestResults)._000_1_QuantitaTOTInPortafoglio.Count - 1];
            if (results is BackTestResults)
                averagePrice = (results as BackTestResults)._000_2_PrezzoMedioDiCarico[(results as BackTestResults)._000_2_PrezzoMedioDiCarico.Count - 1];
            lock (this.syncRoot)
            {
                this.objectProperties.Threshold = netProfit;
                this.lastPrice = openPL;
            }
            // With no position (absolute quantity below epsilon), Ratio is reset to 0, and
            // OptimizeAndWait is not called.
            if (Resources.chartSignal.ComputeAbsoluteValue(quantity, 220, '\u0080') < double.Epsilon)
            {
                OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(this.objectProperties.Ratio, 0d, 'ó', 163);
                return true;
            }
            // A zero average price returns without changing Ratio.
            if (averagePrice < double.Epsilon)
                return true;
            // A new high of open profit raises Ratio and triggers OptimizeAndWait. For example,
            // with Ratio at 50 and openPL at 80, Ratio becomes 80.
            if (openPL > this.objectProperties.Ratio.Value)
            {
                this.objectProperties.Ratio.Value = openPL;
                this.OptimizeAndWait(openPL, quantity, averagePrice);
                return true;
            }
            // Below the high, nothing changes while a valid trailing stop is still covered and
            // either already has an order or the object is busy. For example, Ratio 80, openPL 60,
            // Amount 40 and an order id set leaves Ratio at 80.
            if (this.trailingStop.IsValid() && openPL >= this.trailingStop.Amount &&
                (this.trailingStop.OrderID != Guid.Empty || this.objectProperties.IsBusy.Value))
                return true;
            // Otherwise Ratio drops to the current open profit. For example, openPL 30 under
            // Amount 40 sets Ratio to 30 and calls OptimizeAndWait.
            this.objectProperties.Ratio.Value = openPL;
            this.OptimizeAndWait(openPL, quantity, averagePrice);
            return true;
        }

        public void AssignPL()
        {
            if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 178, '¹') ||
                Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'ȑ', 612) ||
                Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(this.Closing, 983, 994))
                return;
            try
            {
                // On a thread other than the one recorded in pendingCount, a message is sent to
                // the chart's window handle instead, and nothing is computed here.
                if (this.pendingCount != Thread.CurrentThread.ManagedThreadId)
                {
                    Resources.frmOptimizeParameter.SendWindowMessage(this.ChartHandle, 1045u, IntPtr.Zero, IntPtr.Zero, 171, '\u009B');
                    return;
                }
                double profit = 0d;
                double openProfit = 0d;
                // The order chart's strategy is checked first, then the price chart's, which
                // supplies ReadMinimumPrice and ReadMaximumPrice as the two values. Without
                // either, the cached CalculatePL values are read under the same lock that wrote
                // them.
                if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(this.chartHost.orderChart.GetStrategyName(), 480, 401))
                {
                    profit = this.chartHost.orderChart.GetNetProfit();
                    openProfit = this.chartHost.orderChart.GetOpenProfit();
                }
                else if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(this.chartHost.priceChart.GetStrategyName(), 500, 389))
                {
                    profit = this.chartHost.priceChart.ReadMinimumPrice();
                    openProfit = this.chartHost.priceChart.ReadMaximumPrice();
                }
                else
                {
                    lock (this.syncRoot)
                    {
                        profit = this.objectProperties.Threshold;
                        openProfit = this.lastPrice;
                    }
                }
                // Casting double to decimal throws OverflowException for NaN, infinity or
                // out-of-range values. Such a throw is caught below and logged, and the display is
                // left unchanged.
                this.StockChartX1.SetPLValues(this.objectProperties.CurrentId.Value, (decimal)profit, (decimal)openProfit);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// The data feed is looked up on the calling thread, and CancelAllOrders then runs on the
        /// thread pool. The task is not awaited, so this returns at once, and any exception inside
        /// the task is not observed here.
        /// </summary>
        private void RunOnBackground(Action onComplete)
        {
            Task.Run(new Action(new CancelAllOrdersHandler
            {
                Chart = this,
                OnComplete = onComplete,
                DataFeed = StrategyOrderPanel.FindDataFeed<SymbolSelection>(this.EffectiveOrdersSymbol, 963, 981)
            }.CancelAllOrders));
        }
    }
}
