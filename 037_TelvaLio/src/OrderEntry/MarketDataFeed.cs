/*
 * Keeps counted market data subscriptions per symbol and account, and turns quote messages from a
 * SignalR hub into ticks and market depth updates for the data feed. Connect registers a hub
 * handler that only queues incoming quote lists, then starts two background threads. ThreadSend
 * drains that queue through ProcessQuoteList and, when the queue is empty, sends queued
 * subscription changes through ProcessSubscripionChanges; ThreadListen looks up instruments for
 * newly added symbols. Subscribe and Unsubscribe only change counts, fill the add and delete
 * queues and set a change flag, so the subscription hub calls run on the send thread. Both threads
 * and the handler share the static dictionaries and stop on one flag, which Disconnect sets before
 * joining the threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using DataFeed;
using TelvaLio;
using calneVo;
using Microsoft.AspNetCore.SignalR.Client;
using zalneBex;

namespace OrderEntry
{
    /// <summary>
    /// Verwaltet alle Subscriptions von SymbolSelection
    /// </summary>
    internal static class MarketDataFeed
    {
        /// <summary>
        /// Creates every shared collection and flag once, before the class is first used, so they
        /// exist even before Connect; connection state starts empty and both flags start false.
        /// </summary>
        static MarketDataFeed()
        {
            m_allSubscriptions = new ConcurrentDictionary<String, Tuple<SubscriptionKey, int>>(); //key = SubscriptionKey.GetKeyName()
            m_allSubscriptionsToAdd = new ConcurrentDictionary<SubscriptionKey, int>(); //key = SubscriptionKey
            m_allSubscriptionsToDelete = new ConcurrentDictionary<SubscriptionKey, int>(); //key = SubscriptionKey
            m_allSelections = new ConcurrentDictionary<String, SymbolSelection>(); //key = LocalSymbol
            m_allMarketDepths = new ConcurrentDictionary<String, MarketDepth>(); //key = LocalSymbol

            m_dataFeed = null;
            m_defaultAccount = String.Empty;

            m_connection = null; //SignalR
            m_sendThread = null;
            m_listenThread = null;

            m_dequeue = new ConcurrentQueue<QuoteListModel>();
            m_pendingInstrumentLookups = new ConcurrentDictionary<String, Int32>();
            m_timeOfLastHeartBeat = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            m_stopSubscriptionThread = new ThreadSafeBool(false);
            m_subscriptionsChanged = new ThreadSafeBool(false);
        }

        /// <summary>
        /// Anzahl aktuell aktiver Subscriptions
        /// </summary>
        public static Int32 SubscriptionCount()
        {
            // Counts distinct key names, not subscribers: two Subscribe calls for the same symbol
            // and account give one entry with count 2.
            return m_allSubscriptions.Count;
        }

        /// <summary>
        /// Zeitpunkt des letzten Empfangs einer Nachricht von SignalR
        /// </summary>
        public static DateTime LastUpdateTime()
        {
            // Set only in ProcessQuoteList, after a quote list passes its checks and matches a
            // known selection; it stays DateTime.MinValue until then.
            return m_timeOfLastHeartBeat.Value;
        }

        /// <summary>
        /// Registriert den Empfang von SignalR und startet die Threads
        /// </summary>
        /// <param name="dataFeed"></param>
        /// <param name="connection"></param>
        public static void Connect(BririRio dataFeed, HubConnection connection)
        {
            // Cleared first so the handler registered below queues messages and both new thread
            // loops run; an earlier Disconnect leaves it true.
            m_stopSubscriptionThread.Value = false;

            m_dataFeed = dataFeed;

            // The default account is the first key of OrderParameters; it fills in keys whose
            // selection has no account, and ProcessSubscripionChanges sends nothing while it is
            // empty.
            if (dataFeed?.OrderParameters != null && dataFeed.OrderParameters.Count > 0)
                m_defaultAccount = dataFeed.OrderParameters.Keys.FirstOrDefault();

            m_connection = connection;

            if (m_connection != null)
            {
                // The handler does no processing itself: it queues the model for the send thread
                // and drops messages once the stop flag is set, so none pile up after Disconnect.
                m_connection.On<QuoteListModel>(StringDecoder.DecodeString(1830014091, 0, 5), quoteListModel =>
                {
                    if (m_stopSubscriptionThread.Value == true)
                        return;

                    m_dequeue.Enqueue(quoteListModel);
                });
            }

            // Started even when connection is null; the send thread then finds an empty queue, and
            // ProcessSubscripionChanges returns at its null check.
            m_sendThread = new Thread(ThreadSend)
            {
                Name = NewOrderRequest.LookupString(2061515660, 'K', 3, 4L),
                Priority = ThreadPriority.BelowNormal
            };

            m_sendThread.Start();

            m_listenThread = new Thread(ThreadListen)
                              {
                                  Name = NewOrderRequest.LookupString(2061515655, '\u00A6', 8, 0L),
                                  Priority = ThreadPriority.Lowest
                              };
            m_listenThread.Start();
        }

        public static void Disconnect()
        {
            // The closing hub call is made only while connected and with a default account; its
            // task is not waited on, so shutdown goes on at once.
            if (m_connection?.State == HubConnectionState.Connected)
            {
                if (String.IsNullOrEmpty(m_defaultAccount) == false)
                    m_connection.InvokeAsync(AssemblyResolverAttribute.DecodeStringKeyed(5, '\u0099', 197283785, null), m_defaultAccount,
                        AssemblyResolverAttribute.DecodeStringFromKey(null, 573628413, null, 4),
                        BririRioParametersPanel.ResolveString(4, 997148211, 10), CancellationToken.None);
            }

            // Must be set before the joins: both thread loops test it on each pass, and the hub
            // handler stops queueing.
            m_stopSubscriptionThread.Value = true;

            // Each thread gets up to 10 seconds (10000 ms) to finish its current pass before it is
            // aborted.
            if (m_sendThread != null && m_sendThread.Join(10000) == false)
                m_sendThread.Abort();

            m_sendThread = null;

            if (m_listenThread != null && m_listenThread.Join(10000) == false)
                m_listenThread.Abort();

            m_listenThread = null;

            // With these reset, Subscribe reports Error and ProcessQuoteList drops messages until
            // the next Connect.
            m_defaultAccount = String.Empty;
            m_dataFeed = null;
            m_connection = null;
        }

        /// <summary>
        /// Sends one batch of queued subscription changes to the hub, removals first and then
        /// additions, each in chunks of at most 100 keys. An exception is logged and not rethrown.
        /// </summary>
        private static void ProcessSubscripionChanges()
        {
            try
            {
                // With no hub the queues stay untouched and the flag is not set again, so nothing
                // goes out until a later Subscribe or Unsubscribe sets it.
                if (m_connection == null)
                    return;

                // While the hub is not connected the queues stay as they are and the flag is set
                // again, so they are sent on a later pass.
                if (m_connection.State != HubConnectionState.Connected)
                {
                    m_subscriptionsChanged.Value = true;
                    return;
                }

                // The queues stay filled here; they go out on the next pass that finds the flag
                // set and a default account present.
                if (String.IsNullOrEmpty(m_defaultAccount) == true)
                    return;

                // Both queues are copied and the copied keys removed, so each pass sends one batch of changes
                // and later calls to Subscribe or Unsubscribe fill the queues for the next pass.
                var allSubscriptionsToDelete = new Dictionary<SubscriptionKey, Int32>(m_allSubscriptionsToDelete);
                var allSubscriptionsToAdd = new Dictionary<SubscriptionKey, Int32>(m_allSubscriptionsToAdd);

                foreach (var addKey in allSubscriptionsToAdd.Keys)
                    m_allSubscriptionsToAdd.TryRemove(addKey, out _);
                foreach (var deleteKey in allSubscriptionsToDelete.Keys)
                    m_allSubscriptionsToDelete.TryRemove(deleteKey, out _);

                // A key that was added and removed again within this batch is not sent as an add.
                foreach (var deleteKey in allSubscriptionsToDelete.Keys)
                    allSubscriptionsToAdd.Remove(deleteKey);

                /*
                * Entfernt ein oder mehrere Instrumente vom Empfang
                */
                while (allSubscriptionsToDelete.Count > 0)
                {
                    // Example: 250 keys to delete give three hub calls, with 100, 100 and 50 local
                    // symbols; the loop ends once the copy is empty.
                    SubscriptionKey[] removeKeys = allSubscriptionsToDelete.Keys.Take(100).ToArray(); //max 100 auf einmal

                    // Stops the loop if Take yields nothing, so it cannot spin.
                    if (removeKeys.Length == 0)
                        break;

                    // Removals carry only local symbols and no account, unlike the additions
                    // below.
                    m_connection.InvokeAsync(AssemblyResolverAttribute.DecodeString(612440140, 't', 8), removeKeys.Select(s => s.GetLocalSymbol()), CancellationToken.None);

                    foreach (var removeKey in removeKeys)
                        allSubscriptionsToDelete.Remove(removeKey);
                }

                /*
                * Fuegt ein oder mehrere Instrumente fuer den Empfang hinzu, gruppiert je Konto
                */
                while (allSubscriptionsToAdd.Count > 0)
                {
                    SubscriptionKey[] addKeys = allSubscriptionsToAdd.Keys.Take(100).ToArray(); //max 100 auf einmal

                    if (addKeys.Length == 0)
                        break;

                    // Each added local symbol is marked for ThreadListen, which calls
                    // FindInstrument for it; setting the value to 1 keeps a repeated symbol as a
                    // single entry.
                    foreach (var addKey in addKeys)
                        m_pendingInstrumentLookups.AddOrUpdate(addKey.GetLocalSymbol(), 1, (key, value) => 1);

                    // Additions go out as one hub call per account: keys A/acc1, B/acc1 and C/acc2
                    // give two calls, one with [A, B] and one with [C].
                    var symbolsByAccount = new Dictionary<String, List<String>>();

                    foreach (var addKey in addKeys)
                    {
                        var account = addKey.GetBrokerSymbol();

                        // Subscribe already fills in the default account, so this fallback only
                        // acts when the default was empty at that time.
                        if (String.IsNullOrEmpty(account))
                            account = m_defaultAccount;

                        var symbol = addKey.GetLocalSymbol();

                        if (symbolsByAccount.TryGetValue(account, out var symbols))
                            symbols.Add(symbol);
                        else
                            symbolsByAccount.Add(account, new List<String> { symbol });
                    }

                    foreach (var symbolsOfAccount in symbolsByAccount)
                        m_connection.InvokeAsync(AssemblyResolverAttribute.DecodeStringKeyed(2, '(', 197283790, null), symbolsOfAccount.Key,
                            symbolsOfAccount.Value.ToArray(), BririRioParametersPanel.ResolveString(3, 997148212, 11), CancellationToken.None);

                    foreach (var addKey in addKeys)
                        allSubscriptionsToAdd.Remove(addKey);
                }
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
            }
        }

        /// <summary>
        /// While quote lists are queued they are processed back to back with no sleep; only when
        /// the queue is empty does the loop wait 20 ms and then check the change flag, so
        /// subscription changes go out between bursts of quotes. An exception from one quote list
        /// is logged and the loop keeps running.
        /// </summary>
        private static void ThreadSend()
        {
            while (m_stopSubscriptionThread.Value == false)
            {
                if (m_dequeue.TryDequeue(out var quoteListModel))
                {
                    if (quoteListModel != null)
                    {
                        try
                        {
                            ProcessQuoteList(quoteListModel);
                        }
                        catch (Exception ex)
                        {
                            Logger.DFRalvezo.Error(ex);
                        }
                    }

                    // Goes straight to the next message, so the subscription check below is
                    // skipped while messages keep arriving.
                    continue;
                }

                Thread.Sleep(20);

                // ProcessSubscripionChanges runs only when this check on m_subscriptionsChanged
                // returns true; Subscribe, Unsubscribe and the not-connected branch of
                // ProcessSubscripionChanges set that flag.
                if (GuardAttribute.TestAndSetFlag(m_subscriptionsChanged, true, false, 782, 888))
                    ProcessSubscripionChanges();
            }
        }

        /// <summary>
        /// Turns one quote list into a tick (lvl 0) or a market depth update (lvl 1). Other levels
        /// are dropped, and so is a message with no id, level or items, or whose id matches no
        /// local symbol key in m_allSelections.
        /// </summary>
        private static void ProcessQuoteList(QuoteListModel quoteListModel)
        {
            if (m_dataFeed == null)
                return;

            if (quoteListModel == null)
                return;

            if (String.IsNullOrEmpty(quoteListModel.id))
                return;

            if (quoteListModel.lvl.HasValue == false)
                return;

            if (quoteListModel.qt == null)
                return;

            if (quoteListModel.qt.Count() < 1)
                return;

            if (m_allSelections.TryGetValue(quoteListModel.id, out var symbolSelection) == false)
                symbolSelection = null;

            if (symbolSelection == null)
                return;

            // The heartbeat time is updated for every accepted message, even one whose items
            // change nothing.
            var utcTime = NewOrderRequest.GetTimestamp('\u0301', '\u0358');
            m_timeOfLastHeartBeat.Value = utcTime;

            // Records whether any item carried a value; with none, no tick or depth update is
            // sent.
            var tricFlag = false;

            if (quoteListModel.lvl == 0)
            {
                // Fields missing from the message stay 0 in the tick, because earlier values are
                // not kept here.
                var ask = 0.0;
                var bid = 0.0;
                var lastPrice = 0.0;
                var askSize = 0L;
                var bidSize = 0L;
                var lastVolume = 0L;

                foreach (var item in quoteListModel.qt)
                {
                    if (item == null)
                        continue;

                    //letzter Handel
                    if (item.typ == AssemblyResolverAttribute.DecodeStringFromKey(null, 573628403, null, 7))
                    {
                        if (item.prc != null)
                        {
                            lastPrice = (Double)item.prc.Value;
                            tricFlag = true;
                        }

                        if (item.vol != null)
                        {
                            lastVolume = item.vol.Value;
                            tricFlag = true;
                        }
                    }
                    //Offer
                    else if (item.typ == AssemblyResolverAttribute.DecodeStringKeyed(8, '\u008A', 197283798, null))
                    {
                        if (item.prc != null)
                        {
                            ask = (Double)item.prc.Value;
                            tricFlag = true;
                        }

                        // Ask and bid sizes are taken only when positive, while the last trade
                        // volume is taken for any value, 0 included.
                        if (item.vol != null && item.vol > 0)
                        {
                            askSize = item.vol.Value;
                            tricFlag = true;
                        }
                    }
                    //Bid
                    else if (item.typ == NewOrderRequest.LookupString(2061515759, '|', 4, 13L))
                    {
                        if (item.prc != null)
                        {
                            bid = (Double)item.prc.Value;
                            tricFlag = true;
                        }

                        if (item.vol != null && item.vol > 0)
                        {
                            bidSize = item.vol.Value;
                            tricFlag = true;
                        }
                    }
                }

                if (tricFlag != true)
                    return;

                if (BririRio.InstrumentCache.TryGetValue(symbolSelection.LocalSymbol, out var instrument) == false)
                    instrument = null;

                // For instruments of the type tested here, a last price that CheckValidPrice
                // accepts sets the last volume to 1, replacing any volume from the message.
                if (instrument != null &&
                    instrument.type == AssemblyResolverAttribute.DecodeStringFromKey(null, 573628402, null, 0) &&
                    AssemblyResolverAttribute.CheckValidPrice(lastPrice, 154, '\u00B8'))
                    lastVolume = 1L;

                // DailyVolume is left as NaN; none of the items read above gives a value for it.
                var tick = new Tick(symbolSelection, lastPrice, utcTime, (Double)lastVolume, bid, ask, (Double)bidSize, (Double)askSize)
                {
                    DailyVolume = Double.NaN
                };

                // The tick goes through NewOrderRequest.ProcessTick before OnNewQuote2 hands it to
                // the data feed.
                NewOrderRequest.ProcessTick(tick, 622, '\u0276');
                m_dataFeed.OnNewQuote2(tick);

                return;
            }

            if (quoteListModel.lvl != 1)
                return;

            // A depth update needs the MarketDepth that Subscribe created for this symbol; without
            // one the message is dropped.
            if (m_allMarketDepths.TryGetValue(quoteListModel.id, out var marketDepth) == false)
                return;

            if (marketDepth == null)
                return;

            if (marketDepth.AskOrders == null)
                return;

            if (marketDepth.BidOrders == null)
                return;

            foreach (var item in quoteListModel.qt)
            {
                if (item == null)
                    continue;

                // The level number is read from the fourth character on: an item for ask level 2
                // updates AskOrders entry 1. A level that doesn't parse or has no entry is
                // skipped.
                if (item.typ.StartsWith(NewOrderRequest.LookupString(2061515755, '\u008D', 0, 1L)))
                {
                    if (int.TryParse(item.typ.Substring(3), out var askLevel) == false)
                        continue;

                    if (marketDepth.AskOrders.TryGetValue(askLevel - 1, out var askItem) == false) //askN beginnt bei 1
                        continue;

                    if (item.prc != null)
                    {
                        askItem.Price = (Double)item.prc.Value;
                        tricFlag = true;
                    }

                    if (item.vol != null)
                    {
                        // Sizes are cast to Int32 for the depth entries.
                        askItem.Size = (Int32)item.vol.Value;
                        tricFlag = true;
                    }
                }
                else if (item.typ.StartsWith(AssemblyResolverAttribute.DecodeStringKeyed(1, '#', 197283807, null)))
                {
                    if (int.TryParse(item.typ.Substring(3), out var bidLevel) == false)
                        continue;

                    if (marketDepth.BidOrders.TryGetValue(bidLevel - 1, out var bidItem) == false) //bidN beginnt bei 1
                        continue;

                    if (item.prc != null)
                    {
                        bidItem.Price = (Double)item.prc.Value;
                        tricFlag = true;
                    }

                    if (item.vol != null)
                    {
                        bidItem.Size = (Int32)item.vol.Value;
                        tricFlag = true;
                    }
                }
            }

            if (tricFlag == false)
                return;

            // The same MarketDepth object is changed in place and passed on each time, so the data
            // feed sees the combined state of all levels.
            m_dataFeed.OnMarketDepth(marketDepth);
        }

        /// <summary>
        /// Sucht die Instrumente neu abonnierter Symbole
        /// </summary>
        private static void ThreadListen()
        {
            // Looks up instruments for symbols queued by ProcessSubscripionChanges; each pending
            // symbol is removed as it is taken, and the thread sleeps 100 ms when there is none.
            while (m_stopSubscriptionThread.Value == false)
            {
                try
                {
                    // Pending symbols are moved into a local copy with TryRemove, so a symbol
                    // marked again during the lookups is picked up on the next pass.
                    var pendingLookups = new Dictionary<String, Int32>();
                    foreach (var symbol in m_pendingInstrumentLookups.Keys)
                    {
                        if (m_pendingInstrumentLookups.TryRemove(symbol, out var mark))
                            pendingLookups[symbol] = mark;
                    }

                    if (pendingLookups.Count < 1)
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    foreach (var pendingLookup in pendingLookups)
                    {
                        // Lookups run one after another; m_dataFeed can be null after Disconnect,
                        // and the stop check after each lookup lets Disconnect end a long list
                        // early.
                        m_dataFeed?.FindInstrument(pendingLookup.Key);

                        if (m_stopSubscriptionThread.Value == true)
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFRalvezo.Error(ex);
                }
            }
        }

        /// <summary>
        /// Adds one subscriber for a symbol and account. The first subscriber for a key name
        /// creates its MarketDepth and queues the key for the hub; later ones only raise the count.
        /// The callback gets Error when there is no selection or no data feed, and otherwise Ok at
        /// once, before any hub call is sent.
        /// </summary>
        public static void Subscribe(SymbolSelection symbolSelection, OnSubscriptionCompletedDelegate action = null)
        {
            if (symbolSelection == null || m_dataFeed == null)
            {
                action?.Invoke(symbolSelection, SubscriptionConnectionResult.Error);

                return;
            }

            var symbolKey = new SubscriptionKey();
            symbolKey.SetLocalSymbol(symbolSelection.LocalSymbol);
            // The account comes from the selection's order parameters when it has any, else from
            // the default account, so the same symbol under two accounts is two subscriptions.
            symbolKey.SetBrokerSymbol(symbolSelection.BrokerOrderParameters == null ? null : StringDecoder.GetOrderAccount(symbolSelection.BrokerOrderParameters, 70, '-'));
            symbolKey.SymbolSelection = symbolSelection;

            if (String.IsNullOrEmpty(symbolKey.GetBrokerSymbol()))
                symbolKey.SetBrokerSymbol(m_defaultAccount);

            var subscriptionItem = new Tuple<SubscriptionKey, int>(symbolKey, 1);

            // Example: the first call stores count 1; a second call for the same key name keeps
            // the first SubscriptionKey and stores count 2.
            var subscription = m_allSubscriptions.AddOrUpdate
            (
                symbolKey.GetKeyName(),
                subscriptionItem,
                (key, existing) => existing == null ? subscriptionItem : new Tuple<SubscriptionKey, int>(existing.Item1, existing.Item2 + 1) //sum the number of subscriptions up
            );

            // The first selection stored for a local symbol is kept and later ones are ignored;
            // this map is keyed by local symbol only, while the counts are per symbol and account.
            m_allSelections.AddOrUpdate(symbolKey.GetLocalSymbol(), symbolSelection, (key, existing) => existing);

            // Also true after a key was fully unsubscribed and removed, so subscribing again
            // queues it again.
            if (subscription.Item2 == 1) //never been subscribed before
            {
                var marketDepth = new MarketDepth();
                StringDecoder.SetSymbolSelection(marketDepth, symbolSelection, 741, '\u0294');
                marketDepth.Clear();
                // The depth is set up before it is stored; a depth already stored for the symbol
                // is kept.
                marketDepth.Initialize(5);

                m_allMarketDepths.AddOrUpdate(symbolKey.GetLocalSymbol(), marketDepth, (key, existing) => existing);

                m_allSubscriptionsToAdd.AddOrUpdate(symbolKey, 0, (key, value) => 0);

                m_subscriptionsChanged.Value = true;
            }

            action?.Invoke(symbolSelection, SubscriptionConnectionResult.Ok);
        }

        /// <summary>
        /// Removes one subscriber. When a key's count drops below 1 its entry is removed and queued
        /// for deletion; m_allSelections and m_allMarketDepths keep their entries.
        /// </summary>
        public static void Unsubscribe(SymbolSelection symbolSelection)
        {
            if (symbolSelection == null)
                return;

            var symbolKey = new SubscriptionKey();
            symbolKey.SetLocalSymbol(symbolSelection.LocalSymbol);
            symbolKey.SetBrokerSymbol(symbolSelection.BrokerOrderParameters == null ? null : StringDecoder.GetOrderAccount(symbolSelection.BrokerOrderParameters, 551, '\u024C'));

            if (String.IsNullOrEmpty(symbolKey.GetBrokerSymbol()))
                symbolKey.SetBrokerSymbol(m_defaultAccount);

            // For a key that was never subscribed, a count-0 entry is added here; the sweep below
            // removes it and queues it for deletion anyway.
            var subscriptionItem = new Tuple<SubscriptionKey, int>(symbolKey, 0);

            m_allSubscriptions.AddOrUpdate
            (
                symbolKey.GetKeyName(),
                subscriptionItem,
                (key, existing) => existing == null ? subscriptionItem : new Tuple<SubscriptionKey, int>(existing.Item1, existing.Item2 - 1)
            );

            var removed = false;

            // The sweep covers every entry below 1, not just this key, and reads from a list copy
            // while it removes. Example: count 1 becomes 0 and is removed; count 2 becomes 1 and
            // stays.
            foreach (var removal in m_allSubscriptions.Where(si => si.Value.Item2 < 1).Select(si => si.Key).ToList())
            {
                if (m_allSubscriptions.TryRemove(removal, out var removedItem) == false || removedItem == null)
                    continue;

                // Queues the SubscriptionKey stored at Subscribe time, not the one built here.
                m_allSubscriptionsToDelete.AddOrUpdate(removedItem.Item1, 0, (key, value) => 0);

                removed = true;
            }

            if (removed)
                m_subscriptionsChanged.Value = true;
        }

        /// <summary>
        /// Builds one entry for each key with at least one subscriber; enumerating the
        /// ConcurrentDictionary takes no lock, so changes made meanwhile may or may not show. Name
        /// and Symbol are set only when a selection exists for the local symbol.
        /// </summary>
        public static List<ConnectedItemInfo> GetConnectedItems()
        {
            var connectedItems = new List<ConnectedItemInfo>();

            foreach (var subscriptionItem in m_allSubscriptions)
            {
                if (subscriptionItem.Value == null)
                    continue;

                if (subscriptionItem.Value.Item1 == null)
                    continue;

                if (subscriptionItem.Value.Item2 < 1)
                    continue;

                m_allSelections.TryGetValue(subscriptionItem.Value.Item1.GetLocalSymbol(), out var selection);

                var connectedItemInfo = new ConnectedItemInfo()
                {
                    Key = BririRioParametersPanel.ResolveString(6, 997148222, 11) + subscriptionItem.Value.Item1.GetLocalSymbol(),
                    Function = ConnectedItemFunction.Subscription,
                    NumSubscriptions = subscriptionItem.Value.Item2,
                    DataFeed = m_dataFeed,
                    SymbolSelection = subscriptionItem.Value.Item1.SymbolSelection
                };

                if (selection != null)
                {
                    connectedItemInfo.Name = GuardAttribute.GetSymbolName(selection, 402, 458);
                    connectedItemInfo.Symbol = selection.Symbol;
                }

                connectedItems.Add(connectedItemInfo);
            }

            return connectedItems;
        }

        /// <summary>
        /// Subscription counts by key name; each tuple holds the first SubscriptionKey seen and its
        /// subscriber count.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Tuple<SubscriptionKey, Int32>> m_allSubscriptions;
        /// <summary>
        /// Keys waiting to be sent as additions, and below as removals; the values are always 0 and
        /// unused.
        /// </summary>
        private static readonly ConcurrentDictionary<SubscriptionKey, Int32> m_allSubscriptionsToAdd;
        private static readonly ConcurrentDictionary<SubscriptionKey, Int32> m_allSubscriptionsToDelete;
        private static readonly ConcurrentDictionary<String, SymbolSelection> m_allSelections;
        private static readonly ConcurrentDictionary<String, MarketDepth> m_allMarketDepths;

        private static BririRio m_dataFeed;
        private static String m_defaultAccount;

        private static HubConnection m_connection; //SignalR
        private static Thread m_sendThread;
        private static Thread m_listenThread;

        /// <summary>
        /// Quote lists queued by the hub handler and drained by the send thread.
        /// </summary>
        private static readonly ConcurrentQueue<QuoteListModel> m_dequeue;
        /// <summary>
        /// Local symbols waiting for FindInstrument on the listen thread; the value is only a mark.
        /// </summary>
        private static readonly ConcurrentDictionary<String, Int32> m_pendingInstrumentLookups;
        private static readonly ThreadSafeObject<DateTime> m_timeOfLastHeartBeat;
        /// <summary>
        /// Stop flag shared by both thread loops and the hub handler.
        /// </summary>
        private static readonly ThreadSafeBool m_stopSubscriptionThread;
        private static readonly ThreadSafeBool m_subscriptionsChanged;

        /// <summary>
        /// Holds the local symbol and account of one subscription and a cached key name built from
        /// both; each setter clears the cache so the next GetKeyName formats it again.
        /// </summary>
        private sealed class SubscriptionKey : IComparable
        {
            private String m_localSymbol;
            private String m_joinedKey;
            public SymbolSelection SymbolSelection;
            private String m_brokerSymbol;

            public String GetLocalSymbol()
            {
                return m_localSymbol;
            }

            public void SetLocalSymbol(String value)
            {
                m_localSymbol = value;
                m_joinedKey = null;
            }

            public String GetBrokerSymbol()
            {
                return m_brokerSymbol;
            }

            public void SetBrokerSymbol(String value)
            {
                m_brokerSymbol = value;
                m_joinedKey = null;
            }

            public String GetKeyName()
            {
                // Only a non-empty key name counts as cached.
                if (String.IsNullOrEmpty(m_joinedKey) == false)
                    return m_joinedKey;

                m_joinedKey = String.Format(AssemblyResolverAttribute.DecodeString(612440154, '4', 0), m_localSymbol, m_brokerSymbol);

                return m_joinedKey;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public int CompareTo(object obj)
            {
                // Any object that is not a SubscriptionKey sorts first (-1); otherwise the key
                // names are compared.
                if (!(obj is SubscriptionKey other))
                    return -1;

                return GuardAttribute.CompareStrings(GetKeyName(), other.GetKeyName(), 904, '\u03C0');
            }

            /// <summary>
            /// Both parts start empty rather than null.
            /// </summary>
            public SubscriptionKey()
            {
                m_localSymbol = String.Empty;
                m_brokerSymbol = String.Empty;
            }
        }
    }
}
