/*
 * Builds the list of option expiry selections for an underlying and checks whether a symbol has a
 * usable cached quote. GetExpirySelections picks a trading-class mode, collects trading class and
 * expiry pairs from the underlying's option chain, drops those outside the day range or past the
 * underlying's own expiry, then sorts and caps the list. In auto mode it asks
 * GetLatestExpiryTradingClass for the class whose furthest expiry is latest. HasQuote reads the
 * tick cache on its own and shares no state with the other methods.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Underlyings;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// Returns an empty string for a null chain, a null class list, or when no class has any
        /// expiries. Example: if class A's last expiry is 30 days out and class B's is 90, B is
        /// returned.
        /// </summary>
        private static string GetLatestExpiryTradingClass(OptionChain optionChain)
        {
            if (optionChain == null)
            {
                return string.Empty;
            }
            List<string> tradingClasses = optionChain.GetTradingClasses();
            if (tradingClasses == null)
            {
                return string.Empty;
            }
            DateTime d = DateTime.MinValue;
            string result = string.Empty;
            foreach (string tradingClass in tradingClasses)
            {
                List<DateTime> expiries = optionChain.GetExpiries(tradingClass);
                if (expiries == null || expiries.Count < 1)
                {
                    continue;
                }
                // Sorting ascending puts the furthest expiry at the end, where the next line reads
                // it.
                expiries.Sort();
                DateTime dateTime = expiries[expiries.Count - 1];
                // The strict comparison means that on a tie the class seen first is kept.
                if (dateTime > d)
                {
                    d = dateTime;
                    result = tradingClass;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the underlying or its option chain is missing, or when no case of the
        /// switch produced a list.
        /// </summary>
        internal static List<OptionChainTradingClassExpirySelection> GetExpirySelections(Underlying underlying, Dictionary<string, TradingClassFilter> tradingClassFilters, int maxCount, double minDays, double maxDays, bool autoSelection = false)
        {
            ExpirySelectionFilter filter = new ExpirySelectionFilter();
            filter.MinDays = minDays;
            filter.MaxDays = maxDays;
            filter.Underlying = underlying;
            if (filter.Underlying == null)
            {
                return null;
            }
            if (filter.Underlying.OptionsChain == null)
            {
                return null;
            }
            filter.Today = DateTime.Today;
            List<OptionChainTradingClassExpirySelection> selections = null;
            TradingClassFilter tradingClassFilter = null;
            // With no filter dictionary, or no entry for this symbol, the filter stays null and
            // every trading class is used.
            if (tradingClassFilters != null && !tradingClassFilters.TryGetValue(filter.Underlying.Symbol.Symbol, out tradingClassFilter))
            {
                tradingClassFilter = null;
            }
            TradingClassFilterType tradingClassFilterType = (tradingClassFilter == null) ? TradingClassFilterType.AllTradingClasses : tradingClassFilter.FilterType;
            // The autoSelection flag overrides whatever filter type was configured for the symbol.
            if (autoSelection)
            {
                tradingClassFilterType = TradingClassFilterType.AutoSelection;
            }
            switch (tradingClassFilterType)
            {
                case TradingClassFilterType.AllTradingClasses:
                    selections = filter.Underlying.OptionsChain.GetTradingClassesAndExpiries();
                    break;
                case TradingClassFilterType.AutoSelection:
                    {
                        string tradingClass = GetLatestExpiryTradingClass(filter.Underlying.OptionsChain);
                        List<DateTime> expiries = filter.Underlying.OptionsChain.GetExpiries(tradingClass);
                        selections = new List<OptionChainTradingClassExpirySelection>();
                        foreach (DateTime expiry in expiries)
                        {
                            selections.Add(new OptionChainTradingClassExpirySelection(tradingClass, expiry, true));
                        }
                        break;
                    }
                case TradingClassFilterType.UserDefined:
                    {
                        // A missing custom class falls back to an empty string, so the chain is
                        // always queried with a non-null key.
                        string tradingClass = ((tradingClassFilter != null) ? tradingClassFilter.CustomTradingClass : null) ?? string.Empty;
                        List<DateTime> expiries = filter.Underlying.OptionsChain.GetExpiries(tradingClass);
                        selections = new List<OptionChainTradingClassExpirySelection>();
                        foreach (DateTime expiry in expiries)
                        {
                            selections.Add(new OptionChainTradingClassExpirySelection(tradingClass, expiry, true));
                        }
                        break;
                    }
            }
            if (selections == null)
            {
                return null;
            }
            selections = selections.Where(filter.IsWithinDaysRange).ToList();
            // The underlying-expiry cut applies only when that expiry is a real date, not one of
            // the min or max placeholders, and lies after today.
            if (filter.Underlying.ExpiryDate != DateTime.MinValue && filter.Underlying.ExpiryDate != DateTime.MaxValue && filter.Underlying.ExpiryDate > filter.Today)
            {
                selections = selections.Where(filter.IsBeforeUnderlyingExpiry).ToList();
            }
            selections.Sort();
            // At most maxCount items are kept after sorting; a count of zero or less yields an
            // empty list.
            return selections.Take(maxCount).ToList();
        }

        /// <summary>
        /// A quote counts when any of last, ask or bid price is nonzero. Because double.Epsilon is
        /// the smallest positive double, any nonzero value passes, negative ones included. Example:
        /// Price 0, Ask 0, Bid 0.05 returns true.
        /// </summary>
        private static bool HasQuote(SymbolSelection f)
        {
            if (f == null)
            {
                return false;
            }
            Tick tick = TickCache.GetCacheDataByKey(f.Symbol);
            if (tick == null)
            {
                return false;
            }
            if (Math.Abs(tick.Price) >= double.Epsilon)
            {
                return true;
            }
            if (Math.Abs(tick.AskPrice) >= double.Epsilon)
            {
                return true;
            }
            if (Math.Abs(tick.BidPrice) >= double.Epsilon)
            {
                return true;
            }
            return false;
        }

    }
}
