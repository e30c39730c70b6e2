/*
 * Handles symbol selection changes and incoming realtime data for the book control.
 * SetSelectionList and SetMicroChartSymbol pass a pending NewSelectionData to m_newSelection, and
 * INT_ChangeChartSelection later takes it, disconnects, applies the symbol and reconnects if
 * needed. The tick and market depth handlers keep only data whose symbol the data feed matches to
 * m_symbolSelection, then update the cached ask, bid and last values or the stored depth. The
 * microchart handler matches against MicroChartSymbol using that symbol's own feed. A portfolio
 * event for the displayed order symbol is posted as a window message, and the three quote handlers
 * log exceptions rather than rethrowing them.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using beeUI;
using DataFeedUI;
using calneVo;
using beeBookDX.Resources;

namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        public override void SetSelectionList(List<SymbolSelection> list)
        {
            NewSelectionData n = new NewSelectionData() { SelectionList = list };
            // The test always passes, so any pending request is replaced by one carrying only the
            // new list.
            m_newSelection.TestAndSet(m => true, existing => n);
        }

        /// <summary>
        /// Rebuilds the list from the combo items and skips any item that is not a beeUI.ComboItem
        /// or whose Value is not a SymbolSelection.
        /// </summary>
        public override List<SymbolSelection> GetSelectionList()
        {
            List<SymbolSelection> list = new List<SymbolSelection>();

            foreach (var v in cmbStrumento.Items)
            {
                beeUI.ComboItem item = v as beeUI.ComboItem;
                if (item == null)
                    continue;
                SymbolSelection ss = item.Value as SymbolSelection;
                if (ss == null)
                    continue;
                list.Add(ss);
            }
            return list;
        }

        public override void SetMicroChartSymbol(SymbolSelection microChartSymbol)
        {
            NewSelectionData n = new NewSelectionData() { MicroChartSelection = microChartSymbol };
            // As in SetSelectionList, a later call overwrites an earlier pending request instead
            // of merging with it.
            m_newSelection.TestAndSet(m => true, existing => n);
        }

        protected virtual bool INT_ChangeChartSelection()
        {
            NewSelectionData n = null;
            // The producer copies the stored request into n and returns null, so a request that
            // passes the non-null test is taken and cleared in one step.
            m_newSelection.TestAndSet(m => m != null, existing => { n = existing; return null; });

            if (n == null)      //Update input has not been changed
                return false;

            if (n.Symbol == null)
                return false;

            try
            {
                // The connection state is read before Disconnect, because after that call
                // IsConnected no longer tells whether to reconnect.
                bool wasConnected = IsConnected;
                Disconnect();
                Refresh();
                Refresh();

                ApplySymbolSelection(n.Symbol);
                MicroChartSymbol = n.MicroChartSelection;

                txtPrice.SetupSymbol(n.Symbol, n.Last);
                Refresh();
                Refresh();

                // A feed that was live before the switch is reconnected, and AutoConnect can open
                // a connection that was closed.
                if (wasConnected || n.AutoConnect)
                {
                    Connect();  //Connette

                    this.Invalidate();                      //Repaint book
                    this.Update();
                }

                // Seeds the last price from the request so the book has a value before the first
                // tick of the new symbol arrives.
                CurrentTickLast.Value = n.Last;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            // Returns true whenever a request with a symbol was taken, even if the switch threw,
            // since the exception is only logged.
            return true;
        }

        protected virtual void OnNewQuoteHandler(Tick tick)
        {
            try
            {
                // Ticks can arrive while the control is being torn down, so all three disposal
                // states are checked before touching any member.
                if (m_disposing)
                    return;

                if (IsDisposed)
                    return;

                if (Disposing)
                    return;

                //Serve selezionata una quotazione
                if (FindDataFeed() == null)
                    return;

                if (tick == null || tick.SymbolSelection == null)
                    return;

                // A result of 0 means the tick belongs to the displayed symbol, and ticks for any
                // other symbol are dropped.
                if (FindDataFeed().CompareRealtimeSymbols(tick.SymbolSelection, m_symbolSelection.Value) != 0)
                    return;

                m_currentTick.TestAndSet(m => true, existing => tick);

                // Zero fields are skipped so a partial tick does not wipe cached values. For
                // example, a tick with Ask 0 and Bid 10.5 updates only CurrentTickBid. Negative
                // prices still pass, because only the absolute value is tested.
                if (Math.Abs(tick.AskPrice) > double.Epsilon)
                    CurrentTickAsk.Value = tick.AskPrice;

                if (Math.Abs(tick.BidPrice) > double.Epsilon)
                    CurrentTickBid.Value = tick.BidPrice;

                if (Math.Abs(tick.Price) > double.Epsilon)
                    CurrentTickLast.Value = tick.Price;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        protected virtual void OnUpdateMarketDepthCaching(MarketDepth marketDepth)
        {
            try
            {
                if (m_disposing)
                    return;

                if (IsDisposed)
                    return;

                if (Disposing)
                    return;

                //Serve selezionata una quotazione
                if (FindDataFeed() == null)
                    return;

                if (marketDepth == null || marketDepth.SymbolSelection == null)
                    return;

                if (FindDataFeed().CompareRealtimeSymbols(marketDepth.SymbolSelection, m_symbolSelection.Value) != 0)
                    return;

                // Only the latest matching depth is stored here, and each update replaces the
                // previous one.
                m_marketDepth = marketDepth;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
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

                if (Disposing)
                    return;

                if (tick == null || tick.SymbolSelection == null)
                    return;

                if (MicroChartSymbol == null)
                    return;

                // The feed is looked up from MicroChartSymbol instead of using FindDataFeed, so
                // the microchart can follow a symbol from a different feed than the book.
                var feed = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                if (feed == null)
                    return;

                if (feed.CompareRealtimeSymbols(MicroChartSymbol, tick.SymbolSelection) != 0)
                    return;

                if (double.IsNaN(tick.Price) ||  //"-1.#IND000000000E+000" - if not trading
                    double.IsInfinity(tick.Price) ||
                    Math.Abs(tick.Price) < double.Epsilon)              //Zero price
                    return;

                if (tick.Time == DateTime.MinValue)
                    return;

                // This changes the shared tick object itself, so other code holding the same tick
                // sees the local time too.
                if (tick.Time == DateTime.MaxValue)
                    tick.Time = DateTime.Now;

                // Only the price reaches the chart, and nothing is added while m_microChart is
                // null.
                m_microChart?.AddPrice(tick.Price);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        //symbol è il portfolio che è uscito;
        //m_symbolSelection è l'attivo che ha lanciato l'ordine
        protected virtual void OnPortfolioChanged(SymbolSelection symbol)
        {
            SymbolSelection symbolUi = m_symbolSelection.Value;

            if (symbol == null || symbolUi == null || FindDataFeed() == null)
            {
                Logger.Main.Debug(BookMicroChart.LookupString(5L, 1393221566, 5));
                return;
            }

            //In vari casi non serve cercare il conto
            if (symbolUi.BrokerOrderParameters == null)
            {
                Logger.Main.Debug(BookMicroChart.LookupString(5L, 1393221566, 5));
                return;
            }

            // A match posts WM_UPDATE_PORTFOLIO instead of updating directly, so the update runs
            // later through the control's message loop.
            if (FindDataFeed().CompareOrderSymbols(symbol, m_symbolSelection.Value) == 0)
            {
                UIExtensions.PostMessage(HWND, WM_UPDATE_PORTFOLIO, System.IntPtr.Zero, System.IntPtr.Zero);
                return;
            }

            string accountString = string.Empty;
            if (symbol.BrokerOrderParameters != null)
            {
                accountString = symbol.BrokerOrderParameters.AccountString;
            }

            // When the event symbol carries no account string, the one its feed derives from the
            // order parameters is used, for logging only.
            if (string.IsNullOrEmpty(accountString))
            {
                var feed = AvailableDataFeeds.GetBySymbolSelection(symbol);
                if (feed != null)
                    accountString = feed.GetAccountString(symbol.BrokerOrderParameters);
            }

            if (string.IsNullOrEmpty(symbolUi.BrokerOrderParameters.AccountString))
            {
                // The missing account string is written back into the displayed symbol's order
                // parameters, so later reads find it filled.
                symbolUi.BrokerOrderParameters.AccountString = FindDataFeed().GetAccountString(symbolUi.BrokerOrderParameters);
            }

            Logger.Main.DebugFormat("Symbol {0} Account {1}  - Event symbol {2} : account {3}",
                symbolUi.Identifier, symbolUi.BrokerOrderParameters.AccountString,
                symbol.Identifier, accountString);
        }
    }
}
