/*
 * Implements the IDataFeed contract: it exposes the feed's static configuration and channel-name
 * list, and lets callers subscribe to quote, market-depth, order-status, portfolio, login, logout,
 * historical-data and multi-leg-quote events. Five of these events keep their handler chains in
 * fields of the positionStore object. Market depth, order status and logout keep theirs in this
 * instance's own fields. Every add and remove accessor changes its chain with a compare-and-swap
 * retry loop instead of a lock, so concurrent subscribe and unsubscribe calls cannot overwrite one
 * another's handlers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using DataFeed;
using App.Trading;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        /// <summary>
        /// A plain constant. The DataFeedName property does not return it; that property resolves
        /// its text through StringResolver instead.
        /// </summary>
        public const string DATAFEED_NAME = "Fendetix";

        /// <summary>
        /// Returned as-is by AllDataFeedNames, so callers receive this shared array typed as
        /// IList&lt;string&gt;. Add or Remove through that interface throws NotSupportedException
        /// because an array has a fixed size.
        /// </summary>
        private static readonly string[] ChannelNames;
        /// <summary>
        /// Static, so CONFIG hands the same configuration object to every Fendetix instance.
        /// </summary>
        private static readonly DataFeedConfig feedConfig;
        private static readonly List<int> BarIntervals;
        private static Fendetix instance;
        /// <summary>
        /// Process-wide map shared by all instances. It is separate from the per-instance
        /// symbolSelections field declared below.
        /// </summary>
        internal static readonly ConcurrentDictionary<string, SymbolSelection> SymbolSelections;
        /// <summary>
        /// Process-wide last price per string key, shared by all instances.
        /// </summary>
        internal static readonly ConcurrentDictionary<string, double> LastPrices;

        private FendetixSocketClient client;
        private Thread worker;
        private readonly ThreadSafeObject<DateTime> lastHeartbeat;
        private readonly ConcurrentDictionary<string, SymbolSelection> symbolSelections;
        private readonly ConcurrentDictionary<string, MarketDepth> marketDepths;
        private readonly ConcurrentDictionary<string, SingleRealMarketOrder> orderCache;
        private readonly ConcurrentDictionary<string, List<Guid>> subscriptionIds;
        private readonly ThreadSafeBool isActive;
        private readonly ThreadSafeBool closing;
        private readonly ThreadSafeBool isEnabled;
        private bool isDisposed;
        /// <summary>
        /// Backing chain for OnUpdateMarketDepth. It is null when nobody is subscribed, including
        /// after the last handler is removed.
        /// </summary>
        private UpdateMarketDepthHandler marketDepthCallback;
        /// <summary>
        /// Backing chain for OnOrderStatusNotification, held per instance.
        /// </summary>
        private OrderStatusNotificationHandler orderStatusHandler;
        /// <summary>
        /// Backing chain for OnLogOut, held per instance.
        /// </summary>
        private EventHandler logOutHandler;
        private UpdateMultiLegMarketDepthHandler multiLegDepthHandler;
        /// <summary>
        /// Owns the chains for OnNewQuote, OnPortfolioChanged, OnLogin, OnUpdateHistoricalData and
        /// OnMultiLegNewQuote. Those accessors pass its members by ref to
        /// Interlocked.CompareExchange, so the members must stay fields, not properties. This
        /// object must be set before anyone subscribes to those five events.
        /// </summary>
        private PortfolioBook.SharedCaches positionStore;

        [SpecialName]
        internal static ConcurrentDictionary<string, SymbolMapper> GetMarketCaches()
        {
            // Passes through whatever SymbolMapper.Mappers returns, without copying or filtering
            // it.
            return SymbolMapper.Mappers();
        }

        public DataFeedConfig CONFIG
        {
            get { return feedConfig; }
        }

        public string DataFeedName
        {
            // Computed on each read through StringResolver.DecodeString rather than taken from
            // DATAFEED_NAME, so any change to the name must go through this call.
            get { return StringResolver.DecodeString(null, null, 1434606532, 7); }
        }

        public string ShortDataFeedName
        {
            // Resolved the same way as DataFeedName, with its own arguments.
            get { return StringResolver.DecodeString(null, null, 1434606533, 6); }
        }

        public IList<string> AllDataFeedNames
        {
            get { return ChannelNames; }
        }

        public event NewQuoteHandler OnNewQuote
        {
            add
            {
                // Snapshot of the chain before the lock-free update loop starts.
                NewQuoteHandler current = positionStore.NewQuote;
                NewQuoteHandler previous;
                do
                {
                    previous = current;
                    // Delegates are immutable, so Combine builds a new chain and leaves previous
                    // untouched. Adding a null value returns previous unchanged, so the exchange
                    // then succeeds without altering anything.
                    NewQuoteHandler combined = (NewQuoteHandler)Delegate.Combine(previous, value);
                    // The swap happens only if the field still holds the snapshot; the call
                    // returns what it found either way. Example: threads A and B both read null. A
                    // installs h1. B's exchange then returns h1, which differs from null, so B
                    // loops and installs h1 combined with h2.
                    current = Interlocked.CompareExchange(ref positionStore.NewQuote, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Same retry pattern for removal, working on the same shared field as the add
                // accessor.
                NewQuoteHandler current = positionStore.NewQuote;
                NewQuoteHandler previous;
                do
                {
                    previous = current;
                    // Remove takes out the last occurrence of value in the chain. If value was
                    // never added, it returns the chain unchanged and the loop exits after one
                    // pass. Removing the only handler yields null.
                    NewQuoteHandler reduced = (NewQuoteHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.NewQuote, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            add
            {
                // Identical loop, but on this instance's own field, so these subscribers belong to
                // this feed object rather than to positionStore.
                UpdateMarketDepthHandler current = marketDepthCallback;
                UpdateMarketDepthHandler previous;
                do
                {
                    previous = current;
                    UpdateMarketDepthHandler combined = (UpdateMarketDepthHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref marketDepthCallback, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Removal counterpart on the instance field. A racing subscribe forces a retry
                // instead of being lost.
                UpdateMarketDepthHandler current = marketDepthCallback;
                UpdateMarketDepthHandler previous;
                do
                {
                    previous = current;
                    UpdateMarketDepthHandler reduced = (UpdateMarketDepthHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref marketDepthCallback, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add
            {
                // Per-instance chain, updated with the same compare-and-swap loop as the other
                // events.
                OrderStatusNotificationHandler current = orderStatusHandler;
                OrderStatusNotificationHandler previous;
                do
                {
                    previous = current;
                    OrderStatusNotificationHandler combined = (OrderStatusNotificationHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref orderStatusHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                OrderStatusNotificationHandler current = orderStatusHandler;
                OrderStatusNotificationHandler previous;
                do
                {
                    previous = current;
                    OrderStatusNotificationHandler reduced = (OrderStatusNotificationHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref orderStatusHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add
            {
                // Stored on positionStore, so the chain lives in that object rather than in this
                // instance.
                PortfolioChangedDelegate current = positionStore.PortfolioChanged;
                PortfolioChangedDelegate previous;
                do
                {
                    previous = current;
                    PortfolioChangedDelegate combined = (PortfolioChangedDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.PortfolioChanged, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                PortfolioChangedDelegate current = positionStore.PortfolioChanged;
                PortfolioChangedDelegate previous;
                do
                {
                    previous = current;
                    PortfolioChangedDelegate reduced = (PortfolioChangedDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.PortfolioChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event EventHandler OnLogin
        {
            add
            {
                // OnLogin is backed by positionStore.Updated. Its subscribers run whenever code
                // invokes that field, not a field named for login.
                EventHandler current = positionStore.Updated;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.Updated, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = positionStore.Updated;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.Updated, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event EventHandler OnLogOut
        {
            add
            {
                // Logout subscribers are kept on this instance, unlike login subscribers, which go
                // to positionStore.
                EventHandler current = logOutHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref logOutHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = logOutHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref logOutHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add
            {
                // Chain kept in positionStore.HistoricalDataUpdated. The loop retries until no
                // other thread has changed the field between the read and the swap.
                OnUpdateHistoricalDataDelegate current = positionStore.HistoricalDataUpdated;
                OnUpdateHistoricalDataDelegate previous;
                do
                {
                    previous = current;
                    OnUpdateHistoricalDataDelegate combined = (OnUpdateHistoricalDataDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.HistoricalDataUpdated, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                OnUpdateHistoricalDataDelegate current = positionStore.HistoricalDataUpdated;
                OnUpdateHistoricalDataDelegate previous;
                do
                {
                    previous = current;
                    OnUpdateHistoricalDataDelegate reduced = (OnUpdateHistoricalDataDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.HistoricalDataUpdated, reduced, previous);
                }
                while (current != previous);
            }
        }

        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                // Chain kept in positionStore.NewMultiLegQuote, updated with the same retry loop.
                NewMultiLegQuoteHandler current = positionStore.NewMultiLegQuote;
                NewMultiLegQuoteHandler previous;
                do
                {
                    previous = current;
                    NewMultiLegQuoteHandler combined = (NewMultiLegQuoteHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.NewMultiLegQuote, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Removal mirrors the add accessor. Once the final handler is removed, the
                // positionStore field goes back to null.
                NewMultiLegQuoteHandler current = positionStore.NewMultiLegQuote;
                NewMultiLegQuoteHandler previous;
                do
                {
                    previous = current;
                    NewMultiLegQuoteHandler reduced = (NewMultiLegQuoteHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref positionStore.NewMultiLegQuote, reduced, previous);
                }
                while (current != previous);
            }
        }
    }
}
