/*
 * Derives reference values for a search: a strike chosen around an ATM price that has been shifted
 * by a moneyness percentage, and a set of chain expiries selected by comparing each one against a
 * base expiry moved by a leg offset. SearchGetExpiries takes the base expiry either from
 * m_futuresList or from an earlier result leg. It passes that expiry to SearchGetDateTime to apply
 * the offset, then filters the chain with the leg's operator. When m_futuresList is null, the
 * expiry methods return null or DateTime.MinValue, and they log and swallow any exception.
 */
using calneVo;
using zalneBex;
using galdaLio.Options;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Engine di ricerca per un singolo osservabile.
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        // ==================================================================

        private static double SearchGetReferenceValue(SearchOptionMoneynessCompare moneyNess, SearchLeg referenceLeg, double atmPrice, List<double> sortedStrikes)
        {
            // Every invalid input yields NaN instead of throwing, so callers must check the result
            // with double.IsNaN.
            if (moneyNess == null)
                return double.NaN;

            if (referenceLeg == null)
                return double.NaN;

            if ((sortedStrikes == null) || (sortedStrikes.Count < 1))
                return double.NaN;

            if (double.IsNaN(atmPrice) || double.IsInfinity(atmPrice))
                return double.NaN;

            // Should not happen, SearchEngine.Search() should have filtered this out
            if (atmPrice < double.Epsilon)
                return double.NaN;

            double actualAtmPrice = atmPrice;
            // The distance is a percentage of the ATM price. For example, with atmPrice 100 and
            // MoneynessPercentDistance 5 the distance is 5, so an OTM call targets 105 and an OTM
            // put targets 95.
            double distance = atmPrice * moneyNess.MoneynessPercentDistance / 100d;
            OptionMoneyness moneynewss = moneyNess.Moneyness;

            /* Calculate the new reference price by applying the distance parameter. */
            if (moneynewss == OptionMoneyness.OTM)
            {
                // OTM moves the target away from the money: up for calls and down for puts. Any
                // leg type other than a Black-Scholes call or put gives NaN.
                switch (referenceLeg.LegType)
                {
                    case SecurityType.OPTION_BLACKSCHOLES_CALL:
                        actualAtmPrice += distance;
                        break;
                    case SecurityType.OPTION_BLACKSCHOLES_PUT:
                        actualAtmPrice -= distance;
                        break;
                    default:
                        return double.NaN;
                }
            }
            else if (moneynewss == OptionMoneyness.ITM)
            {
                // ITM mirrors the OTM case: with the same numbers, an ITM call targets 95 and an
                // ITM put targets 105.
                switch (referenceLeg.LegType)
                {
                    case SecurityType.OPTION_BLACKSCHOLES_CALL:
                        actualAtmPrice -= distance;
                        break;
                    case SecurityType.OPTION_BLACKSCHOLES_PUT:
                        actualAtmPrice += distance;
                        break;
                    default:
                        return double.NaN;
                }
            }
            else
                return double.NaN;

            // The shifted price is not returned directly. It is passed to FindNearest on the
            // sorted strike list.
            return sortedStrikes.FindNearest(actualAtmPrice);
        }

        private DateTime SearchGetDateTime(List<DateTime> sortedExpiries, DateTime baseDate, int offset)
        {
            DateTime result;

            try
            {
                if (m_futuresList != null)
                {
                    #region 1. Weekly/Quarterly/Composite expiries...

                    // The offset counts positions in the sorted list from the nearest expiry. With
                    // expiries [Jan, Feb, Mar] and Feb nearest, offset +1 gives Mar, while +2
                    // gives index 3, which is past the end, so the result is MinValue.
                    DateTime expiry = sortedExpiries.FindNearest(baseDate);   // Get nearest expiry

                    // No offset? Already done...
                    if (offset == 0)
                        return expiry;

                    // Find index of the found expiry and add the specified offset
                    int index = sortedExpiries.IndexOf(expiry) + offset;

                    // Falls behind the first? Return DateTime.MinValue
                    if (index < 0)
                        return DateTime.MinValue;

                    // Goes beyond the latest? Return DateTime.MinValue
                    if (index >= sortedExpiries.Count)
                        return DateTime.MinValue;

                    // All ok, return found expiry
                    return sortedExpiries[index];

                    #endregion 1. Weekly/Quarterly/Composite expiries...
                }
                else
                {
                    #region 2. Monthly expiries...

                    // Without a futures list this branch always returns MinValue, whatever the
                    // inputs are.
                    return DateTime.MinValue;

                    #endregion 2. Monthly expiries...
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                // Only the catch path reaches the final return, because every path in the try
                // block returns early.
                result = DateTime.MinValue;
            }

            return result;
        }

        /// <summary>
        /// Get a list of expiry dates for the given search leg.
        /// </summary>
        /// <param name="sortedExpiries">List of expiries of the chain, sorted in ascending order.</param>
        /// <param name="referenceLeg">Reference leg.</param>        
        /// <returns>List of expiration dates.</returns>
        private List<DateTime> SearchGetExpiries(List<DateTime> sortedExpiries, SearchReferenceLeg referenceLeg)
        {
            List<DateTime> d;
            try
            {
                if (referenceLeg == null)
                    return null;

                // NO_FILTER returns null, which is the same value used for every failure case
                // below.
                if (referenceLeg.Operator == SearchOperator.NO_FILTER)
                    return null;

                if (m_futuresList == null)
                    return null;

                DateTime now = DateTime.Now;
                DateTime baseExpiry;

                if (referenceLeg.ReferenceLeg == 0)
                {
                    // Get the nearest expiry not yet expired
                    baseExpiry = m_futuresList.Select(_s => _s.Expiry).Where(_d => _d >= now).OrderBy(_d => _d).FirstOrDefault();
                }
                else
                {
                    // A non-zero ReferenceLeg bases the expiry on the result leg that
                    // TrovaResultLeg returns for that number, and the search stops if none is
                    // found.
                    SearchResultLeg resultLeg = TrovaResultLeg(referenceLeg.ReferenceLeg);
                    if (resultLeg == null)
                        return null;

                    baseExpiry = resultLeg.Expiry;
                }

                if ((baseExpiry == DateTime.MinValue) || (baseExpiry == DateTime.MaxValue))
                    return null;

                // A base expiry already in the past ends the search before the offset is applied.
                if (baseExpiry < now)
                    return null;

                DateTime l0 = this.SearchGetDateTime(sortedExpiries, baseExpiry, referenceLeg.ReferenceOffset);

                if ((l0 == DateTime.MinValue) || (l0 == DateTime.MaxValue))
                    return null;

                // This check compares the full date and time with now, while the filters below
                // compare only the Date parts.
                if (l0 < now)
                    return null;

                // Each chain expiry is compared by its Date part against the Date part of l0,
                // so a time of day on either side does not affect the result.
                switch (referenceLeg.Operator)
                {
                    case SearchOperator.LESS:
                        d = sortedExpiries.Where(_d => _d.Date < l0.Date).ToList();
                        break;
                    case SearchOperator.LESS_EQUAL:
                        d = sortedExpiries.Where(_d => _d.Date <= l0.Date).ToList();
                        break;
                    case SearchOperator.EQUAL:
                        d = sortedExpiries.Where(_d => _d.Date == l0.Date).ToList();
                        break;
                    case SearchOperator.GREATER_EQUAL:
                        d = sortedExpiries.Where(_d => _d.Date >= l0.Date).ToList();
                        break;
                    case SearchOperator.GREATER:
                        d = sortedExpiries.Where(_d => _d.Date > l0.Date).ToList();
                        break;
                    case SearchOperator.DIFFERENT:
                        d = sortedExpiries.Where(_d => _d.Date != l0.Date).ToList();
                        break;
                    // An operator without a case here gives null, just like the failure paths.
                    default:
                        d = null;
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
                d = null;
            }
            return d;
        }
    }
}
