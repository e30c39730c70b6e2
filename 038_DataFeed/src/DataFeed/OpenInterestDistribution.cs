/*
 * Builds per-strike chart data for an option chain. Open interest is summed by strike across the
 * chain's trading class and expiry pairs and turned into cumulative call and put percentages.
 * Strikes where both curves sit in their flat tails are then dropped. GetChartData does all of
 * this from m_chain in one call, and ChartDataItem carries one strike's values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace DataFeed
{
    public partial class OpenInterestDistribution : OpenInterest
    {


        public OpenInterestDistribution(OptionChain chain) : base(chain)
        {

        }

        /// <summary>
        /// The result is keyed and sorted by strike. It comes back empty when m_chain or its
        /// class/expiry list is null. A null selection takes every pair, while a non-null one keeps
        /// only pairs that compare equal to it.
        /// </summary>
        public SortedDictionary<double, ChartDataItem> GetChartData(OptionChainTradingClassExpirySelection selection)
        {
            var dict = new SortedDictionary<double, ChartDataItem>();

            if (m_chain == null)
                return dict;

            double totalCallOI = 0;
            double totalPutOI = 0;

            var oiCalls = new ConcurrentDictionary<double, double>();
            var oiPuts = new ConcurrentDictionary<double, double>();

            var selectedTradingClassesExpiries = m_chain.GetTradingClassesAndExpiries();

            if (selectedTradingClassesExpiries == null)
                return dict;

            foreach (OptionChainTradingClassExpirySelection classExpiry in selectedTradingClassesExpiries)
            {
                if (classExpiry == null)
                    continue;

                if (selection != null && selection != classExpiry)
                    continue;

                var strikes = m_chain.GetStrikes(classExpiry.TradingClass, classExpiry.Expiry);

                // A null result, or any type other than List<double>, skips this pair.
                if (!(strikes is List<double>))
                    continue;

                foreach (var strike in strikes)
                {
                    OptionChainElement call, put;

                    m_chain.GetElements(classExpiry.TradingClass, classExpiry.Expiry, strike, out call, out put);

                    if (call != null)
                    {
                        // The same strike appearing under several pairs accumulates into one
                        // entry, and the running totals feed the percentages below.
                        oiCalls.AddOrUpdate(strike, call.OpenInterest, (n, x) => x + call.OpenInterest);
                        totalCallOI += call.OpenInterest;
                    }

                    if (put != null)
                    {
                        oiPuts.AddOrUpdate(strike, put.OpenInterest, (n, x) => x + put.OpenInterest);
                        totalPutOI += put.OpenInterest;
                    }
                }
            }

            // Zero totals become 1 so the divisions stay finite. With all-zero interest the call
            // curve then stays at 0 and the put curve at 100.
            if (totalCallOI < double.Epsilon)
                totalCallOI = 1;
            if (totalPutOI < double.Epsilon)
                totalPutOI = 1;

            double C = 0.0;
            var callCDF = new Dictionary<double, double>();

            foreach (var k in oiCalls.OrderBy(x => x.Key))
            {
                C += k.Value;

                if (!callCDF.ContainsKey(k.Key))
                {
                    // This is the percent of call interest at this strike or below. For example,
                    // calls of 10, 30 and 60 at strikes 100, 110 and 120 give 10, 40 and 100.
                    callCDF.Add(k.Key, 100.0 * (C / totalCallOI));
                }
            }

            C = 0.0;
            var putCDF = new Dictionary<double, double>();

            foreach (var k in oiPuts.OrderBy(x => x.Key))
            {
                C += k.Value;

                if (!putCDF.ContainsKey(k.Key))
                {
                    // This is the percent of put interest at strictly higher strikes. For example,
                    // puts of 50 and 50 at strikes 100 and 110 give 50 and 0.
                    putCDF.Add(k.Key, 100.0 - 100.0 * (C / totalPutOI));
                }
            }

            var keys = new HashSet<double>();

            foreach (var k in callCDF.Keys)
            {
                keys.Add(k);
            }

            foreach (var k in putCDF.Keys)
            {
                keys.Add(k);
            }

            var chartKeys = new HashSet<double>();

            // This marks strikes with under 1% of calls at or below and over 99% of puts above. A
            // missing call counts as 0 and a missing put as 100. The loop never breaks, so any
            // qualifying strike is marked wherever it lies.
            foreach (var k in keys.OrderBy(x => x))
            {
                double callCdf;

                if (!callCDF.TryGetValue(k, out callCdf))
                {
                    callCdf = 0;
                }

                double putCdf;

                if (!putCDF.TryGetValue(k, out putCdf))
                {
                    putCdf = 100;
                }

                if (callCdf < 1)
                {
                    if (putCdf > 99)
                        chartKeys.Add(k);
                }
            }

            // This is the mirror test with the opposite defaults. In the example above, strike 120
            // has no puts, so its put value defaults to 0. Its call value of 100 then passes, and
            // 120 is dropped.
            foreach (var k in keys.OrderByDescending(x => x))
            {
                double callCdf;

                if (!callCDF.TryGetValue(k, out callCdf))
                {
                    callCdf = 100;
                }

                double putCdf;

                if (!putCDF.TryGetValue(k, out putCdf))
                {
                    putCdf = 0;
                }

                if (callCdf > 99)
                {
                    if (putCdf < 1)
                        chartKeys.Add(k);
                }
            }

            // Unmarked strikes become items, and any value missing from a dictionary stays 0. Keys
            // come from a set, so Add never sees a duplicate.
            foreach (var k in keys)
            {
                if (chartKeys.Contains(k))
                    continue;

                var cdi = new ChartDataItem() { Strike = k };
                double data;

                if (oiCalls.TryGetValue(k, out data))
                {
                    cdi.CallOpenInterest = data;
                }

                if (oiPuts.TryGetValue(k, out data))
                {
                    cdi.PutOpenInterest = data;
                }

                if (callCDF.TryGetValue(k, out data))
                {
                    cdi.CallRatio = data;
                }

                if (putCDF.TryGetValue(k, out data))
                {
                    cdi.PutRatio = data;
                }

                dict.Add(k, cdi);
            }

            return dict;
        }

        public partial class ChartDataItem
        {
            /// <summary>
            /// GetChartData always overwrites this NaN default with the strike.
            /// </summary>
            public double Strike = double.NaN;
            public double CallOpenInterest;
            public double PutOpenInterest;
            /// <summary>
            /// CallRatio and PutRatio hold the 0 to 100 curve values computed above.
            /// </summary>
            public double CallRatio;
            public double PutRatio;
        }
    }
}
