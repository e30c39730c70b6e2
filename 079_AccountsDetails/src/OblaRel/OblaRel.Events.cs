/*
 * Exposes the feed's public events, initialises the type's static settings, and holds a few small
 * helpers. Events such as order status, market depth and logout keep their subscribers on the
 * shared orderCache object, so whatever raises them through that object reaches handlers added
 * here. The other events keep their subscribers in fields of this class. Every add and remove
 * accessor uses a lock-free compare-and-swap loop, so concurrent subscribers need no lock. The
 * static constructor runs once before first use of the type and fills the known names, the feature
 * flags, the feed configuration and the derivative market list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using DataFeed;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        /// <summary>
        /// Subscribers are stored in orderCache.MarketDepthCallback rather than in this class, so
        /// the cache invokes them directly when depth changes.
        /// </summary>
        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            // Delegates are immutable, so adding builds a new combined delegate and publishes it
            // only if the field still holds the snapshot it was built from.
            add
            {
                UpdateMarketDepthHandler handler2;
                // Snapshot of the current invocation list; it may be null when nobody has
                // subscribed, and Combine then returns value alone.
                UpdateMarketDepthHandler OnUpdateMarketDepth = orderCache.MarketDepthCallback;
                do
                {
                    handler2 = OnUpdateMarketDepth;
                    UpdateMarketDepthHandler handler3 = (UpdateMarketDepthHandler)Delegate.Combine(handler2, value);
                    // CompareExchange returns what the field held before the call. If another
                    // thread swapped in h1 after our snapshot of null, it returns h1, the loop
                    // condition fails, and the next pass combines h1 with value so neither
                    // subscription is lost.
                    OnUpdateMarketDepth = Interlocked.CompareExchange<UpdateMarketDepthHandler>(ref orderCache.MarketDepthCallback, handler3, handler2);
                }
                while (OnUpdateMarketDepth != handler2);
            }
            // Uses the same retry loop with Delegate.Remove, which drops the last occurrence of
            // value, returns the list unchanged when value is absent, and yields null once the
            // final handler is removed.
            remove
            {
                UpdateMarketDepthHandler handler2;
                UpdateMarketDepthHandler OnUpdateMarketDepth = orderCache.MarketDepthCallback;
                do
                {
                    handler2 = OnUpdateMarketDepth;
                    UpdateMarketDepthHandler handler3 = (UpdateMarketDepthHandler)Delegate.Remove(handler2, value);
                    OnUpdateMarketDepth = Interlocked.CompareExchange<UpdateMarketDepthHandler>(ref orderCache.MarketDepthCallback, handler3, handler2);
                }
                while (OnUpdateMarketDepth != handler2);
            }
        }

        /// <summary>
        /// Order status subscribers also live on orderCache, in OrderStatusCallback, using the same
        /// compare-and-swap pattern.
        /// </summary>
        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add
            {
                OrderStatusNotificationHandler handler2;
                OrderStatusNotificationHandler OnOrderStatusNotification = orderCache.OrderStatusCallback;
                do
                {
                    handler2 = OnOrderStatusNotification;
                    OrderStatusNotificationHandler handler3 = (OrderStatusNotificationHandler)Delegate.Combine(handler2, value);
                    OnOrderStatusNotification = Interlocked.CompareExchange<OrderStatusNotificationHandler>(ref orderCache.OrderStatusCallback, handler3, handler2);
                }
                while (OnOrderStatusNotification != handler2);
            }
            remove
            {
                OrderStatusNotificationHandler handler2;
                OrderStatusNotificationHandler OnOrderStatusNotification = orderCache.OrderStatusCallback;
                do
                {
                    handler2 = OnOrderStatusNotification;
                    OrderStatusNotificationHandler handler3 = (OrderStatusNotificationHandler)Delegate.Remove(handler2, value);
                    OnOrderStatusNotification = Interlocked.CompareExchange<OrderStatusNotificationHandler>(ref orderCache.OrderStatusCallback, handler3, handler2);
                }
                while (OnOrderStatusNotification != handler2);
            }
        }

        /// <summary>
        /// Portfolio change subscribers are kept in this class's own portfolioChanged field, not in
        /// the cache.
        /// </summary>
        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add
            {
                PortfolioChangedDelegate handler2;
                PortfolioChangedDelegate onPortfolioChanged = this.portfolioChanged;
                do
                {
                    handler2 = onPortfolioChanged;
                    PortfolioChangedDelegate handler3 = (PortfolioChangedDelegate)Delegate.Combine(handler2, value);
                    onPortfolioChanged = Interlocked.CompareExchange<PortfolioChangedDelegate>(ref this.portfolioChanged, handler3, handler2);
                }
                while (onPortfolioChanged != handler2);
            }
            remove
            {
                PortfolioChangedDelegate handler2;
                PortfolioChangedDelegate onPortfolioChanged = this.portfolioChanged;
                do
                {
                    handler2 = onPortfolioChanged;
                    PortfolioChangedDelegate handler3 = (PortfolioChangedDelegate)Delegate.Remove(handler2, value);
                    onPortfolioChanged = Interlocked.CompareExchange<PortfolioChangedDelegate>(ref this.portfolioChanged, handler3, handler2);
                }
                while (onPortfolioChanged != handler2);
            }
        }

        /// <summary>
        /// Login subscribers are stored in loginCompleted on this instance.
        /// </summary>
        public event EventHandler OnLogin
        {
            add
            {
                EventHandler handler2;
                EventHandler onLogin = this.loginCompleted;
                do
                {
                    handler2 = onLogin;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    onLogin = Interlocked.CompareExchange<EventHandler>(ref this.loginCompleted, handler3, handler2);
                }
                while (onLogin != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler onLogin = this.loginCompleted;
                do
                {
                    handler2 = onLogin;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    onLogin = Interlocked.CompareExchange<EventHandler>(ref this.loginCompleted, handler3, handler2);
                }
                while (onLogin != handler2);
            }
        }

        /// <summary>
        /// Logout subscribers are stored in orderCache.ClosedHandler, so whatever raises that
        /// handler through the cache notifies them; the event name and the field name differ.
        /// </summary>
        public event EventHandler OnLogOut
        {
            add
            {
                EventHandler handler2;
                EventHandler OnLogOut = orderCache.ClosedHandler;
                do
                {
                    handler2 = OnLogOut;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    OnLogOut = Interlocked.CompareExchange<EventHandler>(ref orderCache.ClosedHandler, handler3, handler2);
                }
                while (OnLogOut != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler OnLogOut = orderCache.ClosedHandler;
                do
                {
                    handler2 = OnLogOut;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    OnLogOut = Interlocked.CompareExchange<EventHandler>(ref orderCache.ClosedHandler, handler3, handler2);
                }
                while (OnLogOut != handler2);
            }
        }

        /// <summary>
        /// Historical data subscribers are kept in this instance's updateHistoricalData field.
        /// </summary>
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add
            {
                OnUpdateHistoricalDataDelegate handler2;
                OnUpdateHistoricalDataDelegate onUpdateHistoricalData = this.updateHistoricalData;
                do
                {
                    handler2 = onUpdateHistoricalData;
                    OnUpdateHistoricalDataDelegate handler3 = (OnUpdateHistoricalDataDelegate)Delegate.Combine(handler2, value);
                    onUpdateHistoricalData = Interlocked.CompareExchange<OnUpdateHistoricalDataDelegate>(ref this.updateHistoricalData, handler3, handler2);
                }
                while (onUpdateHistoricalData != handler2);
            }
            remove
            {
                OnUpdateHistoricalDataDelegate handler2;
                OnUpdateHistoricalDataDelegate onUpdateHistoricalData = this.updateHistoricalData;
                do
                {
                    handler2 = onUpdateHistoricalData;
                    OnUpdateHistoricalDataDelegate handler3 = (OnUpdateHistoricalDataDelegate)Delegate.Remove(handler2, value);
                    onUpdateHistoricalData = Interlocked.CompareExchange<OnUpdateHistoricalDataDelegate>(ref this.updateHistoricalData, handler3, handler2);
                }
                while (onUpdateHistoricalData != handler2);
            }
        }

        /// <summary>
        /// Multi-leg quote subscribers are kept in newMultiLegQuote on this instance.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                NewMultiLegQuoteHandler handler2;
                NewMultiLegQuoteHandler onMultiLegNewQuote = this.newMultiLegQuote;
                do
                {
                    handler2 = onMultiLegNewQuote;
                    NewMultiLegQuoteHandler handler3 = (NewMultiLegQuoteHandler)Delegate.Combine(handler2, value);
                    onMultiLegNewQuote = Interlocked.CompareExchange<NewMultiLegQuoteHandler>(ref this.newMultiLegQuote, handler3, handler2);
                }
                while (onMultiLegNewQuote != handler2);
            }
            remove
            {
                NewMultiLegQuoteHandler handler2;
                NewMultiLegQuoteHandler onMultiLegNewQuote = this.newMultiLegQuote;
                do
                {
                    handler2 = onMultiLegNewQuote;
                    NewMultiLegQuoteHandler handler3 = (NewMultiLegQuoteHandler)Delegate.Remove(handler2, value);
                    onMultiLegNewQuote = Interlocked.CompareExchange<NewMultiLegQuoteHandler>(ref this.newMultiLegQuote, handler3, handler2);
                }
                while (onMultiLegNewQuote != handler2);
            }
        }

        /// <summary>
        /// Multi-leg depth subscribers are kept in updateMultiLegMarketDepth on this instance,
        /// separate from the single-leg depth callback on orderCache.
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                UpdateMultiLegMarketDepthHandler handler2;
                UpdateMultiLegMarketDepthHandler onMultiLegUpdateMarketDepth = this.updateMultiLegMarketDepth;
                do
                {
                    handler2 = onMultiLegUpdateMarketDepth;
                    UpdateMultiLegMarketDepthHandler handler3 = (UpdateMultiLegMarketDepthHandler)Delegate.Combine(handler2, value);
                    onMultiLegUpdateMarketDepth = Interlocked.CompareExchange<UpdateMultiLegMarketDepthHandler>(ref this.updateMultiLegMarketDepth, handler3, handler2);
                }
                while (onMultiLegUpdateMarketDepth != handler2);
            }
            remove
            {
                UpdateMultiLegMarketDepthHandler handler2;
                UpdateMultiLegMarketDepthHandler onMultiLegUpdateMarketDepth = this.updateMultiLegMarketDepth;
                do
                {
                    handler2 = onMultiLegUpdateMarketDepth;
                    UpdateMultiLegMarketDepthHandler handler3 = (UpdateMultiLegMarketDepthHandler)Delegate.Remove(handler2, value);
                    onMultiLegUpdateMarketDepth = Interlocked.CompareExchange<UpdateMultiLegMarketDepthHandler>(ref this.updateMultiLegMarketDepth, handler3, handler2);
                }
                while (onMultiLegUpdateMarketDepth != handler2);
            }
        }

        /// <summary>
        /// The runtime runs this once per application domain before any static member is read or an
        /// instance is created, so all instances share these values.
        /// </summary>
        static OblaRel()
        {
            // Two entries are built from character arrays; their text is used as stored.
            KnownNames = new string[]
            {
                new string(new char[]
                {
                    '\x000b', '$', '\x0019', '#', '\x0006', '\x0000', '\x0017', '\x0007', '\x000e', '\x000e', '%', '#', '\x001f', '"'
                }),
                new string(new char[]
                {
                    '\x0002', '#', '\f', '\x0017', '!', '\x0003', 'P', 'e'
                })
            };
            // Joins every character the platform rejects in file names with those it rejects in
            // paths; the two sets can overlap, so a character may appear twice.
            invalidFilenameRegex = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // Clears the shared component reference when the type is first initialised.
            ActiveComponent = null;

            // Seven feature flags are OR-ed into one value, and the same value is copied into
            // config below so both report identical capabilities.
            Features = DatafeedFeatures.DisplayControl
            | DatafeedFeatures.SymbolLookup
            | DatafeedFeatures.Realtime
            | DatafeedFeatures.HistoricalData
            | DatafeedFeatures.Login
            | DatafeedFeatures.AccountDetails
            | DatafeedFeatures.Trade;

            // History requests default to 250 bars, run up to 4 at a time and use a timeout of
            // 60000.
            config = new DataFeedConfig
            {
                Features = Features,
                HistoryDefaultBarsCount = 250,
                HistoryParallelHistoryCount = 4,
                HistoryTimeout = 60000,
            };
            // Market codes counted as derivatives: two literals, one built from characters, and
            // one read from the resource DERIVATIVE_OPTIONS_MARKET.
            DerivateMarkets = new List<string>(new string[]
            {
                "A", "FUT", new string(new char[]
                {
                    'F', 'C', 'L'
                }), Properties.Resources.DERIVATIVE_OPTIONS_MARKET
            });
        }

        /// <summary>
        /// A reset request does the same work as ResetSession, since both call DownloadAndExtract.
        /// </summary>
        private void RequestReset()
        {
            DownloadAndExtract();
        }

        /// <summary>
        /// Thin wrapper that returns GetAccountString's result for the given order parameters
        /// unchanged.
        /// </summary>
        private string ResolveAccountString(BrokerOrderParameters boPar)
        {
            return GetAccountString(boPar);
        }

        /// <summary>
        /// Reruns DownloadAndExtract; its effect is the same as RequestReset.
        /// </summary>
        private void ResetSession()
        {
            DownloadAndExtract();
        }

        /// <summary>
        /// Pairs a symbol selection with its remoting flow subscription so several users of one
        /// symbol can share a single entry.
        /// </summary>
        internal sealed class OrderEntry
        {
            public SymbolSelection Selection;
            public XRemoting.Flow.Subscription Subscription;
            /// <summary>
            /// Starts at one for the holder that creates the entry.
            /// </summary>
            public int RefCount = 1;
        }
    }
}
