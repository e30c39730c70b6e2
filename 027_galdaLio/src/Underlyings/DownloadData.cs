/*
 * Fetches an option chain and a daily bar history for one underlying or one symbol selection, and
 * reports each result through events. StartAll enables a one-shot flag and asks DataManager for
 * the chain. The chain callback then starts the daily history request through
 * HistoryContextManager, sized from the chain's farthest expiry. Both requests add to a shared
 * outstanding-download counter, and each completion callback takes one off it. The handler that
 * brings the counter to zero raises OnAllDataAvailable. The repack state object holds the request
 * ids, the busy flag for the daily request, the symbol selection and the chain subscribers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using calneVo;
using zalneBex;
using System.Runtime.CompilerServices;

namespace galdaLio.Underlyings
{
    public partial class DownloadData
    {
        /// <summary>
        /// True from the moment a chain request is issued until its matching callback arrives (or
        /// the request throws), so StartChain refuses to issue a second request while one is
        /// pending.
        /// </summary>
        readonly ThreadSafeBool _securityDownload = new ThreadSafeBool(false);
        /// <summary>
        /// Number of chain and daily requests that have been issued but not yet answered; it is
        /// incremented before each request and decremented in its completion handler, and
        /// OnAllDataAvailable fires only when a handler's decrement returns zero.
        /// </summary>
        readonly ThreadSafeLong _downloaders = new ThreadSafeLong(0L);
        readonly bool _fullChainUpdateRequired;
        readonly Underlying _underlying;
        BarSerie _daily;
        OptionChain _chain;
        /// <summary>
        /// Starts as an empty string and is replaced with HistoryContextManager's error text each
        /// time daily data arrives.
        /// </summary>
        string _historyError1D;
	    EventHandler<BarSerie> _onDailyHistoryAvailable;
        EventHandler<EventArgs> _onAllDataAvailable;
        HistoryContextEvents.OnNewQuoteDelegate _onNewQuote;
        ChainDownloadProgressDelegate _onChainDownloadProgress;

        /// <summary>
        /// Shared request state: FirstId is the pending chain request id, SecondId backs DailyID,
        /// IsBusy guards the daily request, and Selection is the fallback history symbol; both ids
        /// start as Guid.Empty, meaning no request.
        /// </summary>
        UnderlyingETF.SubscriptionState repack = new UnderlyingETF.SubscriptionState
        {
            IsBusy = new ThreadSafeBool(false),
            Label = String.Empty,
            FirstId = Guid.Empty,
            SecondId = Guid.Empty
        };

        /// <summary>
        /// Uses the underlying's historical-data symbol as Selection when it has one, otherwise its
        /// trading symbol; a null underlying leaves Selection unset.
        /// </summary>
        public DownloadData(Underlying underlying, bool fullChainUpdateRequired)
        {
	        _historyError1D = String.Empty;
	        _underlying = underlying;
	        
	        if (underlying != null)
            {
                repack.Selection = underlying.HistoricalDataSymbol != null ? underlying.HistoricalDataSymbol : underlying.Symbol;
            }

	        _fullChainUpdateRequired = fullChainUpdateRequired;
        }

        /// <summary>
        /// With no underlying, StartChain always returns false, so only the daily history can be
        /// downloaded, and it uses this symbol directly.
        /// </summary>
        public DownloadData(SymbolSelection symbol, bool fullChainUpdateRequired)
        {
	        _historyError1D = String.Empty;
	        _underlying = null;
	        repack.Selection = symbol;
            _fullChainUpdateRequired = fullChainUpdateRequired;
        }

        public BarSerie Daily
        {
            get
            {
                return _daily;
            }
            private set { _daily = value; }
        }

        public OptionChain Chain
        {
            get
            {
                return _chain;
            }
            private set { _chain = value; }
        }

        /// <summary>
        /// True while at least one chain or daily request is still waiting for its callback.
        /// </summary>
        public Boolean IsDownloading
        {
            get
            {
                return _downloaders.Value > 0;
            }
        }

        public bool IsChainDownloading
        {
            get
            {
                return _securityDownload.Value;
            }
        }

        public ChartSelection DailyChartSelection
        {
            get
            {
                return HistoryContextManager.GetChartSelection(DailyID);
            }
        }

        /// <summary>
        /// Guid.Empty until the first daily request starts; each later start replaces it with a new
        /// Guid, so callbacks carrying an older id are ignored.
        /// </summary>
        public Guid DailyID
        {
            get
            {
                return repack.SecondId;
            }
            private set { repack.SecondId = value; }
        }

        public string HistoryError1D
        {
            get
            {
                return _historyError1D;
            }
            private set { _historyError1D = value; }
        }

        /// <summary>
        /// Lock-free subscribe: read the current delegate, build the combined one, and publish it
        /// with CompareExchange only if no other thread changed the field in between; otherwise
        /// retry with the value that thread wrote. The same loop is used by every event below.
        /// </summary>
        public event EventHandler<BarSerie> OnDailyHistoryAvailable
        {
            add
            {
                EventHandler<BarSerie> exchange = _onDailyHistoryAvailable;
                EventHandler<BarSerie> compareExchange;

                do
                {
                    compareExchange = exchange;
                    EventHandler<BarSerie> newValue = (EventHandler<BarSerie>)Delegate.Combine(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onDailyHistoryAvailable, newValue, compareExchange);
                }
                while (exchange != compareExchange);
            }
            remove
            {
                EventHandler<BarSerie> exchange = _onDailyHistoryAvailable;
                EventHandler<BarSerie> compareExchange;

                do
                {
                    compareExchange = exchange;
                    EventHandler<BarSerie> newValue = (EventHandler<BarSerie>)Delegate.Remove(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onDailyHistoryAvailable, newValue, compareExchange);
                }
                while (exchange != compareExchange);
            }
        }

        /// <summary>
        /// Subscribers are kept in the shared repack state rather than in a field of this class,
        /// and OnChainAvailableInt reads them from there.
        /// </summary>
        public event EventHandler<OptionChain> OnChainAvailable
        {
            add
            {
                EventHandler<OptionChain> exchange = repack.OptionChainUpdated;
                EventHandler<OptionChain> compareExchange;

                do
                {
                    compareExchange = exchange;
                    EventHandler<OptionChain> newValue = (EventHandler<OptionChain>)Delegate.Combine(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref repack.OptionChainUpdated, newValue, compareExchange);
                }
                while (exchange != compareExchange);
            }
            remove 
            {
                EventHandler<OptionChain> exchange = repack.OptionChainUpdated;
                EventHandler<OptionChain> compareExchange;

                do
                {
                    compareExchange = exchange;
                    EventHandler<OptionChain> newValue = (EventHandler<OptionChain>)Delegate.Remove(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref repack.OptionChainUpdated, newValue, compareExchange);
                }
                while (exchange != compareExchange);
            }
        }

        public event EventHandler<EventArgs> OnAllDataAvailable
        {
            add
            {
                EventHandler<EventArgs> exchange = _onAllDataAvailable;
                EventHandler<EventArgs> compareExchange;

                do
                {
                    compareExchange = exchange;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Combine(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onAllDataAvailable, newValue, compareExchange);
                }
                while (exchange != compareExchange);
            }
            remove
            {
                EventHandler<EventArgs> exchange = _onAllDataAvailable;
                EventHandler<EventArgs> compareExchange;

                do
                {
                    compareExchange = exchange;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Remove(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onAllDataAvailable, newValue, compareExchange);
                }
                while (exchange != compareExchange);
            }
        }

        /// <summary>
        /// The loop compares the delegates after casting back to the delegate type, so it stops
        /// when CompareExchange returns the value it was given to compare against.
        /// </summary>
        public event HistoryContextEvents.OnNewQuoteDelegate OnNewQuote
        {
            add
            {
                Delegate exchange = _onNewQuote;

                Delegate compareExchange;

                do
                {
                    compareExchange = exchange;
                    Delegate newValue = Delegate.Combine(compareExchange as HistoryContextEvents.OnNewQuoteDelegate, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onNewQuote, newValue as HistoryContextEvents.OnNewQuoteDelegate, compareExchange as HistoryContextEvents.OnNewQuoteDelegate);
                }
                while (exchange as HistoryContextEvents.OnNewQuoteDelegate != compareExchange as HistoryContextEvents.OnNewQuoteDelegate);
            }
            remove
            {
                Delegate exchange = _onNewQuote;

                Delegate compareExchange;

                do
                {
                    compareExchange = exchange;
                    Delegate newValue = Delegate.Remove(compareExchange as HistoryContextEvents.OnNewQuoteDelegate, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onNewQuote, newValue as HistoryContextEvents.OnNewQuoteDelegate, compareExchange as HistoryContextEvents.OnNewQuoteDelegate);
                }
                while (exchange as HistoryContextEvents.OnNewQuoteDelegate != compareExchange as HistoryContextEvents.OnNewQuoteDelegate);
            }
        }

        public event ChainDownloadProgressDelegate OnChainDownloadProgress
        {
            add
            {
                Delegate exchange = _onChainDownloadProgress;

                Delegate compareExchange;

                do
                {
                    compareExchange = exchange;
                    Delegate newValue = Delegate.Combine(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onChainDownloadProgress, newValue as ChainDownloadProgressDelegate, compareExchange as ChainDownloadProgressDelegate);
                }
                while (exchange as ChainDownloadProgressDelegate != compareExchange as ChainDownloadProgressDelegate);
            }
            remove
            {
                Delegate exchange = _onChainDownloadProgress;

                Delegate compareExchange;

                do
                {
                    compareExchange = exchange;
                    Delegate newValue = Delegate.Remove(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref _onChainDownloadProgress, (ChainDownloadProgressDelegate) newValue, (ChainDownloadProgressDelegate) compareExchange);
                }
                while (exchange as ChainDownloadProgressDelegate != compareExchange as ChainDownloadProgressDelegate);
            }
        }

        /// <summary>
        /// Stops only a daily history context that has been started; the id is kept, so a later
        /// StartHistoryDaily stops the same context again before it starts a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void StopHistoryContext()
        {
            if (DailyID != Guid.Empty)
            {
                HistoryContextManager.Stop(DailyID);
            }
        }

        #region Start all and parallel downloaders

        /// <summary>
        /// Because the history request waits for the chain, its bar count can be worked out from
        /// the chain's expiries.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void StartAll(OptionsChainDownloadFlags flags = 0)
        {
	        // IsEnabled is set before the chain request is issued. The daily download therefore
	        // starts from the chain callback rather than here.
	        repack.IsEnabled = true;
	        // If StartChain returns early because a request is already pending, IsEnabled stays
	        // true and the pending request's callback still starts the daily history.
	        StartChain(flags);
        }

        /// <summary>
        /// Returns true only when the asynchronous chain request was issued; it returns false for a
        /// missing underlying, symbol or data feed, when a request is already pending, or when
        /// issuing the request throws.
        /// </summary>
        public bool StartChain(OptionsChainDownloadFlags flags = 0, Action onComplete = null)
        {
            bool success = false;

            if ((_underlying == null)
                || (_underlying.Symbol == null)
                || (_underlying.DataFeed == null))
            {
                Logger.Iceberg.Info("OptionChainError: can not create option chain for null underlying");
                return success;
            }

            Logger.Iceberg.Info($"OptionChainError: can not create option chain for the underlying {_underlying.Name} : bad symbol name");

            // Check and set are two separate operations on the flag, so the guard covers
            // sequential calls from one caller.
            if (_securityDownload.Value)
            {
                return success;
            }

            _securityDownload.Value = true;

            try
            {
                // Runs when the chain arrives. The first callback after StartAll starts the daily
                // history and clears IsEnabled, so later chain refreshes do not restart it. It
                // then publishes the chain and finally runs the caller's onComplete.
                Action<Guid, OptionChain> onChainAvailable = (id, chain) =>
                {
                    if (repack.IsEnabled)
                    {
                        StartHistoryDaily(chain);
                        repack.IsEnabled = false;
                    }

                    OnChainAvailableInt(id, chain);

                    onComplete?.Invoke();
                };

                // Counted before the request is issued so that the decrement in
                // OnChainAvailableInt is always matched by this increment.
                _downloaders.Increment();
                success = true;

                // The returned id is kept so that OnChainAvailableInt can ignore callbacks
                // belonging to any other request.
                repack.FirstId = DataManager.GetOptionChainAsync(_underlying.Symbol, onChainAvailable, flags, OnChainDownloadInt);
            }
            catch (Exception chainDownloadException)
            {
                Logger.Iceberg.Error(chainDownloadException);

                // Undo the count only when it was taken, so the counter does not go negative; the
                // pending flag is cleared in either case so a retry can go ahead.
                if (success)
                {
                    _downloaders.Decrement();
                    success = false;
                }

                _securityDownload.Value = false;
            }

            return success;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void StartHistoryBoth()
        {
            StartHistoryDaily();
        }

        public void StartHistoryDaily()
        {
            StartHistoryDaily(null);
        }

        /// <summary>
        /// Returns without doing anything when no symbol is available or a daily request is already
        /// busy; IsBusy stays set until OnDailyDataAvailable clears it, or until an exception
        /// clears it here.
        /// </summary>
        private void StartHistoryDaily(OptionChain chain)
        {
            SymbolSelection symbolSelection = GetHistorySymbol();

            if (symbolSelection == null)
            {
                return;
            }

            if (repack.IsBusy.Value)
            {
                return;
            }

            repack.IsBusy.Value = true;
            bool counted = false;

            try
            {
                // The previous context is stopped before DailyID is replaced, because once the id
                // changes its callbacks are ignored and it would otherwise keep running.
                if (DailyID != Guid.Empty)
                {
                    HistoryContextManager.Stop(DailyID);
                }

                int barsCount = 0;

                // Finds the latest expiry over all trading classes; it reads the last item of each
                // expiry list and compares it with the others, so it assumes each list is in
                // ascending order.
                if (chain != null)
                {
                    DateTime lastExpiry = DateTime.MinValue;
                    var tradingClasses = chain.GetTradingClasses();

                    if (tradingClasses != null)
                    {
                        foreach (string tradingClass in tradingClasses)
                        {
                            var expiries = chain.GetExpiries(tradingClass);

                            if ((expiries == null) || (expiries.Count <= 0))
                            {
                                continue;
                            }

                            DateTime expiry = expiries[expiries.Count - 1];

                            if (expiry > lastExpiry)
                            {
                                lastExpiry = expiry;
                            }
                        }
                    }

                    if (lastExpiry != DateTime.MinValue)
                    {
                        // The day count is scaled by 5/7 and doubled, giving about two weekday
                        // bars per calendar day to expiry. For example, 400 days gives 400 * 5 / 7
                        // * 2 = 571.4, rounded up to 572 bars. A past expiry gives a negative
                        // count.
                        TimeSpan timeToExpiry = lastExpiry - DateTime.Now;
                        barsCount = (int)Math.Ceiling((int)Math.Ceiling(timeToExpiry.TotalDays) * 5d / 7d * 2d);
                    }
                }

                // Floor of 500 bars, used when there is no chain, no expiry, or a near expiry; for
                // example 70 days gives 100, which becomes 500.
                barsCount = Math.Max(barsCount, 500);

                var dailyRequest = new ChartSelection
                {
                    BarsCount = barsCount,
                    Interval = 1,
                    Periodicity = Periodicity.Daily,
                    SymbolSelection = symbolSelection
                };

                // A fresh id per request, set before the counter and the start call so the data
                // handler accepts only this request's callbacks.
                DailyID = Guid.NewGuid();
                _downloaders.Increment();
                counted = true;

                HistoryContextEvents eventsDaily = new HistoryContextEvents();

                eventsDaily.OnDataAvailable += OnDailyDataAvailable;
                eventsDaily.OnNewQuote += OnNewQuoteInt;
                HistoryContextManager.Start(DailyID, dailyRequest, eventsDaily);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);

                // The counter is undone only if it was incremented; clearing IsBusy lets the next
                // call retry.
                if (counted)
                {
                    _downloaders.Decrement();
                }

                repack.IsBusy.Value = false;
            }
        }

        /// <summary>
        /// Chooses the symbol for the history request. With no underlying it uses the stored
        /// Selection. It returns null, which skips the request, when the underlying has no
        /// historical-data symbol or no data feed. It falls back to the trading symbol when no
        /// connected feed serves the historical-data symbol.
        /// </summary>
        private SymbolSelection GetHistorySymbol()
        {
            if (_underlying == null)
            {
                return repack.Selection;
            }

            if (_underlying.HistoricalDataSymbol == null)
            {
                return null;
            }

            if (_underlying.DataFeed == null)
            {
                return null;
            }

            var dataFeed = global::DataFeed.AvailableDataFeeds.GetBySymbolSelection(_underlying.HistoricalDataSymbol);

            if ((dataFeed == null) || (dataFeed.IsConnected() == false))
            {
                return _underlying.Symbol;
            }

            return _underlying.HistoricalDataSymbol;
        }

        /// <summary>
        /// Completion handler for the daily request. It stores the bars and the error text, frees
        /// the busy guard, notifies daily subscribers, and raises OnAllDataAvailable if this was
        /// the last outstanding download.
        /// </summary>
        private void OnDailyDataAvailable(Guid id, BarSerie barSerie)
        {
            if (id != DailyID)
            {
                return;
            }

            Daily = barSerie;
            HistoryError1D = HistoryContextManager.GetError(DailyID);
            repack.IsBusy.Value = false;

            // The delegate is copied to a local so that a concurrent unsubscribe cannot null the
            // field between the null check and the call.
            var dailyHistoryAvailable = _onDailyHistoryAvailable;

            dailyHistoryAvailable?.Invoke(this, Daily);

            if (_downloaders.Decrement() != 0)
            {
                return;
            }

            EventHandler<EventArgs> onAllDataAvailable = _onAllDataAvailable;
            onAllDataAvailable?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnNewQuoteInt(Guid id, Tick tick, int count)
        {
            _onNewQuote?.Invoke(id, tick, count);
        }

        /// <summary>
        /// Completion handler for the chain request. Callbacks whose id is not the pending FirstId
        /// are dropped; a match clears FirstId and the pending flag before the chain is published,
        /// so a new StartChain can be issued from inside a subscriber.
        /// </summary>
        private void OnChainAvailableInt(Guid id, OptionChain chain)
        {
            if (id != repack.FirstId)
            {
                return;
            }

            // A null chain is logged as zero options and still stored and published.
            Logger.Iceberg.Info(String.Format("OptionChain: {0} : {1}", _underlying.Name, chain != null ? chain.OptionsCount : 0));
            repack.FirstId = Guid.Empty;

            _securityDownload.Value = false;
            Chain = chain;

            EventHandler<OptionChain> handler = repack.OptionChainUpdated;
            handler?.Invoke(this, Chain);

            // When the daily request is still pending, OnDailyDataAvailable raises
            // OnAllDataAvailable instead.
            if (_downloaders.Decrement() != 0)
            {
                return;
            }

            EventHandler<EventArgs> onAllDataAvailable = _onAllDataAvailable;
            onAllDataAvailable?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Passes the data manager's progress callback through to OnChainDownloadProgress
        /// subscribers; it does nothing when none are attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnChainDownloadInt(int current, int total, string title, string message, Guid? id)
        {
            _onChainDownloadProgress?.Invoke(current, total, title, message, id);
        }

        #endregion

        internal sealed class DownloadDataSource
        {
            internal Color primary;
            internal Color secondary;
            internal Color tertiary;
            internal Color quaternary;
            internal Color quinary;
        }
    }
}
