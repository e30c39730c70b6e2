/*
 * Manages one chart source's connection to its data feed. SubscribeAndStart wires feed events,
 * subscribes market depth and starts a history context, while StopAndUnsubscribe undoes those
 * steps. m_historicalContextID is the shared state between the two: Guid.Empty means no history
 * context is running, and IsHistoryActive reads exactly that. The same feed lookup also drives the
 * chart title, the minimum tick and the market order panel. Every method catches its own
 * exceptions, logs them and returns a fallback value.
 */
#region Imports

using App.Charting;
using DataFeed.Resources.Forms;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed.ChartSources;
using DataFeed.Selections;

#endregion

namespace DataFeed.ChartSources
{
    public partial class SingleAsset : IChartSource
    {
        #region Virtual

        /// <summary>
        /// Builds the title from the symbol name, periodicity and interval, then may put up to two
        /// prefixes in front of it; the later prefix lands in front of the earlier one. It returns
        /// an empty string when there is no selection or when any step throws.
        /// </summary>
        private string BuildChartTitle()
        {
            try
            {
                #region Checks

                if (Selection2 == null)
                    return string.Empty;

                if (Selection2.SymbolSelection == null)
                    return string.Empty;

                #endregion

                var chartTitle = ChartSelection.GetChartTitle(
                                                                Selection2.SymbolSelection.Name, 
                                                                Selection2.Periodicity, 
                                                                Selection2.Interval);

                // When the value read from cancelOrdersState.Active passes, a resolved text is put
                // in front of the base title.
                if (FrmOrderConfirmation.ReadBool(cancelOrdersState.Active, 673, 709))
                    chartTitle = FrmSelectDatafeedMultiple.ResolveString(2139519025, typeof(ChartOrderParameters.CancelOrderHandler), 5, null) + chartTitle;

                #region Open position

                var orderManager = AvailableDataFeeds.GetByChartSelection(Selection2);

                // Without a feed there is no position lookup, so the title keeps only the earlier
                // prefix, if any.
                if (!(orderManager is IDataFeed)) return chartTitle;

                var position = orderManager.GetOpenPositionBySymbol(Selection2.SymbolSelection);

                if (!(position is OpenPosition)) return chartTitle;

                // Only a flat position is skipped; short positions (negative quantity) still get
                // the prefix.
                if (position.Quantity == 0) return chartTitle;

                return ChartPriceEditor.ResolveAssemblyString(0, null, null, 1947107685) + chartTitle;

                #endregion
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the feed's minimum tick for the current symbol, priced at last. If there is no
        /// selection, no feed, or an exception, it returns 0.001.
        /// </summary>
        private double GetMinimumTick(double last = Double.NaN)
        {
            try
            {
                #region Checks

                if (Selection2 == null) return 0.001;

                if (Selection2.SymbolSelection == null) return 0.001;

                #endregion

                var orderManager = AvailableDataFeeds.GetBySymbolSelection(Selection2.SymbolSelection);

                if (!(orderManager is IDataFeed)) return 0.001;

                if (!ControlHelper.ValidatePrice(last, 951, 988))
                {
                    // When the caller's price fails validation, the bar series' last price is the
                    // starting point. With no series it is 0, for example right after
                    // StopAndUnsubscribe clears barSerie.
                    last = barSerie != null ? barSerie.GetLastPrice() : 0d;

                    #region Last from Tick

                    var tick = TickCache.GetCurrentSnapshot(Selection2.SymbolSelection);

                    if (tick != null)
                    {
                        // The snapshot's last price is preferred and its bid/ask average is the
                        // fallback. Either one replaces the bar price only if it validates.
                        var lastDouble = tick.TryGetLast();

                        if (!ControlHelper.ValidatePrice(lastDouble, 217, 178))
                            lastDouble = tick.TryGetBidAskAverage();

                        if (ControlHelper.ValidatePrice(lastDouble, 466, 441))
                            last = lastDouble;
                    }

                    #endregion
                }

                return orderManager.GetMinTick(Selection2.SymbolSelection, last);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return 0.001;
            }
        }

        /// <summary>
        /// Always tears down first, so a repeated call does not attach the feed handlers twice. A
        /// failed teardown aborts the start and returns false.
        /// </summary>
        private bool SubscribeAndStart()
        {
            try
            {
                if (!StopAndUnsubscribe()) return false;

                var symbolSelection = GetSymbolSelection();

                if (symbolSelection == null) return false;

                var orderManager = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);

                if (!(orderManager is IDataFeed)) return false;

                orderManager.OnUpdateMarketDepth += OnUpdateMarketDepthHandler;
                orderManager.OnOrderStatusNotification += HandleOrderStatus;
                orderManager.OnPortfolioChanged += new PortfolioChangedDelegate(UpdatePortfolio);
                orderManager.SubscribeMarketDepth(symbolSelection, 5, null);

                // StopAndUnsubscribe clears only the Depth of this state, not this Active flag.
                cancelOrdersState.Active.SetValue(true);

                // re-init guid
                m_historicalContextID = Guid.NewGuid();

                // A fresh ID is made on each start, so StopAndUnsubscribe stops exactly this
                // context. The handlers are attached before Start is called.
                var context = new HistoryContextEvents();

                context.OnDataAvailable += OnHistoricalDataAvailableHandler;
                context.OnNewQuote += HandleTickUpdate;
                context.OnBarClose += HandleBarClose;
                context.OnBarsUpdated += HandleBarsUpdated;

                HistoryContextManager.Start(m_historicalContextID,
                    Selection2,
                    context);

                // Symbols is looked up through its own feed, which may differ from the main
                // symbol's feed. If no feed is found, the subscription is silently skipped.
                if (Symbols != null)
                    AvailableDataFeeds.GetBySymbolSelection(Symbols)?
                        .Subscribe(Symbols, true, true, null);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Reverses SubscribeAndStart step by step. The feed is found again through
        /// GetSymbolSelection, so it must still return the symbol used at subscribe time for the
        /// handlers to be detached from the right feed. It returns true even when nothing was
        /// subscribed.
        /// </summary>
        private bool StopAndUnsubscribe()
        {
            try
            {
                var symbolSelection = GetSymbolSelection();

                if (symbolSelection != null)
                {
                    var orderManager = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);

                    if (orderManager is IDataFeed)
                    {
                        orderManager.OnUpdateMarketDepth -= OnUpdateMarketDepthHandler;
                        orderManager.OnOrderStatusNotification -= HandleOrderStatus;
                        orderManager.OnPortfolioChanged -= UpdatePortfolio;
                        orderManager.UnSubscribeMarketDepth(symbolSelection);
                    }
                }

                if (m_historicalContextID != Guid.Empty)
                {
                    // Only a started context is stopped. Resetting the ID to Empty makes
                    // IsHistoryActive false and keeps a second stop from reaching
                    // HistoryContextManager.
                    HistoryContextManager.Stop(m_historicalContextID);

                    m_historicalContextID = Guid.Empty;
                }

                if (this.Symbols != null)
                {
                    var orderManagerLocal
                        = AvailableDataFeeds.GetBySymbolSelection(this.Symbols);

                    if (orderManagerLocal != null) orderManagerLocal.UnSubscribe(this.Symbols);
                }

                // Clears the per-subscription state, so the next start begins without old bars or
                // depth.
                barSerie = null;
                threadSafeFlag.SetValue(false);
                cancelOrdersState.Depth = null;

                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        internal bool IsHistoryActive()
        {
            return m_historicalContextID != Guid.Empty;
        }

        /// <summary>
        /// Shows the feed's market order panel for the given side at autoPosition inside parent.
        /// When called off the parent's UI thread, it runs orderControlArgs.CreateOrderControl on
        /// that thread through Invoke and returns at once. Failures are only logged.
        /// </summary>
        private void AddMarketOrderControl(Side side,
                                           Control parent,
                                           Point autoPosition,
                                           Action<RealMarketOrder> action)
        {
            var orderControlArgs = new OrderControlArgs();
            orderControlArgs.Owner = this;
            orderControlArgs.Side = side;
            orderControlArgs.Parent = parent;
            orderControlArgs.Location = autoPosition;
            orderControlArgs.OrderCallback = action;

            try
            {
                const int leftMargin = 4;

                var controlCleanup = new ControlCleanup();
                controlCleanup.Context = orderControlArgs;

                // Without a parent, nothing is shown and nothing is logged.
                if (orderControlArgs.Parent == null) return;

                if (orderControlArgs.Parent.InvokeRequired)
                {
                    orderControlArgs.Parent.Invoke(new MethodInvoker(orderControlArgs.CreateOrderControl));
                    return;
                }

                var symbolSelection = GetSymbolSelection();

                if (symbolSelection == null) return;

                var orderManager = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);

                if (!(orderManager is IDataFeed)) return;

                var quantity = 1.0;

                var position = orderManager.GetOpenPositionBySymbol(symbolSelection);

                // The default quantity is the size of the open position, for example a position of
                // -3 gives 3.
                if (position is OpenPosition)
                    quantity = Math.Abs(position.Quantity);

                // A flat position, or no position at all, falls back to one unit.
                if (quantity < Double.Epsilon) quantity = 1d;

                // The panel is kept on controlCleanup, whose cancel and submit handlers are
                // attached at the end.
                controlCleanup.Parameters = orderManager.GetChartMarketOrderParametersControl();

                var tradingMethodParametersControl = controlCleanup.Parameters;

                if (tradingMethodParametersControl == null) return;

                tradingMethodParametersControl.Initialize(symbolSelection, null, orderControlArgs.Side);
                tradingMethodParametersControl.Quantity = quantity;

                #region Locate RealMarket panel

                // Left and Top positions must be placed so that all control is displayed inside parent
                // Left must see the right pos of the parent

                var left = orderControlArgs.Location.X;

                var top = orderControlArgs.Location.Y;

                // Keeps the panel inside the parent's right edge with a 4 pixel margin. For
                // example, parent width 500, panel width 200 and X 400 gives 600 > 500, so left =
                // 500 - 200 - 4 = 296.
                if (left + tradingMethodParametersControl.Width > orderControlArgs.Parent.Width)
                {
                    left = orderControlArgs.Parent.Width - tradingMethodParametersControl.Width - leftMargin;
                }

                // Top must see the bottom pos of the parent
                if (top + tradingMethodParametersControl.Height > orderControlArgs.Parent.Height)
                {
                    // The same clamp is applied to the bottom edge with the same 4 pixel margin.
                    top = orderControlArgs.Parent.Height - tradingMethodParametersControl.Height - 4;
                }

                // Set RealMarket panel position
                tradingMethodParametersControl.Left = left;
                tradingMethodParametersControl.Top = top;

                orderControlArgs.Parent.Controls.Add(tradingMethodParametersControl);
                tradingMethodParametersControl.Visible = true;
                tradingMethodParametersControl.BringToFront();
                // Cancel removes the panel, and submit passes the order on through controlCleanup.
                tradingMethodParametersControl.OnCancelOrder += controlCleanup.RemoveControl;
                tradingMethodParametersControl.OnSubmitOrder += controlCleanup.SubmitRealOrder;

                #endregion
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        #endregion

    }
}
