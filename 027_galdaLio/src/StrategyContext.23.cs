/*
 * Looks up one option contract among the strategy's underlyings, matching on underlying
 * identifier, trading class, series, strike and expiry. Both overloads follow the same path: they
 * take a snapshot of UnderlyingList, then scan the matching underlying's Options, then its
 * HiddenOptions, and return the first contract that passes every filter. The second overload reads
 * class, series, strike and expiry from an OptionChainElement instead of separate arguments. Any
 * exception is logged and turned into a null result, and the working copies are cleared on every
 * exit path.
 */
using App.Trading;

using zalneBex;

using DataFeed;

using System;
using System.Collections.Generic;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns the first live option whose underlying identifier, trading class, series, strike
        /// and expiry all match the arguments, or null when nothing matches or the lookup throws.
        /// </summary>
        public Option FindOption(string underlyingIdentifier, string tradingClass, OptionSeries type, double strike, DateTime expiry)
        {
            List<Underlying> underlyingList = null;
            List<Option> optionList = null;
            List<Option> hiddenOptionList = null;
            try
            {
                // Returns null when IsNullOrEmptyCheck reports true for the identifier, before any
                // list is copied.
                if (UnderlyingForward.IsNullOrEmptyCheck<string>(underlyingIdentifier, 'Ü', 144))
                    return null;
                if (UnderlyingList == null)
                    return null;
                // Iterates a copy, so the loop walks a fixed snapshot even if UnderlyingList is
                // changed while the search runs.
                underlyingList = new List<Underlying>((IEnumerable<Underlying>)UnderlyingList);
                foreach (Underlying underlying in underlyingList)
                {
                    // Skips disposed or incomplete underlyings, because the identifier lookup and
                    // the option scan below need Symbol and Options to be present.
                    if (underlying == null || underlying.IsDisposed || underlying.Symbol == null || underlying.Options == null)
                        continue;
                    // A null identifier is compared as an empty string, so it simply fails to
                    // match instead of throwing.
                    if ((OptionBAWPut.GetIdentifier<SymbolSelection>(underlying.Symbol, 30, 'q') ?? "") != underlyingIdentifier)
                        continue;
                    // Like the underlying list, the options are scanned from a snapshot copy.
                    optionList = new List<Option>((IEnumerable<Option>)underlying.Options);
                    foreach (Option security in optionList)
                    {
                        if (security is Option && !security.IsDisposed && security.Symbol != null)
                        {
                            if (security.Symbol.TradingClass != tradingClass)
                                continue;
                            if (security.Series != type)
                                continue;
                            // A candidate passes only when TransformValue of the strike difference
                            // is at most double.Epsilon; for example, strikes 100.5 and 100 pass
                            // 0.5 into TransformValue.
                            if (PersistentTradeList.TransformValue(security.Strike - strike, 141, 'À') > double.Epsilon)
                                continue;
                            DateTime t = security.ExpiryDate;
                            // Both expiry dates go through ExtractDate before comparison, and a
                            // contract is returned only when Ⴐ yields false. The expiry parameter
                            // is passed by reference, so ExtractDate may rewrite it for the later
                            // comparisons too.
                            if (!Resources.Trade.Ⴐ(OptionFutureBlackScholesPut.ExtractDate(ref t, 603, 600), OptionFutureBlackScholesPut.ExtractDate(ref expiry, 841, 842), '˵', 704))
                                return security;
                        }
                    }
                    // Hidden options are searched only after no visible option of this underlying
                    // matched, using the same four filters.
                    if (underlying.HiddenOptions != null)
                    {
                        hiddenOptionList = new List<Option>((IEnumerable<Option>)underlying.HiddenOptions);
                        foreach (Option security in hiddenOptionList)
                        {
                            if (security is Option && !security.IsDisposed && security.Symbol != null)
                            {
                                if (security.Symbol.TradingClass != tradingClass)
                                    continue;
                                if (security.Series != type)
                                    continue;
                                if (PersistentTradeList.TransformValue(security.Strike - strike, 506, 'Ʒ') > double.Epsilon)
                                    continue;
                                DateTime t = security.ExpiryDate;
                                if (!Resources.Trade.Ⴐ(OptionFutureBlackScholesPut.ExtractDate(ref t, 372, 375), OptionFutureBlackScholesPut.ExtractDate(ref expiry, 654, 653), 'G', 114))
                                    return security;
                            }
                        }
                    }
                    // This return sits inside the loop, so only the first underlying whose
                    // identifier matches is searched; later underlyings with the same identifier
                    // are never reached.
                    return null;
                }
                return null;
            }
            catch (Exception obj)
            {
                // Errors are logged and not rethrown, so a null result may mean either no match or
                // a failure.
                Logger.Iceberg.Error(obj);
                return null;
            }
            finally
            {
                // Runs after every return and after the catch, emptying the snapshot lists; the
                // source collections are separate lists and stay untouched.
                if (underlyingList != null)
                    underlyingList.Clear();
                underlyingList = null;
                if (optionList != null)
                    optionList.Clear();
                optionList = null;
                if (hiddenOptionList != null)
                    hiddenOptionList.Clear();
                hiddenOptionList = null;
            }
        }

        /// <summary>
        /// Same search as the overload above, with the class, series, strike and expiry criteria
        /// taken from the chain element.
        /// </summary>
        public Option FindOption(string underlyingIdentifier, OptionChainElement elem)
        {
            // These null checks run outside the try block, so a missing element or symbol returns
            // null without being logged.
            if (elem == null)
                return null;
            if (elem.Symbol == null)
                return null;
            List<Underlying> underlyingList = null;
            List<Option> optionList = null;
            List<Option> hiddenOptionList = null;
            try
            {
                if (UnderlyingForward.IsNullOrEmptyCheck<string>(underlyingIdentifier, 'Ϧ', 938))
                    return null;
                if (UnderlyingList == null)
                    return null;
                underlyingList = new List<Underlying>((IEnumerable<Underlying>)UnderlyingList);
                foreach (Underlying underlying in underlyingList)
                {
                    if (underlying == null || underlying.IsDisposed || underlying.Symbol == null || underlying.Options == null)
                        continue;
                    if ((OptionBAWPut.GetIdentifier<SymbolSelection>(underlying.Symbol, 853, '̺') ?? "") != underlyingIdentifier)
                        continue;
                    optionList = new List<Option>((IEnumerable<Option>)underlying.Options);
                    foreach (Option security in optionList)
                    {
                        // For a variable typed Option, this null test passes the same items as the
                        // 'is Option' test used in the other loops.
                        if (security != null && !security.IsDisposed && security.Symbol != null)
                        {
                            if (security.Symbol.TradingClass != elem.Symbol.TradingClass)
                                continue;
                            if (security.Series != elem.Series)
                                continue;
                            if (PersistentTradeList.TransformValue(security.Strike - elem.Strike, 791, '͚') > double.Epsilon)
                                continue;
                            DateTime t = security.ExpiryDate;
                            // elem.Expiry is passed by reference, so any change ExtractDate makes
                            // is written back into the caller's element.
                            if (!Resources.Trade.Ⴐ(OptionFutureBlackScholesPut.ExtractDate(ref t, 198, 197), OptionFutureBlackScholesPut.ExtractDate(ref elem.Expiry, 21, 22), 'Ɍ', 633))
                                return security;
                        }
                    }
                    if (underlying.HiddenOptions != null)
                    {
                        hiddenOptionList = new List<Option>((IEnumerable<Option>)underlying.HiddenOptions);
                        foreach (Option security in hiddenOptionList)
                        {
                            if (security is Option && !security.IsDisposed && security.Symbol != null)
                            {
                                if (security.Symbol.TradingClass != elem.Symbol.TradingClass)
                                    continue;
                                if (security.Series != elem.Series)
                                    continue;
                                if (PersistentTradeList.TransformValue(security.Strike - elem.Strike, 373, 'ĸ') > double.Epsilon)
                                    continue;
                                DateTime t = security.ExpiryDate;
                                if (!Resources.Trade.Ⴐ(OptionFutureBlackScholesPut.ExtractDate(ref t, 210, 209), OptionFutureBlackScholesPut.ExtractDate(ref elem.Expiry, 332, 335), '~', 75))
                                    return security;
                            }
                        }
                    }
                    // As in the first overload, the search ends with the first underlying whose
                    // identifier matches.
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                if (underlyingList != null)
                    underlyingList.Clear();
                underlyingList = null;
                if (optionList != null)
                    optionList.Clear();
                optionList = null;
                if (hiddenOptionList != null)
                    hiddenOptionList.Clear();
                hiddenOptionList = null;
            }
        }
    }
}
