/*
 * Finds one option contract among the context's underlyings by matching trading class, series,
 * strike and expiry day, searching either by an underlying object or by an underlying identifier
 * string. Both overloads walk a copied snapshot of UnderlyingList and skip disposed entries or
 * entries with no symbol. For the first underlying whose symbol matches, they check its Options
 * list, then its HiddenOptions list. Any exception is logged and turned into a null result, and
 * the temporary copies are cleared in finally.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Collections.Generic;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Functions

        #region FindOption

        /// <summary>
        /// Matches the underlying through Symbol.CompareForRealtime rather than reference equality,
        /// so a different Underlying instance with an equivalent symbol still finds the chain.
        /// </summary>
        public Option FindOption(Underlying underlying, string tradingClass, OptionSeries type, double strike, DateTime expiry)
        {
            Option option = null;
            List<Underlying> list = null;
            List<Option> options = null;
            List<Option> hiddenOptions = null;

            try
            {
                // A missing underlying or symbol cannot be compared, so the lookup returns null at
                // once.
                if (underlying == null || underlying.Symbol == null)
                    return null;

                if (this.UnderlyingList == null)
                    return null;

                // The loop walks this copy rather than the live collection, so additions or
                // removals on UnderlyingList during the search do not alter what is enumerated.
                list = new List<Underlying>(this.UnderlyingList);

                foreach (var obj in list)
                {
                    if (!(obj is Underlying item)) continue;
                    if (obj.IsDisposed) continue;

                    if (item.Symbol == null)
                        continue;

                    if (obj.Options == null) continue;
                    // A result of zero means the symbols are equal for realtime purposes; any
                    // other value skips this underlying.
                    if (obj.Symbol.CompareForRealtime(underlying.Symbol) != 0)
                        continue;

                    options = new List<Option>(obj.Options);
                    foreach (object obj2 in options)
                    {
                        if (!(obj2 is Option option2)) continue;
                        if ((obj2 as Option).IsDisposed) continue;

                        if (option2.Symbol == null)
                            continue;
                        if (option2.Symbol.TradingClass != tradingClass) { continue; }
                        if (option2.Series != type) { continue; }
                        // double.Epsilon is the smallest positive double, so the strike must be
                        // effectively identical: 100.0 against 100.0000001 differs by 1e-7 and is
                        // rejected.
                        if (Math.Abs(option2.Strike - strike) > double.Epsilon) { continue; }
                        DateTime expiryDate = (obj2 as Option).ExpiryDate;
                        // Only the calendar date is compared, so an expiry carrying a time of day
                        // still matches a midnight expiry on the same day.
                        if (expiryDate.Date != expiry.Date) { continue; }
                        return (obj2 as Option);
                    }
                    // Hidden options are searched only after no visible option matched, so a
                    // visible contract wins when both lists hold the same terms.
                    if (obj.HiddenOptions != null)
                    {
                        hiddenOptions = new List<Option>(obj.HiddenOptions);
                        foreach (object obj2 in hiddenOptions)
                        {
                            if (!(obj2 is Option option2)) continue;
                            if ((obj2 as Option).IsDisposed) continue;

                            if (option2.Symbol == null)
                                continue;
                            if ((obj2 as Option).Symbol.TradingClass != tradingClass) { continue; }
                            if ((obj2 as Option).Series != type) { continue; }
                            if (Math.Abs((obj2 as Option).Strike - strike) > double.Epsilon) { continue; }
                            DateTime expiryDate = (obj2 as Option).ExpiryDate;
                            // A hidden match has its UnderlyingPrice set to the underlying's Last
                            // value before it is returned.
                            if (expiryDate.Date != expiry.Date) { continue; }
                            (obj2 as Option).UnderlyingPrice = obj.Last;
                            return (obj2 as Option);
                        }
                    }
                    // The search ends at the first underlying whose symbol matches, even when none
                    // of its options fit; later underlyings are not examined.
                    return null;
                }
                option = null;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, so callers see a failure as a null
                // result.
                Logger.Iceberg.Error(ex);
                option = null;
            }
            finally
            {
                // Only the local copies are cleared here; the lists they were built from keep
                // their contents.
                if (list is List<Underlying>) { list.Clear(); list = null; }
                if (options is List<Option>) { options.Clear(); options = null; }
                if (hiddenOptions is List<Option>) { hiddenOptions.Clear(); hiddenOptions = null; }
            }
            return option;
        }

        /// <summary>
        /// Selects the underlying by exact ordinal equality of Symbol.Identifier, so the identifier
        /// must match in case and spelling.
        /// </summary>
        public Option FindOption(string underlyingIdentifier, string tradingClass, OptionSeries type, double strike, DateTime expiry)
        {
            Option option = null;
            List<Underlying> list = null;
            List<Option> options = null;
            List<Option> hiddenOptions = null;

            try
            {
                // An empty or null identifier returns null before any list is copied.
                if (underlyingIdentifier == null || underlyingIdentifier == String.Empty)
                    return null;

                if (this.UnderlyingList == null)
                    return null;

                list = new List<Underlying>(this.UnderlyingList);

                foreach (var obj in list)
                {
                    if ((obj is Underlying) == false) continue;
                    if (obj.IsDisposed) continue;

                    if (obj.Symbol == null)
                        continue;

                    if (obj.Options == null) continue;
                    if (obj.Symbol.Identifier != underlyingIdentifier)
                        continue;

                    options = new List<Option>(obj.Options);
                    foreach (object obj2 in options)
                    {
                        if ((obj2 is Option) == false) continue;
                        if ((obj2 as Option).IsDisposed) continue;

                        if (((Option)obj2).Symbol == null)
                            continue;
                        if ((obj2 as Option).Symbol.TradingClass != tradingClass) { continue; }
                        if ((obj2 as Option).Series != type) { continue; }
                        if (Math.Abs((obj2 as Option).Strike - strike) > double.Epsilon) { continue; }
                        DateTime expiryDate = (obj2 as Option).ExpiryDate;
                        if (expiryDate.Date != expiry.Date) { continue; }
                        return (obj2 as Option);
                    }
                    if (obj.HiddenOptions != null)
                    {
                        hiddenOptions = new List<Option>(obj.HiddenOptions);
                        foreach (object obj2 in hiddenOptions)
                        {
                            if ((obj2 is Option) == false) continue;
                            if ((obj2 as Option).IsDisposed) continue;

                            if (((Option)obj2).Symbol == null)
                                continue;
                            if ((obj2 as Option).Symbol.TradingClass != tradingClass) { continue; }
                            if ((obj2 as Option).Series != type) { continue; }
                            if (Math.Abs((obj2 as Option).Strike - strike) > double.Epsilon) { continue; }
                            DateTime expiryDate = (obj2 as Option).ExpiryDate;
                            if (expiryDate.Date != expiry.Date) { continue; }
                            // Unlike the Underlying overload, this path returns a hidden option
                            // without setting its UnderlyingPrice.
                            return (obj2 as Option);
                        }
                    }
                    // As in the other overload, the first identifier match ends the search whether
                    // or not an option was found.
                    return null;
                }
                option = null;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                option = null;
            }
            finally
            {
                if (list is List<Underlying>) { list.Clear(); list = null; }
                if (options is List<Option>) { options.Clear(); options = null; }
                if (hiddenOptions is List<Option>) { hiddenOptions.Clear(); hiddenOptions = null; }
            }
            // Reached only when no underlying matched or an exception occurred, so the value here
            // is always null.
            return option;
        }

        #endregion // FindOption

        #endregion // Functions
    }
}
