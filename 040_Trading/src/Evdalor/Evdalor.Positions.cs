/*
 * Implements the position, subscription and connected-item parts of the data-feed interface by
 * delegating to the m_tradingSocket and m_datafeedSocket fields. When the needed socket is null,
 * methods return an empty value or report NOT_CONNECTED instead. Each async variant creates a
 * Guid, starts a worker overload on the thread pool and returns that id at once so the callback
 * can be matched to the request. Multi-leg subscribe requests are answered with NOT_CONNECTED.
 * INT_CancelAndWait runs a cancel on a background task and blocks for up to 30 seconds until the
 * cancel and its notification come back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using calneVo;
using beeUI.Commons;
using DataFeed;
using Evdalor.Controls;
using Trading.Helpers;

namespace Evdalor
{
    public partial class Evdalor : IDataFeed
    {
        /// <summary>
        /// Blocks the caller until the cancel task and its continuation finish. It returns true
        /// only when a notification arrived with status Cancelled or NoExec. filled holds that
        /// notification's FilledQuantity even when the result is false because the status was
        /// different. Any exception is logged and its message is returned in Error.
        /// </summary>
        private bool INT_CancelAndWait(Guid OrderID, out double filled, out string Error)
        {
            Task t = null;

            // The shared state object carries the order id and this feed into the worker, and the
            // worker and TaskDone report back through taskResult, taskError and oldNotify.
            CancelOrderState result = new CancelOrderState() { OrderID = OrderID, dfEvdalor = this };
            filled = 0;
            Error = string.Empty;
            try
            {
                result.taskResult = false;
                result.taskError = string.Empty;

                // oldNotify is cleared so that any value found after the wait can only come from
                // this cancel run.
                result.oldNotify = null;

                // t is the continuation task, so waiting on it also waits for TaskDone to finish
                // updating the state.
                t = Task.Run(() => INT_CancelOrder(result)).ContinueWith(result.TaskDone);

                if (t == null)
                {
                    Error = "Task NOT initialized";

                    result.Logger?.Error(Error);

                    return false;
                }

                // 30000 ms is 30 seconds. On timeout the method returns false without reading the
                // state, while the worker may still be running.
                if (!t.Wait(30000))
                {
                    Error = "Timeout expired!";
                    result.Logger?.Error(Error);
                    return false;
                }

                if (!result.taskResult)
                {
                    Error = result.taskError;
                    result.Logger?.Error(Error);
                    return false;
                }

                // A task that succeeded without producing a notification is still treated as a
                // failure.
                if (result.oldNotify == null)
                {
                    Error = "NO REAL Notification received";
                    zalneBex.Logger.DFEvdalor.Error($"Evdalor.CancelOrder: {Error}");
                    return false;
                }

                filled = result.oldNotify.FilledQuantity;

                // Any status other than these two, such as a filled order, falls through to the
                // error below.
                if (result.oldNotify.Status == OrderStatus.Cancelled || result.oldNotify.Status == OrderStatus.NoExec)
                {
                    zalneBex.Logger.DFEvdalor.Debug($"Evdalor.CancelOrder: REAL Notification Success, orderId = {result.oldNotify.ID}");
                    return true;
                }

                Error = "The Original Order is already FILLED. Cannot be cancelled.";
                zalneBex.Logger.DFEvdalor.Error($"Evdalor.CancelOrder: {Error}");
                return false;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFEvdalor.Error(ex);
                Error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the fresh id at once, while GetAllOpenPositions runs on the thread pool and
        /// reports through onCompleted with that id.
        /// </summary>
        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            Task.Run(() => GetAllOpenPositions(id, onCompleted));

            return id;
        }

        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
        {
            return OpenPosition.Empty;
        }

        /// <summary>
        /// Without a callback nothing is started, and the returned id is always Guid.Empty rather
        /// than a fresh one.
        /// </summary>
        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            if (onCompleted != null)
                Invoke(() => Task.Run(() => GetOpenPositionByMultiLegSymbol(Selection, onCompleted)));

            return Guid.Empty;
        }

        /// <summary>
        /// Synchronous lookup that answers OpenPosition.Empty while no trading socket exists.
        /// </summary>
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            if (m_tradingSocket == null)
                return OpenPosition.Empty;

            return m_tradingSocket.GetOpenPosition(Selection);
        }

        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            Task.Run(() => GetOpenPositionBySymbol(id, Selection, onCompleted));

            return id;
        }

        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }

        /// <summary>
        /// Returns null, not an empty list, when the trading socket is missing.
        /// </summary>
        public List<SymbolSelection> GetSymbolsWithOpenPosition()
        {
            if (m_tradingSocket == null)
                return null;

            return m_tradingSocket.GetSymbols();
        }

        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            Task.Run(() => GetSymbolsWithOpenPosition(id, onCompleted));

            return id;
        }

        public void DisableRealTimeNotifications()
        {
            // Writes through ControlUtilities.SetThreadSafeValue so the RealTimeNotifications
            // control can be changed from any thread.
            ControlUtilities.SetThreadSafeValue(RealTimeNotifications, false);
        }

        public void EnableRealTimeNotifications()
        {
            ControlUtilities.SetThreadSafeValue(RealTimeNotifications, true);
        }

        /// <summary>
        /// Builds one entry per symbol key known to the data-feed socket, holding its subscription
        /// count and a display name. It yields an empty list when there is no socket or the socket
        /// returns no keys.
        /// </summary>
        public List<ConnectedItemInfo> GetConnectedItems()
        {
            List<ConnectedItemInfo> results = new List<ConnectedItemInfo>();

            if (m_datafeedSocket != null)
            {
                IEnumerable<string> keys = m_datafeedSocket.Symbols();
                if (keys != null)
                {
                    // The keys are copied into a list first, so the loop works over a snapshot
                    // rather than the live enumeration.
                    var buffer = new List<string>(keys);

                    foreach (var sKey in buffer)
                    {
                        int numSubs = m_datafeedSocket.GetCount(sKey);

                        var ticker = m_datafeedSocket.FindItem(sKey);

                        // Falls back to the raw key as the display name when no ticker is found
                        // for it.
                        var symbolName = ticker != null ? ticker.SecondaryText : sKey;

                        var symbol = GetSymbolFromTicker(sKey);

                        // The symbol resolved from the key is given the display name before it is
                        // stored in the entry.
                        if (symbol != null)
                            symbol.Name = symbolName;

                        // The key is prefixed with EvdalorSymbol_, so "ABC" becomes
                        // "EvdalorSymbol_ABC".
                        var item = new ConnectedItemInfo() { Key = $"EvdalorSymbol_{sKey}", Function = ConnectedItemFunction.REALTIME, NumSubscriptions = numSubs, Name = symbolName, Symbol = symbol?.ToString(), DataFeed = this, SymbolSelection = symbol };

                        results.Add(item);
                    }
                }
            }
            return results;
        }

        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // The callback still fires with NOT_CONNECTED when the socket or selection is null or
            // the normalized symbol fails the CtlLogin.IsEmptyOrDirectory check, so a caller with
            // a callback always gets an answer.
            if (m_datafeedSocket == null || Selection == null || CtlLogin.IsEmptyOrDirectory(PriceSnapshot.NormalizeText(Selection.Symbol)))
            {
                if (onComplete != null)
                    onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);

                return;
            }

            // The socket's result is passed unchanged to the callback.
            SubscriptionConnectionResult result = m_datafeedSocket.RaiseMessageReceived(Selection.Symbol);
            if (onComplete != null)
                onComplete(Selection, result);
        }

        /// <summary>
        /// Multi-leg subscriptions always answer NOT_CONNECTED when a callback is given.
        /// </summary>
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
        }

        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // Unlike Subscribe, this checks the symbol without running it through
            // PriceSnapshot.NormalizeText first.
            if (m_datafeedSocket == null || Selection == null || CtlLogin.IsEmptyOrDirectory(Selection.Symbol))
            {
                if (onComplete != null)
                    onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);

                return;
            }

            SubscriptionConnectionResult result = m_datafeedSocket.SubscribeCore(Selection.Symbol);
            if (onComplete != null)
                onComplete(Selection, result);
        }

        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
            // Same guards as Subscribe, but the method just returns quietly because there is no
            // callback to notify.
            if (m_datafeedSocket == null || Selection == null || CtlLogin.IsEmptyOrDirectory(PriceSnapshot.NormalizeText(Selection.Symbol))) return;

            m_datafeedSocket.Unsubscribe(Selection.Symbol);
        }

        public void UnSubscribe(MultiLegSymbol Selection)
        {
        }

        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
            // A missing socket makes this a no-op through the null-conditional operator, while a
            // null Selection still reaches the socket as a null symbol.
            m_datafeedSocket?.IncrementCount(Selection?.Symbol);
        }

        public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
        {
        }

        public DateTime GetLastQuoteDateTime()
        {
            // DateTime.MinValue signals that there is no data-feed socket to ask.
            if (m_datafeedSocket == null)
                return DateTime.MinValue;

            return m_datafeedSocket.LastUpdate();
        }
    }
}
