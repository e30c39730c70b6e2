/*
 * Manages market-depth subscriptions for the IB feed and reports which symbols it is streaming.
 * Each symbol selection maps to one shared Subscriber entry in m_SymbolMarketDepthSubscribers, and
 * that entry's id keys both the cached depth in m_SymbolMarketDepths and the completion callbacks
 * in m_subscriptionsCallbacks. Subscribing sends a server request only when a fresh entry was
 * stored. Unsubscribing decrements the entry's Subscribers count and tears down all three maps
 * once it reaches zero. The restart methods send a request for an existing id and then schedule a
 * delayed re-request, while GetConnectedItems and the count getters read the shared maps without
 * changing them.
 */
namespace IB
{
    using calneVo;
    using zalneBex;
    using DataFeed;
    using IBApi;
    using OrderEntry;
    using System;
    using System.Collections.Generic;

    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // The state object carries the selection and this feed so that
            // UpdateSubscriberSelection can reach them when AddOrUpdate finds an existing entry.
            SubscribeState2 state = new SubscribeState2();
            state.Selection = Selection;
            state.Feed = this;
            // A null selection still gets a NOT_CONNECTED callback, passed the null selection, so
            // callers are always answered.
            if (object.Equals(Selection, null))
            {
                if (onComplete != null)
                {
                    onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                }
            }
            else
            {
                try
                {
                    AdjustFTMIBFutures(Selection);
                    // When disconnected, nothing is stored or requested; the caller only gets
                    // NOT_CONNECTED and a debug log line.
                    if (!this.m_connected.Value)
                    {
                        Logger dfib = Logger.DFIB;
                        ProgressForm.LogDebugFormat<object, string, Logger, object>(dfib, "SubscribeMarketDepth: Subscribe {0} {1}", SymbolDetailsPanel.GetSymbolName<SymbolSelection>(Selection, 'û', '¢'), Selection.Identifier, 760, 'ʣ');
                        if (onComplete != null)
                        {
                            onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                        }
                    }
                    else
                    {
                        // A missing contract id (below 1) is filled in from the symbol lookup, but
                        // only if that lookup finds a positive id; otherwise the selection keeps
                        // its old value.
                        if (Selection.ContractID < 1)
                        {
                            int contractIdFromSymbol = this.GetContractIdFromSymbol(Selection);
                            if (contractIdFromSymbol > 0)
                            {
                                Selection.ContractID = contractIdFromSymbol;
                            }
                        }
                        // An existing entry for the identifier is kept as is, because the update
                        // delegate returns the stored value.
                        this.m_SubscribersMap.AddOrUpdate(Selection.Identifier, Selection, (key, value) => value);
                        state.newItem = new Subscriber {
                            NumRows = numRows
                        };
                        // If the selection is already present, AddOrUpdate returns whatever
                        // UpdateSubscriberSelection yields instead of newItem.
                        Subscriber subscriber2 = this.m_SymbolMarketDepthSubscribers.AddOrUpdate(Selection, state.newItem, new Func<SymbolSelection, Subscriber, Subscriber>(state.UpdateSubscriberSelection));
                        // The Uuid comparison tells whether the map now holds the freshly created
                        // subscriber; only then is a depth request sent, so repeat subscribers for
                        // one symbol share a single server stream.
                        if (subscriber2.Uuid == state.newItem.Uuid)
                        {
                            this.INT_SubscribeMarketDepth(Selection, subscriber2.id, numRows);
                        }
                        Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>> tuple = new Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>>(Selection, new HashSet<OnSubscriptionCompletedDelegate>());
                        // Callbacks are grouped per subscriber id, and an existing set is kept, so
                        // later subscribers add to the same set.
                        tuple = this.m_subscriptionsCallbacks.AddOrUpdate(subscriber2.id, tuple, (key, value) => value);
                        if ((tuple != null) && (tuple.Item2 != null))
                        {
                            tuple.Item2.Add(onComplete);
                        }
                        if (onComplete != null)
                        {
                            // CONNECTED is reported as soon as the request is queued, not when
                            // data arrives.
                            onComplete.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.DFIB.Error(exception);
                }
            }
        }

        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
            Subscriber subscriber;
            if (!object.Equals(Selection, null))
            {
                try
                {
                    Subscriber subscriber2;
                    MarketDepth depth;
                    Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>> tuple;
                    AdjustFTMIBFutures(Selection);
                    if (!this.m_connected.Value)
                    {
                        Logger dfib = Logger.DFIB;
                        ProgressForm.LogDebugFormat<object, string, Logger, object>(dfib, "UnSubscribeMarketDepth: Unsubscribe {0} {1}", SymbolDetailsPanel.GetSymbolName<SymbolSelection>(Selection, 'Ϳ', '̦'), Selection.Identifier, 527, 'ɔ');
                    }
                    else if (this.m_SymbolMarketDepthSubscribers.TryGetValue(Selection, out subscriber) && (--subscriber.Subscribers <= 0))
                    {
                        // Cached depth, the subscriber entry, the server-side request and the
                        // callbacks are all dropped together, so a later SubscribeMarketDepth
                        // starts from an empty state and issues a new request.
                        this.m_SymbolMarketDepths.TryRemove(subscriber.id, out depth);
                        this.m_SymbolMarketDepthSubscribers.TryRemove(Selection, out subscriber2);
                        RequestDispatcher sender = this.m_clientSender;
                        // The sender is read into a local once, so a concurrent change to
                        // m_clientSender cannot turn this check-then-call into a null call.
                        if (sender != null)
                        {
                            sender.EnqueueBoolIdRequest(subscriber.id, false);
                        }
                        this.m_subscriptionsCallbacks.TryRemove(subscriber.id, out tuple);
                    }
                }
                catch (Exception exception)
                {
                    Logger.DFIB.Error(exception);
                }
            }
        }

