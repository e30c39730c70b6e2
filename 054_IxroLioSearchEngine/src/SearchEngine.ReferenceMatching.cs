/*
 * Decides whether a candidate strike or expiry meets a relative constraint set by a
 * SearchReferenceLeg, and narrows a strike list to a moneyness band around the underlying price.
 * Both reference checks take the same path: get a reference value from a default or from the
 * result leg that TrovaResultLeg finds, locate that value in the supplied list, shift its position
 * by ReferenceOffset, and compare the candidate with the value found there using the leg's
 * operator. When the reference cannot be resolved, the checks return true and the constraint is
 * skipped. Exceptions are logged through Logger.Iceberg; the checks then return true and the
 * strike filter returns its input list.
 */
namespace IxroLio.Search.Engine
{
    using calneVo;
    using zalneBex;
    using galdaLio.Options;
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// Returns whether strike passes the constraint. Example: if the located strike sits at
        /// index 1 of [90, 95, 100, 105] and ReferenceOffset is 2, the reference becomes strikes[3]
        /// = 105, so GREATER accepts 110 and rejects 105.
        /// </summary>
        private bool MatchesReferenceStrike(double strike, double defaultReferenceStrike, IList<double> strikes, SearchReferenceLeg referenceLeg)
        {
            try
            {
                if (referenceLeg == null)
                {
                    return true;
                }
                if (referenceLeg.Operator == SearchOperator.NO_FILTER)
                {
                    return true;
                }
                // A missing or empty list rejects every candidate, unlike the
                // unresolvable-reference cases below, which accept.
                if (strikes == null || strikes.Count < 1)
                {
                    return false;
                }

                double referenceStrike = defaultReferenceStrike;
                // A ReferenceLeg of 0 keeps defaultReferenceStrike; any other value takes the
                // strike of the matching result leg.
                if (referenceLeg.ReferenceLeg != 0)
                {
                    SearchResultLeg resultLeg = TrovaResultLeg(referenceLeg.ReferenceLeg);
                    if (resultLeg == null)
                    {
                        return true;
                    }
                    referenceStrike = resultLeg.Strike;
                }

                if (double.IsNaN(referenceStrike))
                {
                    return true;
                }

                double nearestStrike = strikes.FindNearest(referenceStrike);
                if (double.IsNaN(nearestStrike))
                {
                    return true;
                }

                // IndexOf uses exact equality, so a nearest value that is not an element of
                // strikes leaves the constraint unapplied.
                int index = strikes.IndexOf(nearestStrike);
                if (index < 0)
                {
                    return true;
                }

                index += referenceLeg.ReferenceOffset;
                // An offset that moves past either end of the list rejects the candidate. For
                // example, index 0 with offset -1 gives -1.
                if (index < 0 || index >= strikes.Count)
                {
                    return false;
                }

                referenceStrike = strikes[index];
                switch (referenceLeg.Operator)
                {
                    case SearchOperator.LESS:
                        return strike < referenceStrike;
                    case SearchOperator.LESS_EQUAL:
                        return strike <= referenceStrike;
                    case SearchOperator.EQUAL:
                        // The tolerance is double.Epsilon, the smallest positive double, so in
                        // practice only identical values count as equal. DIFFERENT below uses the
                        // same test inverted.
                        return Math.Abs(strike - referenceStrike) < double.Epsilon;
                    case SearchOperator.GREATER_EQUAL:
                        return strike >= referenceStrike;
                    case SearchOperator.GREATER:
                        return strike > referenceStrike;
                    case SearchOperator.DIFFERENT:
                        return Math.Abs(strike - referenceStrike) > double.Epsilon;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                // A failure here must not drop candidates, so the error is logged and the strike
                // is accepted.
                Logger.Iceberg.Error(ex);
                return true;
            }
        }

        /// <summary>
        /// Works like the strike check, but over (trading class, expiry) pairs. The position of the
        /// reference pair is found through Tuple's value equality, so both the class and the date
        /// must match an entry exactly.
        /// </summary>
        private bool MatchesReferenceExpiry(string tradingClass, DateTime expiry, IList<Tuple<string, DateTime>> expiries, SearchReferenceLeg referenceLeg)
        {
            try
            {
                if (referenceLeg == null)
                {
                    return true;
                }
                if (referenceLeg.Operator == SearchOperator.NO_FILTER)
                {
                    return true;
                }
                if (expiries == null || expiries.Count < 1)
                {
                    return false;
                }

                DateTime today = DateTime.Today;
                string referenceTradingClass;
                DateTime referenceExpiry;

                if (referenceLeg.ReferenceLeg != 0)
                {
                    SearchResultLeg resultLeg = TrovaResultLeg(referenceLeg.ReferenceLeg);
                    if (resultLeg == null)
                    {
                        return true;
                    }
                    referenceTradingClass = resultLeg.TradingClass;
                    referenceExpiry = resultLeg.Expiry;
                }
                else
                {
                    // With no reference leg, the default is the first pair dated today or later
                    // after ordering by trading class and then date. That is the nearest expiry of
                    // the alphabetically first class that still has one.
                    Tuple<string, DateTime> firstExpiry = expiries
                        .Where(item => item.Item2 >= today)
                        .OrderBy(item => item.Item1)
                        .ThenBy(item => item.Item2)
                        .FirstOrDefault();
                    referenceTradingClass = firstExpiry?.Item1;
                    // When no expiry is today or later, DateTime.MinValue marks the reference as
                    // unresolved, and the check below then accepts the candidate.
                    referenceExpiry = firstExpiry == null ? DateTime.MinValue : firstExpiry.Item2;
                }

                // MinValue and MaxValue are both treated as "no reference", whichever branch set
                // them.
                if (referenceExpiry == DateTime.MinValue || referenceExpiry == DateTime.MaxValue)
                {
                    return true;
                }
                // A reference expiry from a result leg can be in the past. In that case the
                // constraint is skipped rather than applied against a past date.
                if (referenceExpiry < today)
                {
                    return true;
                }

                int index = expiries.IndexOf(new Tuple<string, DateTime>(referenceTradingClass, referenceExpiry));
                if (index < 0)
                {
                    return true;
                }

                index += referenceLeg.ReferenceOffset;
                if (index < 0 || index >= expiries.Count)
                {
                    return false;
                }

                referenceTradingClass = expiries[index].Item1;
                referenceExpiry = expiries[index].Item2;

                switch (referenceLeg.Operator)
                {
                    case SearchOperator.LESS:
                        return expiry < referenceExpiry;
                    case SearchOperator.LESS_EQUAL:
                        return expiry <= referenceExpiry;
                    case SearchOperator.EQUAL:
                        // Only EQUAL also requires the trading class to match. The other operators
                        // compare dates alone, so DIFFERENT accepts another class on the same date
                        // only if the dates differ.
                        return expiry == referenceExpiry && tradingClass == referenceTradingClass;
                    case SearchOperator.GREATER_EQUAL:
                        return expiry >= referenceExpiry;
                    case SearchOperator.GREATER:
                        return expiry > referenceExpiry;
                    case SearchOperator.DIFFERENT:
                        return expiry != referenceExpiry;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return true;
            }
        }

        /// <summary>
        /// Returns the strikes within a percent band around underlyingPrice, sorted ascending, or
        /// the input list unchanged whenever the range, the leg, the price or the distances are
        /// unusable. The returned query is lazy, so the try block covers building it but not
        /// enumerating it.
        /// </summary>
        private static IEnumerable<double> FilterStrikesByMoneyness(SearchOptionMoneynessRange moneynessRange, SearchLeg leg, double underlyingPrice, List<double> strikes)
        {
            try
            {
                if (moneynessRange == null || leg == null || strikes == null || strikes.Count < 1)
                {
                    return strikes;
                }

                // A price of zero would collapse the band to a single point, so it counts as
                // unusable, as do NaN and infinity.
                if (double.IsNaN(underlyingPrice) || double.IsInfinity(underlyingPrice) || Math.Abs(underlyingPrice) < double.Epsilon)
                {
                    return strikes;
                }

                if (moneynessRange.Moneyness == OptionMoneyness.ATM)
                {
                    // ATM ignores the distances and yields only the closest strike. OrderBy is
                    // stable, so on a tie the strike that comes first in the input wins.
                    return strikes.OrderBy(strike => Math.Abs(strike - underlyingPrice)).Take(1);
                }

                double minDistance = moneynessRange.MinMoneynessPercentDistance;
                double maxDistance = moneynessRange.MaxMoneynessPercentDistance;

                if (double.IsNaN(minDistance) || double.IsInfinity(minDistance))
                {
                    return strikes;
                }
                if (double.IsNaN(maxDistance) || double.IsInfinity(maxDistance))
                {
                    return strikes;
                }
                // A distance of zero counts as unset, so ranges starting at the money still return
                // every strike.
                if (Math.Abs(minDistance) < double.Epsilon || Math.Abs(maxDistance) < double.Epsilon)
                {
                    return strikes;
                }
                if (minDistance >= maxDistance)
                {
                    return strikes;
                }

                bool belowPrice;
                // belowPrice chooses which side of the price the band lies on. For call types it
                // is set when Moneyness is OTM. For put types it is set when Moneyness is anything
                // other than OTM. Leg types not listed leave the strikes unfiltered.
                switch (leg.LegType)
                {
                    case SecurityType.OPTION_BAW_CALL:
                    case SecurityType.OPTION_BINOMIAL_AMERICAN_CALL:
                    case SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL:
                    case SecurityType.OPTION_BLACKSCHOLES_CALL:
                    case SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL:
                    case SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL:
                    case SecurityType.OPTION_FUTURE_BINOMIAL_CALL:
                    case SecurityType.OPTION_FUTURE_EUROPEAN_CALL:
                        belowPrice = moneynessRange.Moneyness == OptionMoneyness.OTM;
                        break;
                    case SecurityType.OPTION_BAW_PUT:
                    case SecurityType.OPTION_BINOMIAL_AMERICAN_PUT:
                    case SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT:
                    case SecurityType.OPTION_BLACKSCHOLES_PUT:
                    case SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT:
                    case SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT:
                    case SecurityType.OPTION_FUTURE_BINOMIAL_PUT:
                    case SecurityType.OPTION_FUTURE_EUROPEAN_PUT:
                        belowPrice = moneynessRange.Moneyness != OptionMoneyness.OTM;
                        break;
                    default:
                        return strikes;
                }

                double lowerStrike;
                double upperStrike;
                if (belowPrice)
                {
                    // Example: price 100, min 5, max 10 and belowPrice give the band [90, 95].
                    // Otherwise the band is [105, 110].
                    lowerStrike = underlyingPrice - underlyingPrice * maxDistance / 100d;
                    upperStrike = underlyingPrice - underlyingPrice * minDistance / 100d;
                }
                else
                {
                    lowerStrike = underlyingPrice + underlyingPrice * minDistance / 100d;
                    upperStrike = underlyingPrice + underlyingPrice * maxDistance / 100d;
                }

                if (double.IsNaN(lowerStrike) || double.IsNaN(upperStrike))
                {
                    return strikes;
                }

                // The swap handles a negative underlying price, which passes the checks above.
                // With price -100, min 5 and max 10 above the price, the bounds come out as -105
                // and -110 and are swapped.
                if (lowerStrike >= upperStrike)
                {
                    double swap = lowerStrike;
                    lowerStrike = upperStrike;
                    upperStrike = swap;
                }

                // Both bounds are inclusive.
                return strikes.Where(strike => strike >= lowerStrike && strike <= upperStrike).OrderBy(strike => strike);
            }
            catch (Exception ex)
            {
                // On failure the full list is returned, so the leg is left unfiltered rather than
                // given no strikes.
                Logger.Iceberg.Error(ex);
                return strikes;
            }
        }
    }
}
