/*
 * Reconnects, validates login input, shuts down and toggles real-time delivery for this data feed.
 * Reconnect takes a snapshot of the symbol-to-index maps and the subscription-ID map, calls
 * LogOut, rebuilds the client through Initialize, and then resubscribes from the snapshot. LogOut
 * raises the closing flag, waits for the worker thread, detaches the client's callbacks and
 * disposes it. The isActive flag is the only state the enable and disable methods change.
 */
using App.Trading;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        #region Public Implementations
        public bool Reconnect()
        {
            ConcurrentDictionary<string, int> tickBySymbolCopy;
            ConcurrentDictionary<string, int> mdBySymbolCopy;
            ConcurrentDictionary<string, List<Guid>> scripBySymbolCopy;

            // With no live client there is nothing to snapshot, so a cached login result, if one
            // exists, is handed straight to Initialize; otherwise reconnecting fails.
            if (client == null)
            {
                if (!LoginPanel.CachedLoginResult.HasValue)
                {
                    return false;
                }

                return Initialize(LoginPanel.CachedLoginResult.Value);
            }

            // The network choice is read before LogOut, because LogOut sets client to null.
            bool isTestNet = client.GetIsTestNet();

            // Shallow copies: the Guid lists in scripBySymbolCopy are the same list objects, not
            // clones.
            tickBySymbolCopy = new ConcurrentDictionary<string, int>(positionStore.OrderIdIndexes);
            mdBySymbolCopy = new ConcurrentDictionary<string, int>(positionStore.InstrumentIndexes);
            scripBySymbolCopy = new ConcurrentDictionary<string, List<Guid>>(subscriptionIds);

            LogOut();

            positionStore.OrderIdIndexes.Clear();
            positionStore.InstrumentIndexes.Clear();
            subscriptionIds.Clear();

            // If Initialize fails or the new client is not connected, false is returned and all
            // three maps stay empty.
            if (!Initialize(isTestNet))
            {
                return false;
            }

            if (client == null || !client.IsConnected())
            {
                return false;
            }

            // Each key in the order-index snapshot gets a fresh tick subscription, but only if it
            // still has an entry in symbolSelections; null or unknown keys are skipped.
            foreach (KeyValuePair<string, int> pair in tickBySymbolCopy)
            {
                SymbolSelection selection;
                if (pair.Key == null || !symbolSelections.TryGetValue(pair.Key, out selection))
                {
                    selection = null;
                }

                if (selection != null)
                {
                    Subscribe(selection, true, true, null);
                }
            }

            // Depth is resubscribed at a fixed 5 levels, whatever depth was used before.
            foreach (KeyValuePair<string, int> pair in mdBySymbolCopy)
            {
                SymbolSelection selection;
                if (pair.Key == null || !symbolSelections.TryGetValue(pair.Key, out selection))
                {
                    selection = null;
                }

                if (selection != null)
                {
                    SubscribeMarketDepth(selection, 5, null);
                }
            }

            foreach (KeyValuePair<string, List<Guid>> pair in scripBySymbolCopy)
            {
                // Keys are expected to look like "A|B": "A|B|C" gives parts[0]="A" and
                // parts[1]="B" with the rest ignored, and "A" alone is skipped. A failure is
                // logged and the loop carries on.
                string[] parts = pair.Key.Split(new[] { '|' }, StringSplitOptions.None);
                if (parts.Length < 2)
                {
                    continue;
                }

                FendetixError error;
                client.SubscribeHistoricalData(parts[0], parts[1], out error);
                if (error != null)
                {
                    _logger.ErrorFormat("Failed to resubscribe historical data: {0}", error.ErrorString);
                }
            }

            // Clearing again discards any entries the resubscribe calls added, so each map ends up
            // holding exactly its pre-logout snapshot.
            positionStore.OrderIdIndexes.Clear();
            foreach (KeyValuePair<string, int> pair in tickBySymbolCopy)
            {
                positionStore.OrderIdIndexes.AddOrUpdate(pair.Key, pair.Value, (key, existing) => pair.Value);
            }

            positionStore.InstrumentIndexes.Clear();
            foreach (KeyValuePair<string, int> pair in mdBySymbolCopy)
            {
                positionStore.InstrumentIndexes.AddOrUpdate(pair.Key, pair.Value, (key, existing) => pair.Value);
            }

            subscriptionIds.Clear();
            foreach (KeyValuePair<string, List<Guid>> pair in scripBySymbolCopy)
            {
                subscriptionIds.AddOrUpdate(pair.Key, pair.Value, (key, existing) => pair.Value);
            }

            return true;
        }

        public bool ValidateLoginParameters(LoginControl ctl)
        {
            // Any control that is not a LoginForm2, including null, fails validation.
            var fendetixControl = ctl as LoginForm2;
            if (fendetixControl == null)
            {
                return false;
            }

            return PortfolioBook.ValidateLogin(fendetixControl);
        }

        public void LogOut()
        {
            // The closing flag is set before the join, which waits up to 10000 ms (10 s) and
            // aborts the worker if it has not exited.
            closing.Value = true;

            if (worker != null)
            {
                if (!worker.Join(10000))
                {
                    worker.Abort();
                }

                worker = null;
            }

            if (client != null)
            {
                // The client logs out before its callbacks are detached and it is disposed. It is
                // then nulled, which makes a later Reconnect take the cached-login path.
                client.Logout();
                client.RemoveError(HandleError);
                client.RemoveConnected(HandleOpened);
                client.RemoveClosed(HandleClosed);
                client.RemoveMessage(HandleMessage);
                client.RemoveStatus(Subscribe2);
                client.RemoveIndexHandler(OnIndexSubscription);
                client.RemoveQuoteHandler(OnQuoteSubscription);
                client.RemoveTradesHandler(OnTradesSubscription);
                client.RemoveTickerHandler(OnTickerSubscription);
                client.RemoveBookHandler(OnBookUpdate);
                client.RemoveHistoricalHandler(HandleHistoricalData);
                client.RemoveOrder(ApplyOpenOrderUpdate);
                client.RemovePosition(UpdatePosition);
                client.IntConstants(ProcessAllInstruments);
                client.Dispose();
                client = null;
            }

            _logger.Info("===Fendetix Connector has been closed.===");

            // Listeners are notified on every call, including the LogOut made inside Reconnect.
            logOutHandler?.Invoke(this, EventArgs.Empty);
        }

        public void DisableRealTimeNotifications()
        {
            // This only clears the flag; subscriptions and the connection are left as they are.
            isActive.Value = false;
        }

        public void EnableRealTimeNotifications()
        {
            isActive.Value = true;
        }

        public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol)
        {
            // No extra depth-of-market control is provided for any symbol.
            return null;
        }
        #endregion
    }
}
