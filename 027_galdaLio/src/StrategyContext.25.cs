/*
 * Finds securities by identifier across every underlying and the options, futures and forwards
 * held under it, and applies bulk actions to the context: flattening all positions, clearing all
 * underlyings, and stopping or restarting realtime processing. Option prices and volatilities are
 * changed by locating the option with FindOption and then raising the matching notification.
 * Hedging mode changes swap the hedger object kept in settings. Most methods return early when the
 * list they work on is null.
 */
using beeBook;
using zalneBex;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Portfolio;
using DataFeed;
using System;
using System.Collections.Generic;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Searches for a specific security (underlying, option, future or forward)
        /// </summary>
        public Security FindSecurity(string symbolIdentifier)
        {
            // A null underlying list makes every lookup miss.
            if (UnderlyingList == null)
                return null;

            // The first match wins. Within each underlying, the search order is its own symbol,
            // then its options, then its futures, then its forwards, before moving on to the next
            // underlying.
            foreach (var underlyingx in UnderlyingList)
            {
                if (underlyingx as Underlying == null)
                    continue;

                // Disposed securities are never returned, even when their identifier matches.
                if ((underlyingx as Underlying).IsDisposed)
                    continue;

                var symbolId = (underlyingx as Underlying).Symbol;
                if (symbolId == null)
                    continue;

                // Matching is plain equality on Identifier against the argument, with no trimming
                // or normalisation.
                if (symbolId.Identifier == symbolIdentifier)
                    return underlyingx as Underlying;

                // options

                if ((underlyingx as Underlying).Options != null)
                {
                    foreach (Option option in (underlyingx as Underlying).Options)
                    {
                        if (option as Option == null)
                            continue;

                        if (option.IsDisposed)
                            continue;

                        if (option.Symbol == null)
                            continue;

                        if (option.Symbol.Identifier == symbolIdentifier)
                            return option as Option;
                    }
                }

                // futures

                if ((underlyingx as Underlying).Futures != null)
                {
                    foreach (UnderlyingFuture future in (underlyingx as Underlying).Futures)
                    {
                        if (future as UnderlyingFuture == null)
                            continue;

                        if (future.IsDisposed)
                            continue;

                        if (future.Symbol == null)
                            continue;

                        if (future.Symbol.Identifier == symbolIdentifier)
                            return future as UnderlyingFuture;
                    }
                }

                // forwards

                if (underlyingx.Forwards != null)
                {
                    foreach (UnderlyingForward forward in underlyingx.Forwards)
                    {
                        if (forward as UnderlyingForward == null)
                            continue;

                        if (forward.IsDisposed)
                            continue;

                        if (forward.Symbol == null)
                            continue;

                        if (forward.Symbol.Identifier == symbolIdentifier)
                            return forward as UnderlyingForward;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Flats all trades (underlying and options) in this context
        /// </summary>
        public List<Trade> FlatAll(OrderSource source = OrderSource.MANUAL)
        {
            // Returns null only when securities is null. If securities exists but nothing is
            // flattened, the result is an empty list.
            if (securities == null)
                return null;

            // be careful while flatting!!
            var result = new List<Trade>();

            // Flattening works over a snapshot, so changes made to securities while each security
            // flattens do not disturb this loop.
            var cloneSecuritiesList = new List<Security>(securities);
            foreach (Security thisSecurityNullable in cloneSecuritiesList)
            {
                if (thisSecurityNullable == null)
                    continue;

                if (thisSecurityNullable.IsDisposed)
                    continue;

                // Trades are collected in snapshot order. A null result from Flat adds nothing.
                List<Trade> tradesAsNullable = thisSecurityNullable.Flat(source);
                if (tradesAsNullable != null)
                    result.AddRange(tradesAsNullable);
            }

            return result;
        }

        /// <summary>
        /// Clears all underlyings and their options/futures/forwards.
        /// </summary>
        public void Clear()
        {
            if (UnderlyingList == null)
                return;

            // be careful while clearing!!
            var cloneUnderlyingsList = new List<Underlying>(UnderlyingList);
            foreach (Security thisUnderlyingNullable in cloneUnderlyingsList)
            {
                if (thisUnderlyingNullable == null)
                    continue;

                if (thisUnderlyingNullable.IsDisposed)
                    continue;

                // The underlying is removed with the flag set to true, over a snapshot of
                // UnderlyingList, so the removals do not break the enumeration.
                RemoveSecurity(thisUnderlyingNullable, true);
            }

            // Empties the list after the loop, which also drops the null and disposed entries that
            // the loop skipped.
            UnderlyingList.Clear();
        }

        /// <summary>
        /// Stops realtime processing. Usefull if an application disconnects or switches from real time to historical data
        /// </summary>
        public void StopRealTime()
        {
            if (UnderlyingList == null)
                return;

            // Underlyings are stopped before the request generator, so the hedge request source
            // goes quiet after the market data does.
            foreach (Underlying underlying in UnderlyingList)
                underlying.StopRealTime(true);

            // stop automatic hedge request

            if (settings._requestGenerator != null)
                settings._requestGenerator.StopRealTime();
        }

        /// <summary>
        /// (Re)Starts realtime processing.
        /// </summary>
        public void StartRealTime()
        {
            if (UnderlyingList == null)
                return;

            // Restart mirrors StopRealTime: underlyings first, then the request generator.
            foreach (Underlying underlying in UnderlyingList)
                underlying.StartRealTime(true);

            // restart automatic hedge request

            if (settings._requestGenerator != null)
                settings._requestGenerator.StartRealTime();
        }

        #region mass prices, ...

        public void AddRunOnceAction(System.Action action)
        {
            // Only queues the action. Nothing here runs it or removes it from pendingActions.
            pendingActions.Add(action);
        }

        /// <summary>
        /// Sets bid, ask and last of an option
        /// </summary>
        public void ChangeOptionPrices(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double bid, double ask, double last)
        {
            // If no option matches the underlying, trading class, type, strike and expiry, the
            // call does nothing and raises no event.
            object option = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            if (option as Option == null)
                return;

            // The zero branch is taken only when all three prices are valid and below
            // double.Epsilon, which means zero or negative. For example, bid 0, ask 0 and last 0
            // zero the option. If any of the three is invalid, the prices are assigned
            // individually instead.
            if (!Underlying.IsInvalidNumber(bid) && !Underlying.IsInvalidNumber(ask) && !Underlying.IsInvalidNumber(last)
                && bid < double.Epsilon && ask < double.Epsilon && last < double.Epsilon)
            {
                (option as Option).Zero(false);
                // In the zero case, only the set-zero event fires, not the set-prices event.
                FireOnOptionSetZero(underlyingIdentifier, type, strike, expiry, tradingClass);
                return;
            }

            // Each price is stored only when it is valid, so an invalid value leaves the previous
            // price in place.
            if (!Underlying.IsInvalidNumber(bid))
                (option as Option).Bid = bid;

            if (!Underlying.IsInvalidNumber(ask))
                (option as Option).Ask = ask;

            if (!Underlying.IsInvalidNumber(last))
                (option as Option).Last = last;

            // The event carries the arguments exactly as passed, including any invalid values that
            // were not stored.
            FireOnOptionSetPrices(underlyingIdentifier, type, strike, expiry, tradingClass, bid, ask, last);
        }

        /// <summary>
        /// Sets volatility of an option
        /// </summary>
        public void ChangeOptionVolatility(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double volatility)
        {
            // Same lookup rules as ChangeOptionPrices. The volatility is stored without any
            // validity check.
            object option = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            if (option as Option == null)
                return;

            (option as Option).Volatility = volatility;

            FireOnOptionSetVolatility(underlyingIdentifier, type, strike, expiry, tradingClass, volatility);
        }

        #endregion

        #region automatic hedge

        /// <summary>
        /// Changes the automatic hedge type to a specific algorithm
        /// </summary>
        public void ChangeHedgingMode(HedgeMode mode)
        {
            // Without hedge settings, neither the mode nor the hedger changes.
            if (settings._hedgeSettings == null)
                return;

            // Asking for the current mode keeps the existing hedger instance and its state,
            // instead of building a new one.
            if (settings._hedgeSettings.HedgeMode == mode)
                return;

            settings._hedgeSettings.HedgeMode = mode;
            // Each mode builds a fresh hedger bound to this context and replaces the previous
            // hedger in settings.
            switch (mode)
            {
                case HedgeMode.HEDGE_NORMAL:
                    settings._hedger = new AutoHedgeNormal(this);
                    break;
                case HedgeMode.HEDGE_THRESHOLD:
                    settings._hedger = new AutoHedgeThreshold(this);
                    break;
                case HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                    settings._hedger = new AutoHedgeNormalLogDelta(this);
                    break;
                case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                    settings._hedger = new AutoHedgeThresholdLogDelta(this);
                    break;
                default:
                    // An unrecognised mode is still stored in HedgeMode, but it gets the normal
                    // hedger.
                    settings._hedger = new AutoHedgeNormal(this);
                    break;
            }
        }

        #endregion
    }
}
