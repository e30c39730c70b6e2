/*
 * Provides the identity, connection state and event wiring of the BririRio data feed behind
 * IDataFeed. The name properties return fixed strings, and AllDataFeedNames hands out
 * EndpointUrls. Every event has custom add and remove accessors that update the handler store with
 * a lock-free compare-and-swap loop, so concurrent subscribers never overwrite each other. Most
 * events keep their handlers in fields of uiResources rather than in this class. Only order-status
 * and log-out handlers live in private fields here, so whoever invokes those stores decides when
 * subscribers run.
 */
using calneVo;
using zalneBex;
using TelvaLio.Resources;
using DataFeed;
using DevComponents.DotNetBar;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using SymbolManagerConnector2;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Returns Config on each read, so callers always see the current Config rather than a
        /// value captured earlier.
        /// </summary>
        public DataFeedConfig CONFIG => Config;

        /// <summary>
        /// Being const, this value is baked into any assembly that reads it at compile time, so
        /// changing it requires rebuilding those callers too.
        /// </summary>
        public const string DATAFEED_NAME = "BririRio";

        public string DataFeedName => DATAFEED_NAME;

        /// <summary>
        /// This literal is separate from DATAFEED_NAME, so renaming the feed means editing both
        /// places.
        /// </summary>
        public string ShortDataFeedName => "BririRio";

        /// <summary>
        /// Returns whatever EndpointUrls yields without wrapping it, so callers get the endpoint
        /// URL list itself as the feed names.
        /// </summary>
        public IList<string> AllDataFeedNames => EndpointUrls;

        /// <summary>
        /// The field is readonly, so the ThreadSafeBool instance never changes; streaming state is
        /// flipped through that object and starts as false.
        /// </summary>
        internal readonly ThreadSafeBool IsStreaming = new ThreadSafeBool(initialState: false);

        /// <summary>
        /// The key/value header map is a ConcurrentDictionary, so it can be read and written from
        /// several threads without an outer lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> requestHeaders;

        /// <summary>
        /// A plain List&lt;string&gt; is not synchronized, so any code touching it from more than
        /// one thread must coordinate access itself.
        /// </summary>
        private readonly List<string> subscribedSymbols;

        private bool connectionActive;

        private SecurityProtocolType securityProtocol;

        /// <summary>
        /// Holds the OnOrderStatusNotification subscribers on this instance, unlike most events
        /// here, which store handlers in uiResources; it is null until the first handler is added.
        /// </summary>
        private OrderStatusNotificationHandler orderStatusHandler;

        /// <summary>
        /// Backing delegate for OnLogOut; it is null when nobody is subscribed, so code raising it
        /// must check for null first.
        /// </summary>
        private EventHandler LoggedOut;

        /// <summary>
        /// Subscribers are kept in uiResources.QuoteHandler, so they run whenever that field is
        /// invoked.
        /// </summary>
        public event NewQuoteHandler OnNewQuote
        {
            add
            {
                // Snapshot the current delegate; the loop below retries until no other thread has
                // changed the field between this read and the swap.
                NewQuoteHandler newQuoteHandler = uiResources.QuoteHandler;
                NewQuoteHandler newQuoteHandler2;
                do
                {
                    newQuoteHandler2 = newQuoteHandler;
                    // Delegate.Combine builds a new invocation list and leaves the snapshot
                    // unchanged; adding the same handler twice makes it run twice.
                    NewQuoteHandler value2 = (NewQuoteHandler)Delegate.Combine(newQuoteHandler2, value);
                    // CompareExchange stores value2 only if the field still equals the snapshot
                    // and returns what it found. For example, if threads adding A and B both read
                    // null, one installs A, and the other gets A back, sees it differ from null,
                    // and retries, ending with A+B.
                    newQuoteHandler = Interlocked.CompareExchange(ref uiResources.QuoteHandler, value2, newQuoteHandler2);
                }
                while (newQuoteHandler != newQuoteHandler2);
            }
            remove
            {
                // Removal follows the same retry pattern so a concurrent add or remove is not
                // lost.
                NewQuoteHandler newQuoteHandler = uiResources.QuoteHandler;
                NewQuoteHandler newQuoteHandler2;
                do
                {
                    newQuoteHandler2 = newQuoteHandler;
                    // Delegate.Remove drops the last occurrence of the handler; removing one that
                    // is absent leaves the list unchanged, and removing the only one yields null.
                    NewQuoteHandler value2 = (NewQuoteHandler)Delegate.Remove(newQuoteHandler2, value);
                    newQuoteHandler = Interlocked.CompareExchange(ref uiResources.QuoteHandler, value2, newQuoteHandler2);
                }
                while (newQuoteHandler != newQuoteHandler2);
            }
        }

        /// <summary>
        /// Market-depth subscribers live in uiResources.MarketDepthHandler and use the same
        /// compare-and-swap loop as OnNewQuote.
        /// </summary>
        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            add
            {
                UpdateMarketDepthHandler updateMarketDepthHandler = uiResources.MarketDepthHandler;
                UpdateMarketDepthHandler updateMarketDepthHandler2;
                do
                {
                    updateMarketDepthHandler2 = updateMarketDepthHandler;
                    UpdateMarketDepthHandler value2 = (UpdateMarketDepthHandler)Delegate.Combine(updateMarketDepthHandler2, value);
                    updateMarketDepthHandler = Interlocked.CompareExchange(ref uiResources.MarketDepthHandler, value2, updateMarketDepthHandler2);
                }
                while (updateMarketDepthHandler != updateMarketDepthHandler2);
            }
            remove
            {
                UpdateMarketDepthHandler updateMarketDepthHandler = uiResources.MarketDepthHandler;
                UpdateMarketDepthHandler updateMarketDepthHandler2;
                do
                {
                    updateMarketDepthHandler2 = updateMarketDepthHandler;
                    UpdateMarketDepthHandler value2 = (UpdateMarketDepthHandler)Delegate.Remove(updateMarketDepthHandler2, value);
                    updateMarketDepthHandler = Interlocked.CompareExchange(ref uiResources.MarketDepthHandler, value2, updateMarketDepthHandler2);
                }
                while (updateMarketDepthHandler != updateMarketDepthHandler2);
            }
        }

        /// <summary>
        /// Uses an explicit infinite loop with a break instead of do/while, but performs the same
        /// atomic combine-and-swap on the private orderStatusHandler field.
        /// </summary>
        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add
            {
                for (; ;)
                {
                    OrderStatusNotificationHandler orderStatusNotificationHandler = orderStatusHandler;
                    // click is only a second name for the snapshot; the swap below compares
                    // against this exact reference.
                    OrderStatusNotificationHandler click = orderStatusNotificationHandler;
                    OrderStatusNotificationHandler value2 = (OrderStatusNotificationHandler)Delegate.Combine(click, value);
                    // oldValue equals click only when no other thread changed orderStatusHandler
                    // since the snapshot, meaning value2 was actually stored.
                    OrderStatusNotificationHandler oldValue = Interlocked.CompareExchange(ref orderStatusHandler, value2, click);
                    if (oldValue == click)
                    {
                        break;
                    }
                }
            }
            remove
            {
                for (; ;)
                {
                    // Removal mirrors the add loop: it re-reads the field on each retry so it
                    // works from the latest list.
                    OrderStatusNotificationHandler orderStatusNotificationHandler = orderStatusHandler;
                    OrderStatusNotificationHandler click = orderStatusNotificationHandler;
                    OrderStatusNotificationHandler value2 = (OrderStatusNotificationHandler)Delegate.Remove(click, value);
                    OrderStatusNotificationHandler oldValue = Interlocked.CompareExchange(ref orderStatusHandler, value2, click);
                    if (oldValue == click)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Portfolio-change subscribers are stored in uiResources.PortfolioChangedHandler.
        /// </summary>
        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add
            {
                PortfolioChangedDelegate portfolioChangedDelegate = uiResources.PortfolioChangedHandler;
                PortfolioChangedDelegate portfolioChangedDelegate2;
                do
                {
                    portfolioChangedDelegate2 = portfolioChangedDelegate;
                    PortfolioChangedDelegate value2 = (PortfolioChangedDelegate)Delegate.Combine(portfolioChangedDelegate2, value);
                    portfolioChangedDelegate = Interlocked.CompareExchange(ref uiResources.PortfolioChangedHandler, value2, portfolioChangedDelegate2);
                }
                while (portfolioChangedDelegate != portfolioChangedDelegate2);
            }
            remove
            {
                PortfolioChangedDelegate portfolioChangedDelegate = uiResources.PortfolioChangedHandler;
                PortfolioChangedDelegate portfolioChangedDelegate2;
                do
                {
                    portfolioChangedDelegate2 = portfolioChangedDelegate;
                    PortfolioChangedDelegate value2 = (PortfolioChangedDelegate)Delegate.Remove(portfolioChangedDelegate2, value);
                    portfolioChangedDelegate = Interlocked.CompareExchange(ref uiResources.PortfolioChangedHandler, value2, portfolioChangedDelegate2);
                }
                while (portfolioChangedDelegate != portfolioChangedDelegate2);
            }
        }

        /// <summary>
        /// Login subscribers are stored in uiResources.ValueChangedHandler, so they are called
        /// whenever that field is invoked, whatever triggers it.
        /// </summary>
        public event EventHandler OnLogin
        {
            add
            {
                EventHandler eventHandler = uiResources.ValueChangedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref uiResources.ValueChangedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = uiResources.ValueChangedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref uiResources.ValueChangedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Unlike OnLogin, log-out handlers are kept in the private LoggedOut field of this
        /// instance.
        /// </summary>
        public event EventHandler OnLogOut
        {
            add
            {
                EventHandler eventHandler = LoggedOut;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    // The swap succeeds only if LoggedOut still holds eventHandler2; otherwise the
                    // returned current value becomes the next snapshot.
                    eventHandler = Interlocked.CompareExchange(ref LoggedOut, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = LoggedOut;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref LoggedOut, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Historical-data subscribers live in uiResources.HistoricalDataHandler and follow the
        /// same lock-free add and remove pattern.
        /// </summary>
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add
            {
                OnUpdateHistoricalDataDelegate onUpdateHistoricalDataDelegate = uiResources.HistoricalDataHandler;
                OnUpdateHistoricalDataDelegate onUpdateHistoricalDataDelegate2;
                do
                {
                    onUpdateHistoricalDataDelegate2 = onUpdateHistoricalDataDelegate;
                    OnUpdateHistoricalDataDelegate value2 = (OnUpdateHistoricalDataDelegate)Delegate.Combine(onUpdateHistoricalDataDelegate2, value);
                    onUpdateHistoricalDataDelegate = Interlocked.CompareExchange(ref uiResources.HistoricalDataHandler, value2, onUpdateHistoricalDataDelegate2);
                }
                while (onUpdateHistoricalDataDelegate != onUpdateHistoricalDataDelegate2);
            }
            remove
            {
                OnUpdateHistoricalDataDelegate onUpdateHistoricalDataDelegate = uiResources.HistoricalDataHandler;
                OnUpdateHistoricalDataDelegate onUpdateHistoricalDataDelegate2;
                do
                {
                    onUpdateHistoricalDataDelegate2 = onUpdateHistoricalDataDelegate;
                    OnUpdateHistoricalDataDelegate value2 = (OnUpdateHistoricalDataDelegate)Delegate.Remove(onUpdateHistoricalDataDelegate2, value);
                    onUpdateHistoricalDataDelegate = Interlocked.CompareExchange(ref uiResources.HistoricalDataHandler, value2, onUpdateHistoricalDataDelegate2);
                }
                while (onUpdateHistoricalDataDelegate != onUpdateHistoricalDataDelegate2);
            }
        }

        /// <summary>
        /// Multi-leg quote subscribers are stored in uiResources.MultiLegQuoteHandler, separate
        /// from the single-leg QuoteHandler used by OnNewQuote.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                NewMultiLegQuoteHandler newMultiLegQuoteHandler = uiResources.MultiLegQuoteHandler;
                NewMultiLegQuoteHandler newMultiLegQuoteHandler2;
                do
                {
                    newMultiLegQuoteHandler2 = newMultiLegQuoteHandler;
                    NewMultiLegQuoteHandler value2 = (NewMultiLegQuoteHandler)Delegate.Combine(newMultiLegQuoteHandler2, value);
                    newMultiLegQuoteHandler = Interlocked.CompareExchange(ref uiResources.MultiLegQuoteHandler, value2, newMultiLegQuoteHandler2);
                }
                while (newMultiLegQuoteHandler != newMultiLegQuoteHandler2);
            }
            remove
            {
                NewMultiLegQuoteHandler newMultiLegQuoteHandler = uiResources.MultiLegQuoteHandler;
                NewMultiLegQuoteHandler newMultiLegQuoteHandler2;
                do
                {
                    newMultiLegQuoteHandler2 = newMultiLegQuoteHandler;
                    NewMultiLegQuoteHandler value2 = (NewMultiLegQuoteHandler)Delegate.Remove(newMultiLegQuoteHandler2, value);
                    // When the exchange reports a different value, another thread modified the
                    // list, so the loop repeats the removal against that newer list.
                    newMultiLegQuoteHandler = Interlocked.CompareExchange(ref uiResources.MultiLegQuoteHandler, value2, newMultiLegQuoteHandler2);
                }
                while (newMultiLegQuoteHandler != newMultiLegQuoteHandler2);
            }
        }
    }
}
