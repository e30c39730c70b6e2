/*
 * Estimates a put-call-parity price of an underlying for each selected trading class and expiry,
 * and derives implied dividends from how far those estimates sit from the underlying's last price.
 * SelectedExpiries holds the wanted trading-class and expiry pairs, and _items holds one
 * PutCallParityEntry for each of them. Calculate first prunes entries that are no longer selected,
 * then creates the missing ones, then updates every entry and rebuilds the dividend schedule. Each
 * entry picks a call/put pair near the money, subscribes both symbols to a data feed and raises a
 * change callback, which is forwarded through OnPutCallParityReceived to mark the strategy as
 * changed. Only the selections and the risk-free rate are saved and restored.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using calneVo;
using renlaVel;
using zalneBex;
using DataFeed;

namespace galdaLio
{
    public class PutCallParity : IDisposable
    {
        #region Private

        /// <summary>
        /// Serialize writes this value first and Deserialize compares against it; a stream that
        /// starts with any other Int32 gives null.
        /// </summary>
        private const int SerializationMagic = 378750519;

        private Underlying _underlying;

        private bool Disposed;

        /// <summary>
        /// Sum of the values passed to AddToOffset since the last ClearOffset; it is added only to
        /// the price that GetValues returns, never to the stored entry price.
        /// </summary>
        private double PayoffOffset;

        /// <summary>
        /// Maps a trading class to the expiries wanted for it. UpdateParities and
        /// ResetAndDownloadIfNeeded bring _items into line with this map, and AddSelections keeps
        /// each list free of duplicates and sorted.
        /// </summary>
        public Dictionary<string, List<DateTime>> SelectedExpiries
        {
            get;
            private set;
        } = new Dictionary<string, List<DateTime>>();

        /// <summary>
        /// A percentage: Update divides it by 100, so 5 means a continuous rate of 0.05 a year.
        /// </summary>
        public double RiskFreeRate { get; set; } = 0.0;

        /// <summary>
        /// Built under the same lock that UpdateImpliedDividends holds while it clears and refills
        /// _dividends, so a reader never sees a half-rebuilt schedule.
        /// </summary>
        public Dividends Dividends
        {
            get
            {
                lock (this)
                {
                    return new Dividends(_dividends);
                }
            }
        }

        /// <summary>
        /// Tracks one trading class and expiry: it holds the chosen strike's call and put symbols,
        /// keeps them subscribed, and turns their mid quotes into a parity price and a difference
        /// to the underlying.
        /// </summary>
        private sealed class PutCallParityEntry : IDisposable
        {
            #region Private

            private double _strike;

            /// <summary>
            /// Starts at MinValue, so the first RefreshPair call is always past its 15-day wait and
            /// selects a pair.
            /// </summary>
            private DateTime _lastPairChange = DateTime.MinValue;

            private OptionChainElement _callElement;
            private SymbolSelection _callSymbol;
            /// <summary>
            /// Set from RefreshPair's result, so the update that switches to a new pair leaves the
            /// entry invalid until a later update keeps the pair.
            /// </summary>
            private bool _invalid = true;

            /// <summary>
            /// Time the difference was last recomputed from quotes; between recomputes the price
            /// follows the underlying at a fixed offset.
            /// </summary>
            private DateTime _lastLog = DateTime.MinValue;

            private readonly string _underlyingName;

            private string _tradingClass = string.Empty;
            private DateTime _expiry = DateTime.MinValue;
            /// <summary>
            /// Underlying price minus the quote-based parity at the last recompute;
            /// UpdateImpliedDividends reads it as the cumulative dividend up to this expiry.
            /// </summary>
            private double _difference;

            private readonly ThreadSafeBool _validFlag = new ThreadSafeBool(false);

            private bool _disposed;

            private double _price = double.NaN;
            private SymbolSelection _putSymbol;
            private OptionChainElement _putElement;
            private EventHandler _changed;
            private List<double> _history = new List<double>();
            /// <summary>
            /// Strikes that got no quotes within 30 minutes of being chosen; RefreshPair removes
            /// them from the candidates.
            /// </summary>
            private HashSet<double> _excludedStrikes = new HashSet<double>();
            private OptionChain _chain;

            #endregion Private

            #region Public

            public string GetTradingClass() => _tradingClass;

            public DateTime GetExpiry() => _expiry;

            public double GetPrice() => _price;

            public double GetDifference() => _difference;

            public ThreadSafeBool GetValidFlag() => _validFlag;

            /// <summary>
            /// A price that is NaN or within double.Epsilon of zero counts as invalid, even when
            /// the pair itself is settled.
            /// </summary>
            public bool IsValid()
            {
                if (double.IsNaN(GetPrice())) return false;
                if (!(Math.Abs(GetPrice()) > double.Epsilon)) return false;
                return !_invalid;
            }

            public SymbolSelection GetCallSymbol() => _callSymbol;

            public SymbolSelection GetPutSymbol() => _putSymbol;

            public OptionChainElement GetCallElement() => _callElement;

            public OptionChainElement GetPutElement() => _putElement;

            /// <summary>
            /// Lock-free add: it combines the handler into the current delegate and retries
            /// whenever another thread replaced _changed between the read and the CompareExchange.
            /// </summary>
            public void AddChangedHandler(EventHandler value)
            {
                EventHandler h1 = _changed;
                EventHandler h2;
                do
                {
                    h2 = h1;
                    var h3 = (EventHandler)Delegate.Combine(h2, value);
                    h1 = Interlocked.CompareExchange(ref _changed, h3, h2);
                } while (!ReferenceEquals(h1, h2));
            }

            /// <summary>
            /// Same retry loop as AddChangedHandler; removing a handler that was never added leaves
            /// the delegate as it was.
            /// </summary>
            public void RemoveChangedHandler(EventHandler value)
            {
                EventHandler h1 = _changed;
                EventHandler h2;
                do
                {
                    h2 = h1;
                    var h3 = (EventHandler)Delegate.Remove(h2, value);
                    h1 = Interlocked.CompareExchange(ref _changed, h3, h2);
                } while (!ReferenceEquals(h1, h2));
            }

            #endregion Public

            #region Construction

            public PutCallParityEntry(string underlyingName, OptionChain chain, string tradingClass, DateTime expiry)
            {
                _underlyingName = underlyingName;
                _chain = chain;
                _tradingClass = tradingClass;
                _expiry = expiry;
            }

            /// <summary>
            /// Carries another entry's state over to a new chain. The trading class and expiry are
            /// taken from the other entry after the chained constructor has set them to empty and
            /// MinValue.
            /// </summary>
            public PutCallParityEntry(string underlyingName, OptionChain chain, PutCallParityEntry other)
                : this(underlyingName, chain, string.Empty, DateTime.MinValue)
            {
                if (other == null) return;

                _strike = other._strike;
                _lastPairChange = other._lastPairChange;
                _callSymbol = other._callSymbol;
                _putSymbol = other._putSymbol;
                // A copied entry counts as valid as soon as its copied price is nonzero, without
                // waiting for a pair refresh.
                _invalid = false;
                _lastLog = other._lastLog;
                _history = new List<double>(other._history);
                _excludedStrikes = new HashSet<double>(other._excludedStrikes);
                _tradingClass = other.GetTradingClass();
                _expiry = other.GetExpiry();
                _price = other.GetPrice();
                _difference = other.GetDifference();
                GetValidFlag().Value = other.GetValidFlag().Value;

                // The elements are looked up again in the new chain by trading class, expiry,
                // strike and series, so they refer to that chain and not the old one. A null chain
                // or a missing element gives null.
                _callElement = chain != null && other._callElement != null
                    ? chain.GetElement(other._callElement.TradingClass, other._callElement.Expiry, other._callElement.Strike, OptionSeries.Call)
                    : null;
                _putElement = chain != null && other._putElement != null
                    ? chain.GetElement(other._putElement.TradingClass, other._putElement.Expiry, other._putElement.Strike, OptionSeries.Put)
                    : null;
            }

            #region IDisposable Support

            /// <summary>
            /// Unsubscribes both symbols from the feed found for the call symbol, then drops the
            /// chain and the symbols. A second call does nothing.
            /// </summary>
            private void ReleaseResources(bool disposing)
            {
                if (_disposed) return;

                if (disposing)
                {
                    if (AvailableDataFeeds.GetBySymbolSelection(_callSymbol) is IDataFeed feed)
                    {
                        feed.UnSubscribe(_callSymbol);
                        feed.UnSubscribe(_putSymbol);
                    }

                    _chain = null;
                    _callSymbol = null;
                    _putSymbol = null;
                }

                _disposed = true;
            }

            public void Dispose()
            {
                ReleaseResources(true);
            }

            #endregion IDisposable Support

            #endregion Construction

            #region Calculation

            /// <summary>
            /// Refreshes the pair if it is due, then prices parity from live mid quotes. It returns
            /// early without touching the price when a symbol is missing, a market is closed, a
            /// quote is missing or a price is not valid. It invokes _changed only after it has
            /// stored a new price.
            /// </summary>
            public void Update(DateTime analysisDate, double underlyingPrice, double riskFreeRate, double exchangeRate)
            {
                // RefreshPair returns true only when it switched to a new strike, which marks this
                // round invalid.
                _invalid = RefreshPair(underlyingPrice);

                if (_callSymbol == null) return;

                if (_putSymbol == null) return;

                // Only the first market ID of each symbol is checked; a symbol with no market IDs
                // is treated as open.
                if ((_callSymbol.MarketIDs?.Count ?? 0) > 0 && !MarketSessions.IsOpen(_callSymbol.MarketIDs[0], analysisDate)) return;

                if ((_putSymbol.MarketIDs?.Count ?? 0) > 0 && !MarketSessions.IsOpen(_putSymbol.MarketIDs[0], analysisDate)) return;

                var now = DateTime.Now;
                var callTick = LastTicks.Get(_callSymbol.Identifier);
                var putTick = LastTicks.Get(_putSymbol.Identifier);

                if (callTick == null || putTick == null)
                {
                    // no quotes since the pair was chosen: skip this strike and look again
                    if ((now - _lastPairChange).TotalMinutes > 30)
                    {
                        _excludedStrikes.Add(_callSymbol.Strike);
                        // Moving the last change back by 30 days and 15 minutes makes the next
                        // RefreshPair pass its 15-day check at once and choose the nearest strike
                        // that is not excluded.
                        _lastPairChange = now.AddMinutes(-15).AddDays(-30);
                    }
                    return;
                }

                // Mid quotes are used; with a valid exchange rate both are converted, e.g. 2.0 at
                // a rate of 1.1 becomes 2.2.
                var callPrice = callTick.MidPrice;
                var putPrice = putTick.MidPrice;

                if (!callPrice.IsValidPrice()) return;
                if (!putPrice.IsValidPrice()) return;

                var wasInvalid = double.IsNaN(GetPrice());

                if (exchangeRate.IsValidPrice())
                {
                    callPrice *= exchangeRate;
                    putPrice *= exchangeRate;
                }

                var timeToExpiry = GetExpiry() - analysisDate;
                // Continuous discount factor: with a rate of 5 and 73 days left, exp(-0.05 × 0.2)
                // = exp(-0.01) ≈ 0.99005. A date past expiry gives a negative time and a factor
                // above 1.
                var discount = Math.Exp(-1d * (riskFreeRate / 100d) * (timeToExpiry.TotalDays / 365d));

                // Parity S = C − P + K·e^(−rT). For example, call 6, put 4 and strike 100 with the
                // factor above give 2 + 99.005 = 101.005.
                var putCallParity = callPrice - putPrice + _strike * discount;

                if (!putCallParity.IsValidPrice()) return;

                var difference = GetDifference();

                // The difference is recomputed from quotes on the first priced update and then at
                // most once every 15 days, and each recompute is logged.
                if (_lastLog == DateTime.MinValue || (now - _lastLog).TotalDays > 15)
                {
                    difference = underlyingPrice - putCallParity;
                    _lastLog = now;

                    var sb = new StringBuilder();
                    sb.AppendFormat("", _underlyingName);
                    sb.AppendFormat("", underlyingPrice.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", putCallParity.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", difference.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", _callSymbol.Name);
                    sb.AppendFormat("", callTick.BidPrice.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", callTick.AskPrice.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", callPrice.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", _putSymbol.Name);
                    sb.AppendFormat("", putTick.BidPrice.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", putTick.AskPrice.ToString(CultureInfo.InvariantCulture));
                    sb.AppendFormat("", putPrice.ToString(CultureInfo.InvariantCulture));
                    Logger.Debugger.Debug(sb.ToString());
                }
                else
                {
                    // Between recomputes the stored difference is held fixed. With a difference of
                    // 2 and an underlying of 105, the parity becomes 103.
                    putCallParity = underlyingPrice - difference;
                }

                // Every stored update clears the flag that GetValues reports as isFiltered.
                GetValidFlag().Value = false;
                _price = putCallParity;
                _difference = difference;

                // No notification when the entry had no price before and the new one is still not
                // a valid price.
                if (wasInvalid && !GetPrice().IsValidPrice()) return;

                _changed?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// Overwrites the price, the difference and the validity directly, with no quotes
            /// involved. The pair, the subscriptions and the timers stay as they are.
            /// </summary>
            public void SetValues(double putCallParity, double putCallParityDifference, bool isValid)
            {
                _price = putCallParity;
                _difference = putCallParityDifference;
                _invalid = !isValid;
            }

            /// <summary>
            /// Chooses the strike nearest to the current parity, or to the underlying price when
            /// the entry is not valid. It does this at most once every 15 days and swaps the
            /// subscriptions only when that strike differs from the current one. Returns true only
            /// on a swap.
            /// </summary>
            private bool RefreshPair(double underlyingPrice)
            {
                if (_chain == null) return false;

                var now = DateTime.Now;
                // Within 15 days of the last change nothing is reconsidered; after that, every
                // call checks again until the strike changes.
                if ((now - _lastPairChange).TotalDays < 15) return false;

                // Using the last valid parity as the reference keeps the pair centred on the
                // forward-like price, not on the spot price.
                var reference = IsValid() ? GetPrice() : underlyingPrice;

                var strikes = _chain.GetStrikes(GetTradingClass(), GetExpiry());
                if (strikes == null) return false;
                if (strikes.Count < 1) return false;

                // Removes excluded strikes from the list the chain returned, so they cannot be
                // chosen again.
                foreach (var excluded in _excludedStrikes)
                {
                    var index = strikes.IndexOf(excluded);
                    if (index >= 0)
                        strikes.RemoveAt(index);
                }

                var strike = strikes.FindNearest(reference);
                if (!strike.IsValidPrice()) return false;

                // The same strike as now means the pair stays and _lastPairChange is not moved.
                if (Math.Abs(strike - _strike) < double.Epsilon) return false;

                OptionChainElement callElement = null;
                OptionChainElement putElement = null;
                _chain.GetElements(GetTradingClass(), GetExpiry(), strike, ref callElement, ref putElement);

                if (callElement == null || putElement == null) return false;

                if (callElement.Symbol == null || putElement.Symbol == null) return false;

                // The new pair's feed is looked up before anything is switched, so a missing feed
                // leaves the old pair subscribed and the next call tries again.
                var feed = AvailableDataFeeds.GetBySymbolSelection(callElement.Symbol);
                if (feed == null) return false;

                _callElement = callElement;
                _putElement = putElement;

                // The old pair is unsubscribed only after the new elements and feed are confirmed,
                // and before the new pair is subscribed.
                if (AvailableDataFeeds.GetBySymbolSelection(_callSymbol) is IDataFeed oldFeed)
                {
                    oldFeed.UnSubscribe(_callSymbol);
                    oldFeed.UnSubscribe(_putSymbol);
                }

                _strike = strike;
                _callSymbol = callElement.Symbol;
                _putSymbol = putElement.Symbol;

                feed.Subscribe(_callSymbol, false, true, null);
                feed.Subscribe(_putSymbol, false, true, null);

                // Restarts the 15-day wait and the 30-minute window that Update allows for the
                // first quotes to arrive.
                _lastPairChange = now;
                return true;
            }

            #endregion Calculation
        }

        #endregion Private

        #region Setup

        /// <summary>
        /// Trading class → expiry → entry. It mirrors SelectedExpiries after UpdateParities and
        /// ResetAndDownloadIfNeeded have run.
        /// </summary>
        private readonly Dictionary<string, Dictionary<DateTime, PutCallParityEntry>> _items = new Dictionary<string, Dictionary<DateTime, PutCallParityEntry>>();

        private readonly Dividends _dividends = new Dividends();

        #endregion Setup

        #region Event

        /// <summary>
        /// Raised through Items_PutCallParityCalculated each time any entry stores a new price.
        /// </summary>
        public event EventHandler OnPutCallParityReceived;

        #endregion Event

        #region Construction

        /// <summary>
        /// Registers the handler that flags the strategy as changed whenever a parity arrives.
        /// </summary>
        public PutCallParity(Underlying underlying)
        {
            _underlying = underlying;
            OnPutCallParityReceived += OnPutCallParityReceived_Handler;
        }

        /// <summary>
        /// Copies the non-empty selections, the rate and every entry, rebuilding each entry against
        /// the new underlying's chain and wiring its change callback to this instance.
        /// </summary>
        public PutCallParity(Underlying underlying, PutCallParity rhs)
        {
            _underlying = underlying;

            if (rhs == null) return;

            foreach (var item in rhs.SelectedExpiries)
            {
                if (item.Value == null || item.Value.Count < 1) continue;

                SelectedExpiries.Add(item.Key, new List<DateTime>(item.Value));
            }

            RiskFreeRate = rhs.RiskFreeRate;

            foreach (var item in rhs._items)
            {
                var tt = new Dictionary<DateTime, PutCallParityEntry>();
                _items.Add(item.Key, tt);

                foreach (var item2 in item.Value)
                {
                    var to = new PutCallParityEntry(underlying.Name, underlying.OptionsChain, item2.Value);
                    tt.Add(item2.Key, to);
                    to.AddChangedHandler(Items_PutCallParityCalculated);
                }
            }

            OnPutCallParityReceived += OnPutCallParityReceived_Handler_StrategyContext;
        }

        #region IDisposable Support

        /// <summary>
        /// Entries are disposed, which unsubscribes their feeds, only when disposing is true;
        /// selections and the underlying are dropped either way, so a later Calculate returns at
        /// once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            if (disposing)
            {
                foreach (var item in _items)
                {
                    if (item.Value == null) continue;
                    foreach (var item2 in item.Value)
                    {
                        item2.Value?.Dispose();
                    }
                }
                _items.Clear();
            }

            SelectedExpiries.Clear();

            _underlying = null;

            Disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion IDisposable Support
        #endregion Construction

        #region Calculation
        /// <summary>
        /// Calculate
        /// </summary>
        public void Calculate(DateTime analysisDate, double optionsExchangeRate)
        {
            // Nothing is done without an underlying, a chain, a strategy and settings, when the
            // settings' WHATIF flag is set, or when the underlying is not connected.
            if (_underlying == null) return;

            if (_underlying.OptionsChain == null) return;

            if (_underlying.Strategy == null) return;

            if (_underlying.Strategy.Settings == null) return;

            if (_underlying.Strategy.Settings.WHATIF) return;

            if (_underlying.Connected == false)
            {
                return;
            }

            // Pruning runs first, so entries removed from the selection are disposed before any
            // missing ones are created and before any update runs.
            UpdateParities();

            ResetAndDownloadIfNeeded();

            CalculatePutCallParities(analysisDate, optionsExchangeRate);
        }

        /// <summary>
        /// UpdateParities
        /// </summary>
        private void UpdateParities()
        {
            // Removals are collected first because a Dictionary cannot be changed while it is
            // being enumerated. A trading class with no selection loses all its entries.
            List<Tuple<string, DateTime, PutCallParityEntry>> toDelete = new List<Tuple<string, DateTime, PutCallParityEntry>>();
            foreach (var item in _items)
            {
                if (SelectedExpiries.TryGetValue(item.Key, out var expiries) == false) expiries = null;

                if (expiries == null || expiries.Count < 1)
                {
                    foreach (var item2 in item.Value)
                    {
                        toDelete.Add(Tuple.Create(item.Key, item2.Key, item2.Value));
                    }
                    continue;
                }

                foreach (var item2 in item.Value)
                {
                    if (expiries.Contains(item2.Key) == false)
                    {
                        toDelete.Add(Tuple.Create(item.Key, item2.Key, item2.Value));
                    }
                }
            }
            foreach (var itemDel in toDelete)
            {
                if (itemDel == null) continue;

                if (_items.TryGetValue(itemDel.Item1, out var ite) && ite != null)
                {
                    ite.Remove(itemDel.Item2);
                    // A trading class with no entries left is removed entirely.
                    if (ite.Count < 1)
                    {
                        _items.Remove(itemDel.Item1);
                    }
                }
                // Disposing unsubscribes the removed entry's call and put symbols.
                itemDel.Item3?.Dispose();
            }
        }

        /// <summary>
        /// ResetAndDownloadIfNeeded
        /// </summary>
        private void ResetAndDownloadIfNeeded()
        {
            if (_underlying == null) return;

            if (_underlying.OptionsChain == null) return;

            // Creates an entry for each selected expiry that lacks one and drops selections that
            // are empty; existing entries keep their pair and price.
            var toDel = new List<string>();

            foreach (var item in SelectedExpiries)
            {
                if (item.Value == null || item.Value.Count < 1)
                {
                    toDel.Add(item.Key);
                    continue;
                }

                if (_items.TryGetValue(item.Key, out var tt) == false || tt == null)
                {
                    tt = new Dictionary<DateTime, PutCallParityEntry>();

                    _items.Add(item.Key, tt);

                    foreach (var item2 in item.Value)
                    {
                        PutCallParityEntry to;
                        to = new PutCallParityEntry(_underlying.Name, _underlying.OptionsChain, item.Key, item2);

                        tt.Add(item2, to);
                        to.AddChangedHandler(Items_PutCallParityCalculated);
                    }
                }
                else
                {
                    foreach (var item2 in item.Value)
                    {
                        if (tt.TryGetValue(item2, out var to) == false || to == null)
                        {
                            to = new PutCallParityEntry(_underlying.Name, _underlying.OptionsChain, item.Key, item2);

                            tt.Add(item2, to);
                            to.AddChangedHandler(Items_PutCallParityCalculated);
                        }
                    }
                }
            }

            // Empty selections are removed after the loop, since SelectedExpiries is being
            // enumerated inside it.
            foreach (var key in toDel)
            {
                SelectedExpiries.Remove(key);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void Items_PutCallParityCalculated(object obj, EventArgs arg)
        {
            // Copies the event to a local before raising it, so a handler removed on another
            // thread during the call cannot leave a null.
            EventHandler ev = OnPutCallParityReceived;

            ev?.NoThrowInvoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// CalculatePutCallParities
        /// </summary>
        private void CalculatePutCallParities(DateTime analysisDate, double optionsExchangeRate)
        {
            if (_underlying == null) return;

            foreach (var item in _items)
            {
                if (item.Value == null) continue;

                foreach (var item2 in item.Value)
                {
                    if (item2.Value == null) continue;

                    // All entries use the underlying's last price, the shared risk-free rate and
                    // the same exchange rate for this round.
                    item2.Value.Update(analysisDate, _underlying.Last, RiskFreeRate, optionsExchangeRate);
                }
            }

            // Dividends are rebuilt after all entries are updated, so they reflect this round's
            // differences.
            UpdateImpliedDividends();
        }

        /// <summary>
        /// UpdateImpliedDividends
        /// </summary>
        private void UpdateImpliedDividends()
        {
            if (_underlying == null) return;

            // Groups differences by expiry across trading classes. An entry that never computed a
            // difference contributes 0.
            var undDividends = new ConcurrentDictionary<DateTime, double>();

            foreach (var item in _items)
            {
                if (item.Value == null) continue;

                foreach (var item2 in item.Value)
                {
                    if (item2.Value == null) continue;

                    // Each dividend is dated one hour before its expiry, e.g. 16:00 becomes 15:00.
                    var key = item2.Key.AddMinutes(-60);
                    var difference = item2.Value.GetDifference();

                    // Same-dated differences are folded in pairs, not in one equal mean: 2 and 4
                    // give 3, and a third value of 6 then gives (3 + 6) / 2 = 4.5.
                    undDividends.AddOrUpdate(key, difference, (k, v) => (v + difference) * 0.5);
                }
            }

            lock (this)
            {
                _dividends.Clear();
                double accumDivs = 0;

                foreach (var item in undDividends.OrderBy(s => s.Key))
                {
                    // Differences are cumulative, so each dividend is the increase over the
                    // previous expiry. For example, 1.2 for March and 2.0 for June give 1.2 and
                    // 0.8; a smaller later difference gives a negative amount.
                    var d = item.Value - accumDivs;

                    accumDivs = item.Value;
                    var de = new DividendEntry
                    {
                        Amount = d,
                        TaxationPercent = 0,
                        FromPutCallParity = true
                    };
                    _dividends.Items.AddOrUpdate(item.Key, de, (k2, v2) => de);
                }
            }
        }

        /// <summary>
        /// GetValues
        /// </summary>
        public bool GetValues(string tradingClass, DateTime expiry, out double putCallParity, out double putCallParityDifference, out bool isFiltered)
        {
            bool success;
            // Outputs start at zero and false so that every failed lookup returns defined values.
            putCallParityDifference = putCallParity = 0d;
            isFiltered = false;
            try
            {
                // A null trading class is mapped to the empty-string key.
                if (string.IsNullOrEmpty(tradingClass))
                {
                    tradingClass = string.Empty;
                }
                if (_items == null)
                {
                    success = false;
                }
                else if (_items.TryGetValue(tradingClass, out var tci) == false)
                {
                    success = false;
                }
                else if (tci == null)
                {
                    success = false;
                }
                else if (tci.TryGetValue(expiry, out var pcpi) == false)
                {
                    success = false;
                }
                else if (pcpi == null)
                {
                    success = false;
                }
                else
                {
                    // Only this returned price includes PayoffOffset; the difference is returned
                    // as stored.
                    putCallParity = pcpi.GetPrice() + PayoffOffset;

                    putCallParityDifference = pcpi.GetDifference();

                    isFiltered = pcpi.GetValidFlag().Value;

                    // The outputs are filled even when the entry is not valid, so callers must
                    // check the return value.
                    success = pcpi.IsValid();
                }
            }
            catch
            {
                // Any exception during the lookup gives false, with whatever outputs had been set
                // before it.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Get symbol selection
        /// </summary>
        public bool GetSymbols(string tradingClass, DateTime expiry, out SymbolSelection callSymbol, out SymbolSelection putSymbol)
        {
            // Same lookup as GetValues. The symbols are returned even when the entry is not valid,
            // and they are null before the first pair is chosen or after disposal.
            bool success;
            putSymbol = null;
            callSymbol = null;
            try
            {
                if (string.IsNullOrEmpty(tradingClass))
                {
                    tradingClass = string.Empty;
                }
                if (_items == null)
                {
                    success = false;
                }
                else if (_items.TryGetValue(tradingClass, out var tci) == false)
                {
                    success = false;
                }
                else if (tci == null)
                {
                    success = false;
                }
                else if (tci.TryGetValue(expiry, out var pcpi) == false)
                {
                    success = false;
                }
                else if (pcpi == null)
                {
                    success = false;
                }
                else
                {
                    callSymbol = pcpi.GetCallSymbol();
                    putSymbol = pcpi.GetPutSymbol();
                    success = pcpi.IsValid();
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// GetChainElements
        /// </summary>
        public bool GetChainElements(string tradingClass, DateTime expiry, out OptionChainElement callElement, out OptionChainElement putElement)
        {
            // Same lookup as GetValues. The elements are the ones resolved when the pair was
            // chosen or copied.
            bool success;
            putElement = null;
            callElement = null;
            try
            {
                if (string.IsNullOrEmpty(tradingClass))
                {
                    tradingClass = string.Empty;
                }
                if (_items == null)
                {
                    success = false;
                }
                else if (_items.TryGetValue(tradingClass, out var tci) == false)
                {
                    success = false;
                }
                else if (tci == null)
                {
                    success = false;
                }
                else if (tci.TryGetValue(expiry, out var pcpi) == false)
                {
                    success = false;
                }
                else if (pcpi == null)
                {
                    success = false;
                }
                else
                {
                    callElement = pcpi.GetCallElement();
                    putElement = pcpi.GetPutElement();
                    success = pcpi.IsValid();
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// ClearPutCallParityItems
        /// </summary>
        public void ClearPutCallParityItems()
        {
            // Disposes and removes every entry but keeps SelectedExpiries, so the next Calculate
            // creates fresh entries with no pair or price.
            foreach (var item in _items)
            {
                if (item.Value == null) continue;

                foreach (var item2 in item.Value)
                {
                    if (item2.Value == null) continue;

                    item2.Value.Dispose();
                }
            }

            _items.Clear();
        }
        /// <summary>
        /// AddSelections
        /// </summary>
        public void AddSelections(Dictionary<string, List<DateTime>> selections)
        {
            // Merges into the current selections without removing anything. Empty lists are
            // skipped, and each list it touches is deduplicated and sorted.
            if (selections == null) return;

            if (SelectedExpiries == null)
            {
                SelectedExpiries = new Dictionary<string, List<DateTime>>();
            }

            foreach (var item in selections)
            {
                if (item.Value == null) continue;

                if (item.Value.Count < 1) continue;

                if (SelectedExpiries.TryGetValue(item.Key, out var tv) == false || tv == null)
                {
                    tv = new List<DateTime>();
                    SelectedExpiries.Add(item.Key, tv);
                }

                foreach (var item2 in item.Value)
                {
                    if (tv.Contains(item2) == false)
                        tv.Add(item2);
                }
                tv.Sort();
            }
        }


        /// <summary>
        /// Adds each single trading-class and expiry pair, skipping duplicates, then sorts every
        /// list in SelectedExpiries.
        /// </summary>
        public void AddSelections(List<OptionChainTradingClassExpirySelection> selections)
        {
            if (selections == null) return;

            if (selections.Count < 1) return;

            if (SelectedExpiries == null)
            {
                SelectedExpiries = new Dictionary<string, List<DateTime>>();
            }

            foreach (var item in selections)
            {
                if (item == null) continue;

                if (SelectedExpiries.TryGetValue(item.TradingClass, out var tv) == false || tv == null)
                {
                    tv = new List<DateTime>();
                    SelectedExpiries.Add(item.TradingClass, tv);
                }

                if (tv.Contains(item.Expiry) == false)
                    tv.Add(item.Expiry);
            }

            foreach (var item in SelectedExpiries)
            {
                if (item.Value == null) continue;
                item.Value.Sort();
            }

        }
        /// <summary>
        /// AddToOffset
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AddToOffset(double value)
        {
            // The offset builds up across calls until ClearOffset, e.g. 1.5 and then −0.5 leave
            // 1.0.
            PayoffOffset += value;
        }
        /// <summary>
        /// ClearOffset
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearOffset()
        {
            PayoffOffset = 0;
        }
        /// <summary>
        /// ForceSetValues
        /// </summary>
        public void ForceSetValues(string tradingClass, DateTime expiry, double putCallParity, double putCallParityDifference, bool isValid)
        {
            // Uses the same lookup as GetValues; an unknown trading class or expiry is ignored
            // without error.
            if (string.IsNullOrEmpty(tradingClass))
            {
                tradingClass = string.Empty;
            }
            if (_items == null) return;
            if (_items.TryGetValue(tradingClass, out var tci) == false) return;
            if (tci == null) return;
            if (tci.TryGetValue(expiry, out var pcpi) == false) return;
            if (pcpi == null) return;
            pcpi.SetValues(putCallParity, putCallParityDifference, isValid);
        }
        #endregion Calculation

        #region Serialization

        internal virtual void Serialize(BinaryWriter writer)
        {
            if (writer == null) return;

            // Builds the payload in memory: magic, version 1, a selection count, then each key
            // with its expiry ticks, and last the risk-free rate. LoadSave then writes the buffer
            // to the caller's writer. Entries, dividends and the offset are not saved.
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(SerializationMagic);
                // Version number; Deserialize reads it and ignores it.
                bw.Write(1);
                bw.Write(SelectedExpiries.Count);

                foreach (var item in SelectedExpiries)
                {
                    // A null key is written as the empty string, the same key that null trading
                    // classes map to on lookup.
                    var key = string.IsNullOrEmpty(item.Key) ? string.Empty : item.Key;
                    bw.Write(key);

                    var count = item.Value == null ? 0 : item.Value.Count;
                    bw.Write(count);
                    if (count <= 0) continue;

                    foreach (var expiry in item.Value)
                    {
                        bw.Write(expiry.Ticks);
                    }
                }

                bw.Write(RiskFreeRate);
                LoadSave.Write(writer, ms);
            }
        }

        internal static PutCallParity Deserialize(BinaryReader reader, Underlying underlying)
        {
            if (reader == null) return null;

            using (var ms = new MemoryStream())
            {
                LoadSave.Read(reader, ms);
                ms.Seek(0L, SeekOrigin.Begin);

                // Twelve bytes is the smallest valid payload: the magic, the version and the
                // selection count, each an Int32.
                if (ms.Length < 12L) return null;

                using (var br = new BinaryReader(ms))
                {
                    if (br.ReadInt32() != SerializationMagic) return null;

                    br.ReadInt32();
                    var now = DateTime.Now;

                    var result = new PutCallParity(underlying);
                    if (result.SelectedExpiries == null)
                    {
                        result.SelectedExpiries = new Dictionary<string, List<DateTime>>();
                    }

                    var count = br.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        var key = br.ReadString();
                        var expiries = new List<DateTime>();
                        var expiriesCount = br.ReadInt32();
                        for (int j = 0; j < expiriesCount; j++)
                        {
                            var expiry = new DateTime(br.ReadInt64());
                            // Expiries that are MinValue, MaxValue or before today's date are
                            // dropped on load.
                            if (expiry != DateTime.MinValue && expiry != DateTime.MaxValue && expiry.Date >= now.Date)
                            {
                                expiries.Add(expiry);
                            }
                        }

                        // A trading class whose expiries were all dropped is not restored.
                        if (expiries.Count > 0)
                        {
                            result.SelectedExpiries.Add(key, expiries);
                        }
                    }

                    // The rate is the last field, after all the selections.
                    result.RiskFreeRate = br.ReadDouble();
                    return result;
                }
            }
        }

        #endregion Serialization

        /// <summary>
        /// Setting Changed on the strategy each time any entry publishes a new parity.
        /// </summary>
        private void OnPutCallParityReceived_Handler(object sender, EventArgs e)
        {
            var strategy = _underlying?.Strategy;
            if (strategy != null)
            {
                strategy.Changed = true;
            }
        }

        /// <summary>
        /// Registered by the copying constructor; like the other handler, it sets the strategy's
        /// Changed flag whenever a parity is received.
        /// </summary>
        private void OnPutCallParityReceived_Handler_StrategyContext(object sender, EventArgs e)
        {
            var strategy = _underlying?.Strategy;
            if (strategy != null)
            {
                strategy.Changed = true;
            }
        }
    }
}
