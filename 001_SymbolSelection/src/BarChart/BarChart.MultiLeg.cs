/*
 * Implements the multi-leg part of the IDataFeed contract on the partial BarChart class, together
 * with symbol persistence, a symbol cache and the ddfplus client event handlers. The multi-leg
 * members mostly do no work: they return their input price, null or empty values, a fixed tick
 * size, or a failure carrying BarChartStrings.FEATURE_NOT_SUPPORTED (Disabled for market depth).
 * Incoming quotes go from Client_NewQuote through m_subscriptionSymbolMap and GetSymbolSelection
 * into a Tick, which is passed to TickCache and then, when RealTimeNotifications is set, to
 * newQuoteHandler through FireOnNewQuote. Edited symbols are loaded from and saved to a file under
 * the all-users application data path, and the connection status handler writes CURRENT_STATUS.
 */
using BarChart.Resources;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace BarChart
{
    using SymbolSelection = DataFeed.SymbolSelection;
    public partial class BarChart : IDataFeed
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribe(MultiLegSymbol Selection)
        {
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            // The callback runs synchronously, before this method returns, with Disabled, so
            // callers waiting on it are released at once instead of waiting for depth data.
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.Disabled);
            return;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
        {
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartSubscription(MultiLegSymbol Selection)
        {
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartMarketDepth(MultiLegSymbol Selection)
        {
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
        {
            // Callers get null instead of a DOM window for multi-leg symbols, so they must check
            // the result before showing it.
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            // Stepping returns the price unchanged, so a loop that steps until the price changes
            // would never end for multi-leg symbols.
            return price;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            return price;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void QuoteRequest(MultiLegSymbol Selection)
        {
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            // The out parameters are filled before returning false so the method still compiles,
            // and callers should read Error rather than OrderID.
            OrderID = Guid.Empty;
            Error = BarChartStrings.FEATURE_NOT_SUPPORTED;
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = BarChartStrings.FEATURE_NOT_SUPPORTED;
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            // No order notification is built; a caller that sends a prepared order later will also
            // get FEATURE_NOT_SUPPORTED from SendPreparedOrder.
            notification = null;
            Error = BarChartStrings.FEATURE_NOT_SUPPORTED;
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
        {
            Error = BarChartStrings.FEATURE_NOT_SUPPORTED;
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = BarChartStrings.FEATURE_NOT_SUPPORTED;
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetOrderType(MultiLegOrderRequest Request)
        {
            // An empty string, not null, so callers can display or compare it without a null
            // check.
            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            // The failure is reported twice: once through OnComplete with a null request and an
            // empty order id, and once through the false return value.
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, BarChartStrings.FEATURE_NOT_SUPPORTED);
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, System.Windows.Forms.UserControl parentControl, Rectangle parentPosition)
        {
            // The window overload ignores parentControl and parentPosition and reports the same
            // failure as the simpler overload.
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, BarChartStrings.FEATURE_NOT_SUPPORTED);
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            // Both out ids are set to Guid.Empty in one chained assignment, so neither the
            // take-profit nor the stop-loss leg is placed.
            slOrderID = tpOrderID = Guid.Empty;
            Error = BarChartStrings.FEATURE_NOT_SUPPORTED;
            return false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MarginsItem GetMargins(MultiLegOrderRequest Request)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double RoundTick(MultiLegSymbol Selection, double Price)
        {
            return Price;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetMinTick(MultiLegSymbol Selection, double Price)
        {
            // A fixed 1E-3 is returned whatever the symbol or price, unlike RoundTick, which hands
            // the price back unchanged.
            return 1E-3;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<string> GetKIDs(MultiLegOrderRequest Request)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
        {
            // OpenPosition.Empty is returned instead of null, so callers can read the position
            // without a null check.
            return OpenPosition.Empty;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            // The callback goes to AsyncPool.ResolveAsync instead of being called inline, so it
            // receives Empty outside this call; the returned request id is Guid.Empty.
            if (onCompleted != null)
                AsyncPool.ResolveAsync(() => onCompleted(this, Guid.Empty, OpenPosition.Empty));
            return Guid.Empty;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsValidSymbol(MultiLegSymbol Selection)
        {
            return false;
        }
        private void LoadEditedSymbols()
        {
            // The file path is built the same way as in SaveEditedSymbols, so a change to either
            // path must be made in both.
            var filepath = Path.Combine(BarChartStrings.PATH_All_Users_AppData, BarChartStrings.FILE_Symbols);

            // When the file is missing, this returns before the finally block, so m_editedSymbols
            // keeps whatever value it had before and is not replaced by an empty cache.
            if (!File.Exists(filepath))
                return;

            try
            {
                m_editedSymbols = filepath.FileDeSerializeWithEncoding<SymbolSelectionCache>();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFBarChart.Error(ex);
            }
            finally
            {
                // Runs after both a good read and a logged failure, so a corrupt or empty file
                // still leaves a usable empty SymbolSelectionCache.
                if (m_editedSymbols == null)
                    m_editedSymbols = new SymbolSelectionCache();
            }
        }
        private void SaveEditedSymbols()
        {
            var filePath = Path.Combine(BarChartStrings.PATH_All_Users_AppData, BarChartStrings.FILE_Symbols);

            try
            {
                // Write errors are logged and swallowed, so a failed save does not reach the
                // caller and the file on disk may keep its older content.
                m_editedSymbols.FileSerializeWithEncoding(filePath);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFBarChart.Error(ex);
            }
        }
        private SymbolSelection GetSymbolSelection(string symbol)
        {
            SymbolSelection ss;
            // The lookup and the insert below are separate steps, so two threads can both miss for
            // the same symbol and each build a new selection.
            if (!m_symbolsCache.TryGetValue(symbol, out ss))
                ss = null;

            if (ss == null)
            {
                ss = new SymbolSelection()
                {
                    Symbol = symbol,
                    DataFeed = BarChartStrings.DATAFEED_NAME
                };
                // The update delegate returns ss, so if another thread inserted first, this
                // thread's instance replaces it and is the one returned.
                m_symbolsCache.AddOrUpdate(symbol, ss, (key, oldv) => oldv = ss);
            }
            return ss;
        }

        void RunSymbolsThread()
        {
            SymbolsThread();
        }

        void Client_NewQuote(object sender, ddfplus.Client.NewQuoteEventArgs e)
        {
            if (e == null)
                return;
            if (e.Quote != null && e.Quote.Sessions != null)
            {
                string symbol;
                // Maps the feed's symbol back to the symbol the subscription was made with; when
                // there is no mapping, the raw quote symbol is used as is.
                if (!m_subscriptionSymbolMap.TryGetValue(e.Quote.Symbol, out symbol))
                    symbol = e.Quote.Symbol;
                // The local clock time is used, not a time from the quote, and the same value is
                // stored in m_lastQuoteDateTime below.
                var timestamp = DateTime.Now;
                var selection = GetSymbolSelection(symbol);
                if (selection == null)
                    return;
                // All values come from the Combined session. Last is used only when that session's
                // volume is positive, so a quote with volume 0 and last 101.5 gives a Tick whose
                // price is 0.
                Tick t = new Tick(selection,
                                        e.Quote.Sessions[ddfplus.Sessions.Combined].Volume > 0 ? (double)e.Quote.Sessions[ddfplus.Sessions.Combined].Last : 0,
                                        timestamp,
                                        (double)e.Quote.Sessions[ddfplus.Sessions.Combined].Volume,
                                        (double)e.Quote.Bid,
                                        (double)e.Quote.Ask,
                                        (double)e.Quote.BidSize,
                                        (double)e.Quote.AskSize);
                // DailyVolume and OpenInterest are set only when positive, so zero values leave
                // whatever default Tick gives them.
                if (e.Quote.Sessions[ddfplus.Sessions.Combined].Volume > 0)
                    t.DailyVolume = e.Quote.Sessions[ddfplus.Sessions.Combined].Volume;
                if (e.Quote.Sessions[ddfplus.Sessions.Combined].OpenInterest > 0)
                    t.OpenInterest = e.Quote.Sessions[ddfplus.Sessions.Combined].OpenInterest;
                m_lastQuoteDateTime = timestamp;
                // The tick always reaches TickCache; listeners are notified only afterwards, and
                // only when RealTimeNotifications is set.
                TickCache.ProcessTick(t);
                if (RealTimeNotifications)
                    FireOnNewQuote(t);
            }
        }
        void Client_Error(object sender, ddfplus.Client.ErrorEventArgs e)
        {
            zalneBex.Logger.DFBarChart.Error(BarChartStrings.ERROR + e.Description);
        }

        void Client_NewMessage(object sender, ddfplus.Client.NewMessageEventArgs e)
        {
            // The message bytes are decoded as UTF-8 and logged at Info level, after the ERROR
            // prefix.
            zalneBex.Logger.DFBarChart.Info(BarChartStrings.ERROR + Encoding.UTF8.GetString(e.Message));
        }

        void Connection_StatusChange(object sender, ddfplus.Net.StatusChangeEventArgs e)
        {
            // The status is only stored, and no event is raised here when it changes.
            CURRENT_STATUS = e.Status;
        }
        public override string ToString()
        {
            return BarChartStrings.DATAFEED_NAME;
        }
        void FireOnNewQuote(DataFeed.Tick t)
        {
            try
            {
                // The delegate is copied to a local so that an unsubscribe on another thread
                // between the null check and the call cannot cause a null invocation.
                NewQuoteHandler d = newQuoteHandler;
                if (d != null)
                    d(t);
            }
            catch (Exception ex)
            {
                // Errors thrown by a subscriber are logged here, so they do not travel back into
                // Client_NewQuote and the ddfplus event that called it.
                zalneBex.Logger.DFBarChart.Error(ex);
            }
        }
    }
}