        public void RestartSubscription(SymbolSelection Selection)
        {
            ContractRequestContext context = new ContractRequestContext();
            context.Selection = Selection;
            context.Feed = this;
            if (object.Equals(context.Selection, null))
            {
                return;
            }
            // Only selections already in m_SymbolIDs are restarted; unknown selections are
            // ignored.
            if (this.m_SymbolIDs.TryGetValue(context.Selection, out context.Subscriber))
            {
                RequestDispatcher sender = this.m_clientSender;
                if (sender != null)
                {
                    sender.EnqueueAccountUpdates(context.Subscriber.id);
                }
                // The contract request runs after NO_ITEMS_INTERVAL and uses the context's
                // captured selection and subscriber.
                DelayedActions.AddAction(NO_ITEMS_INTERVAL, new Action(context.RequestContract));
            }
        }

        public void RestartMarketDepth(SymbolSelection Selection)
        {
            BarRecord context = new BarRecord();
            context.Selection = Selection;
            context.Feed = this;
            if (object.Equals(context.Selection, null))
            {
                return;
            }
            // The restart reuses the existing subscriber id, so the cached depth, the callbacks
            // and the subscriber count stay attached to it.
            if (this.m_SymbolMarketDepthSubscribers.TryGetValue(context.Selection, out context.subscriber))
            {
                RequestDispatcher sender = this.m_clientSender;
                if (sender != null)
                {
                    // This is the same false-flagged request that unsubscribing queues for the id;
                    // RequestMarketData follows after NO_ITEMS_INTERVAL.
                    sender.EnqueueBoolIdRequest(context.subscriber.id, false);
                }
                DelayedActions.AddAction(NO_ITEMS_INTERVAL, new Action(context.RequestMarketData));
            }
        }

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            List<ConnectedItemInfo> items = new List<ConnectedItemInfo>();
            if (this.m_SymbolIDs != null)
            {
                // Copying the shared map into a local Dictionary gives a snapshot, so the loop is
                // unaffected by subscriptions added or removed meanwhile.
                Dictionary<SymbolSelection, Subscriber> symbols = new Dictionary<SymbolSelection, Subscriber>(this.m_SymbolIDs);
                if (symbols.Count >= 1)
                {
                    using (Dictionary<SymbolSelection, Subscriber>.Enumerator enumerator = symbols.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<SymbolSelection, Subscriber> pair = enumerator.Current;
                            if (!object.Equals(pair.Key, null))
                            {
                                // The key prefixes keep one symbol's two entries distinct: a
                                // selection whose string form is "X" yields "mid-X" here and
                                // "mkd-X" in the depth list.
                                ConnectedItemInfo item = new ConnectedItemInfo {
                                    Key = "mid-" + pair.Key,
                                    Function = ConnectedItemFunction.REALTIME,
                                    NumSubscriptions = pair.Value.Subscribers,
                                    Name = SymbolDetailsPanel.GetSymbolName<SymbolSelection>(pair.Key, 'ϧ', 'ξ'),
                                    Symbol = pair.Key.Identifier,
                                    DataFeed = this,
                                    SymbolSelection = pair.Key
                                };
                                items.Add(item);
                            }
                        }
                    }
                }
            }
            // Depth subscribers are snapshotted the same way and listed after the realtime items,
            // marked with ConnectedItemFunction.DOM.
            Dictionary<SymbolSelection, Subscriber> clone = new Dictionary<SymbolSelection, Subscriber>(this.m_SymbolMarketDepthSubscribers);
            if ((clone != null) && (clone.Count > 0))
            {
                using (Dictionary<SymbolSelection, Subscriber>.Enumerator enumerator = clone.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<SymbolSelection, Subscriber> pair2 = enumerator.Current;
                        if (!object.Equals(pair2.Key, null))
                        {
                            ConnectedItemInfo info2 = new ConnectedItemInfo {
                                Key = "mkd-" + pair2.Key,
                                Function = ConnectedItemFunction.DOM,
                                NumSubscriptions = pair2.Value.Subscribers,
                                Name = SymbolDetailsPanel.GetSymbolName<SymbolSelection>(pair2.Key, 'K', '\u0012'),
                                Symbol = pair2.Key.Identifier,
                                DataFeed = this,
                                SymbolSelection = pair2.Key
                            };
                            items.Add(info2);
                        }
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Counts only entries in m_SymbolIDs; market-depth subscriptions are not included.
        /// </summary>
        public int GetSubscribedCount() => 
            this.m_SymbolIDs.Count;

        /// <summary>
        /// Returns the stored field without any locking or conversion.
        /// </summary>
        public DateTime GetLastQuoteDateTime() => 
            this.m_lastQuoteDateTime;
    }
}
