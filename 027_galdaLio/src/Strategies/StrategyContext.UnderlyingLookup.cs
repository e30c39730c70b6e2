/*
 * Resolves options and underlyings held in this context's UnderlyingList by trading class, series,
 * strike and expiry, and checks whether a given security belongs to that list or to a non-disposed
 * underlying's option, future or forward collections. Each lookup skips entries that are not
 * Underlying, are disposed or, for the trading-class searches, lack a Symbol or an Options list.
 * Each lookup returns the first match in list order, or null when nothing matches or input is null
 * or empty.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {

        /// <summary>
        /// Searches only the first usable underlying whose trading class equals
        /// underlyingIdentifier, looking in its Options and then its HiddenOptions for the
        /// element's contract.
        /// </summary>
        public Option FindOption(string underlyingIdentifier, OptionChainElement elem)
        {
            object optsInList = null;
            object optsInHiddenList = null;
            object opts = null;

            if (elem == null) return null;
            if (elem.Symbol == null) return null;

            try
            {
                if (string.IsNullOrEmpty(underlyingIdentifier))
                {
                    return null;
                }


                // The search runs over a copy of the list, so adding or removing underlyings on
                // the live list cannot invalidate this enumeration.
                if (UnderlyingList != null)
                {
                    opts = new List<Underlying>(UnderlyingList);

                    foreach (Security sec in (List<Underlying>)opts)
                    {

                        if (sec is not Underlying)
                            continue;

                        if ((sec as Underlying).IsDisposed)
                            continue;

                        if ((sec as Underlying).Symbol == null)
                            continue;

                        if ((sec as Underlying).Options == null) continue;

                        if ((sec as Underlying).Symbol.TradingClass != underlyingIdentifier)
                            continue;

                        optsInList = new List<Option>((sec as Underlying).Options);

                        foreach (Option opt in (List<Option>)optsInList)
                        {
                            if (opt is not Option || opt.IsDisposed) continue;

                            if (opt.Symbol == null) continue;

                            // An option matches only if its trading class, series, strike and
                            // expiry day all equal the chain element's.
                            if (opt.Symbol.TradingClass != elem.Symbol.TradingClass)
                                continue;

                            if (opt.Series != elem.Series) continue;
                            // double.Epsilon is the smallest positive double, so only an exact
                            // strike passes: 100.0 matches 100.0, but 100.0000001 does not.
                            if (Math.Abs(opt.Strike - elem.Strike) > double.Epsilon)
                                continue;
                            // Only the calendar day is compared, so an expiry of 15:00 matches an
                            // element dated 00:00 on the same day.
                            if (opt.ExpiryDate.Date != elem.Expiry.Date) continue;

                            return opt;
                        }

                        // Hidden options are checked only when no visible option matched, so a
                        // visible option wins when both exist.
                        if ((sec as Underlying).HiddenOptions != null)
                        {
                            optsInHiddenList = new List<Option>((sec as Underlying).HiddenOptions);

                            foreach (Option opt in (List<Option>)optsInHiddenList)
                            {
                                if (opt is not Option || opt.IsDisposed) continue;

                                if (opt.Symbol == null) continue;

                                if (opt.Symbol.TradingClass != elem.Symbol.TradingClass)
                                    continue;

                                if (opt.Series != elem.Series) continue;
                                if (Math.Abs(opt.Strike - elem.Strike) > double.Epsilon)
                                    continue;
                                if (opt.ExpiryDate.Date != elem.Expiry.Date) continue;

                                return opt;
                            }
                        }

                        // Once the matching underlying has been scanned, the search ends here,
                        // even if later underlyings share the same trading class.
                        return null;
                    }

                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a null result, so callers cannot tell a
                // failure from a miss.
                zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }

            finally
            {
                // Clearing empties only the local copies; the underlying's own Options and
                // HiddenOptions lists are untouched.
                if (opts is Object)
                {
                    (opts as List<Underlying>).Clear();
                }
                opts = null;

                if (optsInList is Object)
                {
                    (optsInList as List<Option>).Clear();
                    optsInList = null;
                }

                if (optsInHiddenList is Object)
                {
                    (optsInHiddenList as List<Option>).Clear();
                    optsInHiddenList = null;
                }

            }
        }


        /// <summary>
        /// Applies the same filters as FindOption's outer loop and returns the first qualifying
        /// underlying, or null.
        /// </summary>
        public Underlying FindUnderlying(string underlyingIdentifier)
        {
            if (string.IsNullOrEmpty(underlyingIdentifier))
            {
                return null;
            }

            if (UnderlyingList == null)
            {
                return null;
            }

            Underlying uSec = null;

            // Unlike FindOption, this loop enumerates the live list rather than a copy.
            foreach (Security sec in UnderlyingList)
            {
                if (sec is not Underlying) continue;
                if ((sec as Underlying).IsDisposed) continue;
                if ((sec as Underlying).Symbol == null)
                    continue;

                if ((sec as Underlying).Options == null) continue;

                if ((sec as Underlying).Symbol.TradingClass != underlyingIdentifier)
                {
                    continue;
                }

                uSec = (sec as Underlying);

                break;
            }

            return uSec;
        }



        /// <summary>
        /// Returns the passed reference itself when found, or null, so it works as a membership
        /// test rather than a lookup of a different object.
        /// </summary>
        public Security FindSecurity(Security sec)
        {

            if (sec is null) return null;

            if (UnderlyingList is null) return null;

            // if security is an underlying then it's no need to search, simply return it
            if (UnderlyingList.Contains(sec)) return sec;


            // Underlyings without a Symbol are still searched here, unlike in the trading-class
            // lookups.
            foreach (Security u in UnderlyingList)
            {
                if (u is not Underlying) continue;
                if ((u as Underlying).IsDisposed) continue;

                // simple search
                if ((u as Underlying).Options is not null)
                {
                    if ((u as Underlying).Options.Contains(sec)) return sec;
                }

                // simple search
                if ((u as Underlying).Futures is not null)
                {
                    if ((u as Underlying).Futures.Contains(sec)) return sec;
                }

                // simple search
                if ((u as Underlying).Forwards is not null)
                {
                    if ((u as Underlying).Forwards.Contains(sec)) return sec;
                }
            }

            // Reached when the security is in neither the underlying list nor any non-disposed
            // underlying's options, futures or forwards.
            return null;
        }

    }
}
