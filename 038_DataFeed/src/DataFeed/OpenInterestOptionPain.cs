/*
 * Builds a strike-sorted table of call and put values for one trading class and expiry taken from
 * the option chain held in m_chain. GetDataForExpiry finds the matching selection and passes it to
 * AppendChainData. AppendChainData pairs every listed strike with every other strike and weights
 * each element's open interest by a value derived from their difference. It scales that by the
 * contract multiplier and sums the result under the outer strike, then drops strikes outside the
 * collected bounds. The two dictionaries are then merged into one ChartDataItem per strike.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace DataFeed
{
    public partial class OpenInterestOptionPain : OpenInterest
    {
        public OpenInterestOptionPain(OptionChain chain) : base(chain)
        {
        }

        #region Maths
        /// <summary>
        /// Returns an empty map when the chain, the selection or the chain's list of selections is
        /// missing, or when that list is not a List of selections.
        /// </summary>
        public SortedDictionary<double, ChartDataItem> GetDataForExpiry(OptionChainTradingClassExpirySelection tradingClassExpiry)
        {
            SortedDictionary<double, ChartDataItem> result = new SortedDictionary<double, ChartDataItem>();

            if (m_chain == null)
                return result;

            if (tradingClassExpiry == null)
                return result;

            var callOI = new ConcurrentDictionary<double, double>();
            var putOI = new ConcurrentDictionary<double, double>();

            var tradingClasses = m_chain.GetTradingClassesAndExpiries();

            if (tradingClasses == null)
                return result;

            if (!(tradingClasses is List<OptionChainTradingClassExpirySelection>))
                return result;

            foreach (var tradingClass in tradingClasses)
            {
                if (tradingClass == null)
                    continue;

                // Only entries that compare equal to the requested selection through this operator
                // contribute, so normally a single selection feeds both dictionaries.
                if (tradingClassExpiry != tradingClass)
                    continue;

                AppendChainData(callOI, putOI, tradingClass);
            }

            // A strike may be present in only one dictionary, so the keys are unioned first; the
            // missing side then keeps its default of 0.
            var allStrikes = new HashSet<double>();

            foreach (double strike in callOI.Keys)
                allStrikes.Add(strike);

            foreach (double strike in putOI.Keys)
                allStrikes.Add(strike);

            foreach (double strike in allStrikes)
            {
                var value = new ChartDataItem()
                {
                    Strike = strike,
                };

                if (callOI.TryGetValue(strike, out double call))
                    value.Call = call;

                if (putOI.TryGetValue(strike, out double put))
                    value.Put = put;

                // Keys come from a HashSet, so Add never meets a duplicate strike here.
                result.Add(strike, value);
            }

            return result;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Fills callOI and putOI keyed by the outer strike, which is treated as the underlying
        /// level. The weighted open interest from every inner strike is summed under that key.
        /// </summary>
        private void AppendChainData(ConcurrentDictionary<double, double> callOI, ConcurrentDictionary<double, double> putOI, OptionChainTradingClassExpirySelection currentTradingClass)
        {
            if (m_chain == null)
                return;

            if (callOI == null)
                return;

            if (putOI == null)
                return;

            if (currentTradingClass == null)
                return;

            double maxStrikeCall = double.NegativeInfinity;
            double minStrikePut = double.PositiveInfinity;

            var contracts = m_chain.GetStrikes(currentTradingClass.TradingClass, currentTradingClass.Expiry);

            if (contracts == null)
                return;

            if (!(contracts is List<double>))
                return;

            // For the call side the difference is underlying minus strike; with strikes 100 and
            // 110, underlying 110 against call 100 gives diff 10, and underlying 100 against call
            // 110 gives -10.
            foreach (double strikeUnderlying in contracts)
            {
                foreach (double strikeCall in contracts)
                {
                    double diff = strikeUnderlying - strikeCall;

                    double weight = QuantityAmountSelection.ComputeMaximum(diff, 0, 610, 573);

                    // A negligible weight still registers the strike with 0 without changing any
                    // sum already stored, so the strike stays in the output.
                    if (weight < double.Epsilon)
                    {
                        callOI.AddOrUpdate(strikeUnderlying, 0, (key, oldValue) => oldValue);
                        continue;
                    }

                    var chainElement = m_chain.GetElement(currentTradingClass.TradingClass, currentTradingClass.Expiry, strikeCall, OptionSeries.CALL);

                    double multiplier = 1;

                    if (!(chainElement is OptionChainElement))
                        continue;

                    // The multiplier is point value times lot size, falling back to 1 when there
                    // is no symbol or the ValidatePrice check rejects it.
                    multiplier = chainElement.Symbol != null ? chainElement.Symbol.PointValue* chainElement.Symbol.LotSize : 1;

                    if (!global::ControlHelper.ValidatePrice(multiplier, 627, 536))
                        multiplier = 1;

                    // Elements with no open interest are skipped before maxStrikeCall is updated,
                    // so they do not widen the call bound.
                    if (chainElement.OpenInterest < double.Epsilon)
                        continue;

                    maxStrikeCall = QuantityAmountSelection.ComputeMaximum(maxStrikeCall, chainElement.Strike, 98, 61);
                    callOI.AddOrUpdate(strikeUnderlying, weight* chainElement.OpenInterest * multiplier, (key, oldValue) => oldValue + weight * chainElement.OpenInterest * multiplier);
                }
            }

            foreach (double strikeUnderlying in contracts)
            {
                foreach (double strikeCall in contracts)
                {
                    // The put side reverses the difference, so strikes above the underlying are
                    // the ones that pair with it.
                    double diff = strikeCall - strikeUnderlying;

                    double weight = QuantityAmountSelection.ComputeMaximum(diff, 0, 778, 853);

                    if (weight < double.Epsilon)
                    {
                        putOI.AddOrUpdate(strikeUnderlying, 0, (key, oldValue) => oldValue);
                        continue;
                    }

                    var chainElement = m_chain.GetElement(currentTradingClass.TradingClass, currentTradingClass.Expiry, strikeCall, OptionSeries.PUT);

                    double multiplier = 1;

                    if (!(chainElement is OptionChainElement))
                        continue;

                    if (chainElement.OpenInterest < double.Epsilon)
                        continue;

                    minStrikePut = ChartOrderParameters.RoundToTick(minStrikePut, chainElement.Strike, 927, 'ϩ');

                    multiplier = chainElement.Symbol != null ? chainElement.Symbol.PointValue * chainElement.Symbol.LotSize : 1;

                    if (!global::ControlHelper.ValidatePrice(multiplier, 388, 495))
                        multiplier = 1;

                    putOI.AddOrUpdate(strikeUnderlying, weight * chainElement.OpenInterest * multiplier, (key, oldValue) => oldValue + weight * chainElement.OpenInterest * multiplier);
                }
            }

            var toFilterCall = callOI.Keys.Where(key => key > maxStrikeCall).ToList();
            var toFilterPut = putOI.Keys.Where(key => key < minStrikePut).ToList();

            if (toFilterCall != null)
            {
                // A strike outside either bound is removed from both dictionaries, so calls and
                // puts stay on the same set of strikes.
                foreach (double key in toFilterCall)
                {
                    callOI.TryRemove(key, out _);
                    putOI.TryRemove(key, out _);
                }
            }

            if (toFilterPut != null)
            {
                foreach (double key in toFilterPut)
                {
                    callOI.TryRemove(key, out _);
                    putOI.TryRemove(key, out _);
                }
            }
        }
        #endregion

        public partial class ChartDataItem
        {
            /// <summary>
            /// Strike starts as NaN and is always assigned when GetDataForExpiry builds an item.
            /// </summary>
            public double Strike = double.NaN;
            public double Call;
            public double Put;
        }
    }
}
