/*
 * Handles data-feed callbacks for a depth-of-market control. Each handler returns early on missing
 * input or when the event's symbol doesn't match the control's current selection. Quote ticks
 * update stored bid, ask and last values. Market depth is cached in a field, and micro-chart ticks
 * go to their own holder. Portfolio and order changes for this control's symbol post window
 * messages to HWND instead of changing the grid here. The quote, depth and micro-chart handlers
 * log exceptions rather than letting them escape.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

using calneVo;
using beeBook;
using beeUI;
using zalneBex;
using SymbolManagerConnector2;

namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        protected virtual void OnNewQuoteHandler(Tick tick)
        {
            try
            {
                if (m_disposing)
                    return;

                if (IsDisposed)
                    return;

                if (Provider == null)
                    return;

                if (tick == null)
                    return;

                if (tick.SymbolSelection == null)
                    return;

                if (Provider.CompareRealtimeSymbols(tick.SymbolSelection, m_symbolSelection.Value) != 0)
                    return;

                // The incoming tick is handed to m_currentTick through TestAndSet with these two
                // lambdas.
                m_currentTick.TestAndSet(c => !c.IsEmpty, c => tick);

                // Each price is written only when its magnitude exceeds double.Epsilon, so a zero
                // field keeps the previous value. For example, a tick with bid 101.25 and ask 0
                // updates only CurrentTickBid.
                if (Math.Abs(tick.BidPrice) > double.Epsilon)
                    CurrentTickBid.Value = tick.BidPrice;

                if (Math.Abs(tick.AskPrice) > double.Epsilon)
                    CurrentTickAsk.Value = tick.AskPrice;

                if (Math.Abs(tick.Price) > double.Epsilon)
                    CurrentTickLast.Value = tick.Price;

            }
            catch (Exception e)
            {
                Logger.DFFendetix.Error(e);
            }
        }

        /// <summary>
        /// Tags a virtual grid row with its own index, but only for indices 0 through m_levels - 1.
        /// Rows outside that range keep whatever tag they had.
        /// </summary>
        private void SetGridRowTag(object sender, GridVirtualRowEventArgs e)
        {
            if (e != null && e.GridRow != null && e.Index >= 0 && e.Index < m_levels)
                e.GridRow.Tag = e.Index;
        }

        protected virtual void OnUpdateMarketDepthCaching(MarketDepth marketDepth)
        {
            try
            {
                if (m_disposing)
                    return;

                if (IsDisposed)
                    return;

                if (Provider == null)
                    return;

                if (marketDepth == null)
                    return;

                if (marketDepth.SymbolSelection == null)
                    return;

                if (Provider.CompareRealtimeSymbols(marketDepth.SymbolSelection, m_symbolSelection.Value) != 0)
                    return;

                // Only the latest matching snapshot is kept. Nothing is redrawn in this handler.
                m_marketDepth = marketDepth;

            }
            catch (Exception e)
            {
                Logger.DFFendetix.Error(e);
            }
        }

        protected void OnNewMicroChartQuote(Tick tick)
        {
            try
            {
                if (m_disposing)
                    return;

                if (IsDisposed)
                    return;

                if (tick == null)
                    return;

                if (tick.SymbolSelection == null)
                    return;

                if (SymbolSelection == null)
                    return;

                // The match uses the selection's own provider rather than the Provider property
                // used by the quote and depth handlers.
                IDataFeed provider = SymbolSelection.Provider;
                if ((provider != null) &&
                    (provider.CompareRealtimeSymbols(SymbolSelection, tick.SymbolSelection) == 0))
                {// Use last price for micro chart not to care about what the quote feed uses for last (mark)

                    // A last price below double.Epsilon is dropped. Unlike OnNewQuoteHandler, this
                    // also rejects negative prices.
                    if (tick.Price < double.Epsilon)
                        return;

                    // Sentinel times are replaced with the local current time. This changes the
                    // tick object itself, so other holders of the same tick see the new time.
                    if (tick.Time == DateTime.MinValue || tick.Time == DateTime.MaxValue)
                        tick.Time = DateTime.Now;

                    m_currentMicroChartTick.TestAndSet(c => !c.IsEmpty, c => tick);
                }

            }
            catch (Exception e)
            {
                Logger.DFFendetix.Error(e);
            }
        }

        protected virtual void OnPortfolioChanged(SymbolSelection symbol)
        {
            var mySymbol = m_symbolSelection.Value;
            if ((symbol == null) || (mySymbol == null) || (Provider == null) || (mySymbol.BrokerOrderParameters == null))
            {
                Logger.Main.Debug("CtlFutureDOM.OnPortfolioChanged error: BrokerOrderParameters == null");
                return;
            }

            // For this control's own order symbol, a WM_UPDATE_PORTFOLIO message is posted and the
            // handler stops. The account lookup below is not reached in that case.
            if (Provider.CompareOrderSymbols(symbol, m_symbolSelection.Value) == 0)
            {
                UIExtensions.PostMessage(HWND, WM_UPDATE_PORTFOLIO, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // For any other symbol, the account label only feeds the debug log. It comes from the
            // symbol's parameters, falling back to its provider's GetAccountString when blank.
            string accountLabel = symbol.BrokerOrderParameters != null
                                  ? symbol.BrokerOrderParameters.AccountString
                                  : "";
            if (string.IsNullOrWhiteSpace(accountLabel))
            {
                var parent = symbol.Provider;
                if (parent != null)
                    accountLabel = parent.GetAccountString(symbol.BrokerOrderParameters);
            }

            // As a side effect, a blank AccountString on this control's own parameters is filled
            // from Provider.
            if (string.IsNullOrWhiteSpace(mySymbol.BrokerOrderParameters.AccountString))
                mySymbol.BrokerOrderParameters.AccountString = Provider.GetAccountString(mySymbol.BrokerOrderParameters);

            Logger.Main.DebugFormat("CtlFutureDOM.OnPortfolioChanged S1:{0} from SymbolS1:{1}[{2}] GAS:{3}..",
                mySymbol.Identifier, mySymbol.BrokerOrderParameters.AccountString, symbol.Identifier, accountLabel);
        }

        #region IDataFeed event handlers

        protected virtual void OnOrderStatusNotification(IDataFeed sender, RealMarketOrder status)
        {
            // Drop if not a single order status
            SingleRealMarketOrder order = status as SingleRealMarketOrder;
            if (order == null)
                return;

            SymbolSelection mySymbol = m_symbolSelection.Value;
            SymbolSelection orderSymbol = order.SymbolSelection;

            // When the order carries no symbol, the symbol from its originating request is used
            // instead.
            if (orderSymbol == null && order.OrderRequest != null && order.OrderRequest.SymbolSelection != null)
                orderSymbol = order.OrderRequest.SymbolSelection;

            if (orderSymbol == null || mySymbol == null)
                return;

            // This is a reference comparison, not CompareOrderSymbols. A different SymbolSelection
            // instance for the same instrument does not post WM_UPDATE_PENDING_QTY.
            if (orderSymbol == mySymbol)
                UIExtensions.PostMessage(HWND, WM_UPDATE_PENDING_QTY, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion
    }
}
