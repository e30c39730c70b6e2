/*
 * Applies bulk operations and market updates to a strategy context's securities, underlyings and
 * extensions. Bulk actions such as flattening, clearing and starting or stopping real-time data
 * walk the context's collections and delegate to each item. Option updates first locate the option
 * with FindOption, then write the new values and, for prices and volatility changes, raise a
 * matching event. The hedging mode setter swaps the AutoHedge implementation, and a small registry
 * adds, removes and looks up strategy extensions by their runtime type name.
 */
using System;
using System.Collections.Generic;
using galdaLio.Options;
using DataFeed;
using galdaLio.Underlyings;
using galdaLio.Hedging;
using galdaLio.Trades;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Flattens every live security and gathers the trades each produces. It returns null when
        /// Securities is null, and an empty list when nothing was flattened.
        /// </summary>
        public List<Trade> FlatAll(OrderSource source = OrderSource.MANUAL)
        {
            if (Securities == null) { return null; }
            List<Trade> res = new List<Trade>();
            // Loops over a copy, so the loop is unaffected if Flat changes Securities while it
            // runs.
            var c = new List<Security>(Securities);
            foreach (Security s in c)
            {
                if (s == null || s.IsDisposed) continue;
                var o = s.Flat(source);
                // The type test is false for null, so a security that returns no trade list adds
                // nothing.
                if (o is List<Trade>) {
                    res.AddRange(o);
                }
            }
            return res;
        }

        /// <summary>
        /// Removes every live underlying through RemoveSecurity, then empties UnderlyingList, which
        /// also drops any null or disposed entries that were skipped.
        /// </summary>
        public void Clear()
        {
            if (UnderlyingList == null) { return; }
            // Iterates a copy, so RemoveSecurity may change UnderlyingList without breaking the
            // loop.
            List<Underlying> _refilter = new List<Underlying>(UnderlyingList);
            foreach (Underlying underlying in _refilter) {
                if (underlying == null || underlying.IsDisposed) { continue; }
                RemoveSecurity(underlying, true);
            }
            UnderlyingList.Clear();
        }

        /// <summary>
        /// Stops each underlying's real-time feed, passing true, and then the monetary exchange
        /// feed if one is set.
        /// </summary>
        public void StopRealTime()
        {
            if (UnderlyingList == null) { return; }
            foreach (Underlying underlying in UnderlyingList) {
                underlying.StopRealTime(true);
            }
            if (MonetaryExchangeInfo != null) { MonetaryExchangeInfo.StopRealTime(); }
        }

        /// <summary>
        /// Mirror of StopRealTime: starts each underlying's feed first, then the monetary exchange
        /// feed.
        /// </summary>
        public void StartRealTime()
        {
            if (UnderlyingList == null) { return; }
            foreach (Underlying underlying in UnderlyingList) {
                underlying.StartRealTime(true);
            }
            if (MonetaryExchangeInfo != null) { MonetaryExchangeInfo.StartRealTime(); }
        }

        /// <summary>
        /// Add Action to run once
        /// </summary>
        /// <param name="action"></param>
        public void AddRunOnceAction(Action action)
        {
            // Only queues the action; nothing here runs it or checks it for null or duplicates.
            simulationParameters.pendingActions.Add(action);
        }

        /// <summary>
        /// Send option prices to context
        /// </summary>
        /// <param name="underlyingIdentifier">Underlying symbol</param>
        /// <param name="type">Call/Put</param>
        /// <param name="strike">Strike</param>
        /// <param name="expiry">Expiry</param>
        /// <param name="tradingClass">Trading class/root</param>
        /// <param name="bid">Bid price</param>
        /// <param name="ask">Ask price</param>
        /// <param name="last">Last traded price</param>
        public void ChangeOptionPrices(
            string underlyingIdentifier,
            OptionSeries type, 
            double strike, 
            DateTime expiry, 
            string tradingClass, 
            double bid, 
            double ask, 
            double last)
        {
            // FindOption takes the trading class second, ahead of type, strike and expiry, unlike
            // this method's own parameter order.
            Option option = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            if (option == null) { return; }
            // DailyRealizedItem.FLAG marks a field as not supplied. The option is zeroed only when
            // all three values are supplied and each is below double.Epsilon, which also covers
            // negatives. Example: bid 0, ask 0, last FLAG skips this branch and sets just Bid and
            // Ask to 0.
            if (bid != DailyRealizedItem.FLAG && ask != DailyRealizedItem.FLAG && last != DailyRealizedItem.FLAG
                && bid < double.Epsilon && ask < double.Epsilon && last < double.Epsilon)
            {
                // In the zero case no price is assigned, and only the zero event fires, not the
                // prices event.
                option.Zero(false);
                FireOnOptionSetZero(underlyingIdentifier, type, strike, expiry, tradingClass);
                return;
            }
            // Each field is written only when supplied, so a FLAG value leaves the option's
            // current price unchanged.
            if (bid != DailyRealizedItem.FLAG) { option.Bid = bid; }
            if (ask != DailyRealizedItem.FLAG) { option.Ask = ask; }
            if (last != DailyRealizedItem.FLAG) { option.Last= last; }
            // The event gets the raw arguments, including any FLAG values, not the option's
            // resulting prices.
            FireOnOptionSetPrices(underlyingIdentifier, type, strike, expiry, tradingClass, bid, ask, last);
        }

        /// <summary>
        /// Send option volatility to context
        /// </summary>
        /// <param name="underlyingIdentifier">Underlying symbol</param>
        /// <param name="type">Call/Put</param>
        /// <param name="strike">Strike</param>
        /// <param name="expiry">Expiry</param>
        /// <param name="tradingClass">Trading class/root</param>
        /// <param name="volatility">Volatility</param>
        public void ChangeOptionVolatility(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double volatility)
        {
            // An unknown option is ignored, and no event fires.
            Option option = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            if (option == null) { return; }
            option.Volatility = volatility;
            FireOnOptionSetVolatility(underlyingIdentifier, type, strike, expiry, tradingClass, volatility);
        }

        /// <summary>
        /// Clear the theoretical offset to the given option instance
        /// </summary>
        /// <param name="underlyingIdentifier"></param>
        /// <param name="type"></param>
        /// <param name="strike"></param>
        /// <param name="expiry"></param>
        /// <param name="tradingClass"></param>
        public void ClearOptionVolatilityTheoreticalOffset(
            string underlyingIdentifier,
            OptionSeries type,
            double strike,
            DateTime expiry,
            string tradingClass)
        {
            var option = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            // The type test also rejects null, so a missing option is a no-op.
            if (!(option is Option)) { return; }
            option.TheoreticalVolatilityAdjustment = 0;
        }

        /// <summary>
        /// Set the theoretical offset to the given option instance
        /// </summary>
        /// <param name="underlyingIdentifier"></param>
        /// <param name="type"></param>
        /// <param name="strike"></param>
        /// <param name="expiry"></param>
        /// <param name="tradingClass"></param>
        /// <param name="volatilityOffset"></param>
        public void SetOptionVolatilityTheoreticalOffset(
            string underlyingIdentifier, 
            OptionSeries type,
            double strike, 
            DateTime expiry, 
            string tradingClass, 
            double volatilityOffset)
        {
            // The type test rejects both null and non-Option results before the cast.
            Security option = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            if (!(option is Option)) { return; }
            (option as Option).TheoreticalVolatilityAdjustment = volatilityOffset;
        }

        /// <summary>
        /// Set the volatility to the given option instance
        /// </summary>
        /// <param name="underlyingIdentifier"></param>
        /// <param name="type"></param>
        /// <param name="strike"></param>
        /// <param name="expiry"></param>
        /// <param name="tradingClass"></param>
        /// <param name="volatility"></param>
        public void SetOptionVolatility(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double volatility)
        {
            // Unlike ChangeOptionVolatility, this sets the value without raising any event.
            Security security = FindOption(underlyingIdentifier, tradingClass, type, strike, expiry);
            if (security == null) { return; }
            (security as Option).Volatility = volatility;
        }

        #region AutoHedge

        /// <summary>
        /// Change the hedging mode
        /// </summary>
        /// <param name="mode"></param>
        public void ChangeHedgingMode(HedgeMode mode)
        {
            if (Settings == null) { return; } 
            // Reselecting the current mode returns early and keeps the existing AutoHedge instance
            // and its state.
            if (Settings.HedgeMode == mode) { return; }
            // The mode is stored before the switch, so an unlisted mode stays in Settings while
            // the default branch falls back to AutoHedgeNormal.
            Settings.HedgeMode = mode;
            switch (mode)
            {
                case HedgeMode.HEDGE_NORMAL:
                    // Each change builds a fresh hedger bound to this context and replaces the
                    // previous one.
                    AutoHedge = new AutoHedgeNormal(this);
                    break;
                case HedgeMode.HEDGE_THRESHOLD:
                    AutoHedge = new AutoHedgeThreshold(this);
                    break;
                case HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                    AutoHedge = new AutoHedgeNormalLogDelta(this);
                    break;
                case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                    AutoHedge = new AutoHedgeThresholdLogDelta(this);
                    break;
                default:
                    AutoHedge = new AutoHedgeNormal(this);
                    break;
            }
        }

        #endregion

        #region Engine based on external extensions

        /// <summary>
        /// Initialize an extension
        /// </summary>
        /// <param name="extension"></param>
        public void AddExtension(StrategyExtension extension)
        {
            if (Extensions == null) { return; }
            if (extension == null) { return; }
            // Duplicates are judged by the list's Contains check, so the same extension is
            // registered at most once.
            if (Extensions.Contains(extension)) { return; }
            Extensions.Add(extension);
        }

        /// <summary>
        /// Remove an initialized extension
        /// </summary>
        /// <param name="extension"></param>
        public void RemoveExtension(StrategyExtension extension)
        {
            if (Extensions == null) { return; }
            if (extension == null) { return; }
            // Removing an extension that was never added does nothing.
            if (!Extensions.Contains(extension)) { return; }
            Extensions.Remove(extension);
        }

        /// <summary>
        /// Returns the first extension whose runtime type has the same full name as extensionType.
        /// Because it compares exact names, an instance of a subclass does not match a request for
        /// its base type.
        /// </summary>
        public StrategyExtension FindExtension(Type extensionType)
        {
            if (extensionType == null) { return null; }
            if (Extensions == null) { return null; }
            // Scans a copy of Extensions and skips null entries.
            foreach (var extension in new List<StrategyExtension>(Extensions)) {
                if (extension == null) { continue; }
                var extensionTypeLocal = extension.GetType();
                if (extensionTypeLocal == null) { return null; }
                var extensionTypeLocalName = extensionTypeLocal.FullName;
                var extensionTypeTargetName = extensionType.FullName;
                if (string.Equals(extensionTypeLocalName, extensionTypeTargetName)) { return extension; }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Gathers every security under each underlying into a dictionary sorted by integer key,
        /// then returns the values in ascending key order. It returns null when Underlyings is
        /// null.
        /// </summary>
        public List<Security> GetOrderedSecuritiesList()
        {
            if (Underlyings == null) return null;

            SortedDictionary<int, Security> sorter = new SortedDictionary<int, Security>();

            int counter = 0;
            foreach (var underlying in Underlyings)
            {
                // The sorter and counter are passed by ref and shared across all underlyings, so
                // any change CollectSecurities makes to the counter carries over to the next
                // underlying.
                CollectSecurities(underlying, ref sorter, ref counter);
            }

            return new List<Security>(sorter.Values);
        }
    }
}
