/*
 * Builds a cumulative open-interest distribution across strikes for one trading class and expiry,
 * or for every live contract when no selection is given. GetChartData reads the latest table row
 * by row with the same expiry, selection, series and zero-interest filters as the other chart
 * queries. It sums call and put open interest per strike into two maps and keeps overall totals.
 * Calls then become the percentage of call open interest at or below each strike, and puts become
 * the percentage of put open interest above it. Saturated tail strikes are dropped, gaps are
 * filled from neighbouring strikes, and one ChartDataItem per remaining strike carries the raw
 * sums and both percentages.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

using calneVo;

using DataFeed;
namespace OpenInterest
{
    //
    // OpenInterestDistributionDB
    //
    public class OpenInterestDistributionDB : OpenInterestDB
    {
        // 
        // OpenInterestDistributionDB
        // 
        public OpenInterestDistributionDB(SymbolSelection underlyingSymbol) : base(underlyingSymbol)
        {
        }

        //
        // GetChartData
        //
        public SortedDictionary<double, ChartDataItem> GetChartData(OptionChainTradingClassExpirySelection tradingClassExpiry)
        {
            // Returned empty on each early exit, including a connection that did not open.
            SortedDictionary<double, ChartDataItem> rtnValue = new SortedDictionary<double, ChartDataItem>();
            if (m_underlyingSymbol == null)
                return rtnValue;

            string dbFileName = GetDbFileName();
            if (string.IsNullOrEmpty(dbFileName))
                return rtnValue;

            string tableName = GetLatestDataTableName(m_underlyingSymbol);
            if (string.IsNullOrEmpty(tableName))
                return rtnValue;

            DateTime utcNow = DateTime.UtcNow;
            // Totals of all kept call and put open interest; they are the divisors of the
            // percentages computed after the read.
            double callSum = 0;
            double putSum = 0;
            // Per-strike sums for each side, kept separate because a strike may have only calls or
            // only puts.
            Dictionary<double, double> callOpenInterestMap = new Dictionary<double, double>();
            Dictionary<double, double> putOpenInterestMap = new Dictionary<double, double>();
            using (SQLiteConnection connection = new SQLiteConnection($"Data Source={dbFileName};Version=3;"))
            {
                connection.Open();
                if (connection.State != System.Data.ConnectionState.Open)
                    return rtnValue;

                CreateDbStructure(connection);

                using (SQLiteCommand cmd = new SQLiteCommand($"SELECT tradingClass, expiry, strike, series, openInterest FROM {tableName} ORDER BY tradingClass, expiry, strike, series;", connection))
                {
                    using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            string tradingClass = dataReader.IsDBNull(0) ? string.Empty : dataReader.GetString(0);
                            DateTime expiry = ((ulong)dataReader.GetInt64(1)).GetDateTimeFromUnixTimestamp();
                            if (expiry < utcNow)
                                continue;

                            if (tradingClassExpiry != null)
                            {
                                string selectionTradingClass = tradingClassExpiry.TradingClass;
                                if (string.IsNullOrEmpty(selectionTradingClass))
                                    selectionTradingClass = string.Empty;

                                if (selectionTradingClass != tradingClass || tradingClassExpiry.Expiry != expiry)
                                    continue;
                            }

                            double strike = dataReader.GetDouble(2);
                            OptionSeries os = ReadOptionSeries(dataReader, 3);
                            if (os == OptionSeries.NONE)
                                continue;

                            double openInterest = dataReader.GetDouble(4);
                            if (openInterest < double.Epsilon)
                                continue;

                            switch (os)
                            {
                                case OptionSeries.CALL:
                                    {
                                        double current = 0;
                                        // An existing entry is read, removed and re-added with the
                                        // new total, which is how repeated rows for one strike
                                        // from other expiries or trading classes accumulate.
                                        if (callOpenInterestMap.ContainsKey(strike))
                                        {
                                            current = callOpenInterestMap[strike];
                                            callOpenInterestMap.Remove(strike);
                                        }

                                        callOpenInterestMap.Add(strike, current + openInterest);
                                        callSum += openInterest;
                                    }
                                    break;

                                case OptionSeries.PUT:
                                    {
                                        double current = 0;
                                        if (putOpenInterestMap.ContainsKey(strike))
                                        {
                                            current = putOpenInterestMap[strike];
                                            putOpenInterestMap.Remove(strike);
                                        }

                                        putOpenInterestMap.Add(strike, current + openInterest);
                                        putSum += openInterest;
                                    }
                                    break;
                            }
                        }
                        dataReader.Close();
                    }
                }
                connection.Close();
            }
 
            // Keeps the divisor nonzero; a side with no rows has an empty map, so this value never
            // actually enters a ratio.
            if (callSum < double.Epsilon) callSum = 1;
            if (putSum < double.Epsilon) putSum = 1;

            // normalize values
            double calcSum = 0;
            Dictionary<double, double> callOpenInterestMapNormalized = new Dictionary<double, double>();
            // Walking strikes upward, each call value is the running share of all call open
            // interest at that strike or below, in percent; for example, 100 at strike 10 and 100
            // at 20 with a total of 200 give 50 and 100.
            foreach (KeyValuePair<double, double> kvp in callOpenInterestMap.OrderBy(kvp => kvp.Key))
            {
                calcSum += kvp.Value;
                if (!callOpenInterestMapNormalized.ContainsKey(kvp.Key))
                    callOpenInterestMapNormalized.Add(kvp.Key, 100d * (calcSum / callSum));
            }


            calcSum = 0;
            Dictionary<double, double> putOpenInterestMapNormalized = new Dictionary<double, double>();
            // Puts use the complement of the running share, that is, the percent of put open
            // interest at strikes strictly above; for example, 100 at 10 and 300 at 20 with a
            // total of 400 give 75 and 0.
            foreach (KeyValuePair<double, double> kvp in putOpenInterestMap.OrderBy(kvp => kvp.Key))
            {
                calcSum += kvp.Value;
                if (!putOpenInterestMapNormalized.ContainsKey(kvp.Key))
                    putOpenInterestMapNormalized.Add(kvp.Key, 100d - (100d * (calcSum / putSum)));
            }

            // Union of all strikes that have a call value, a put value or both.
            HashSet<double> interestSet = new HashSet<double>();
            foreach (double strike in callOpenInterestMapNormalized.Keys)
            {
                interestSet.Add(strike);
            }

            foreach (double strike in putOpenInterestMapNormalized.Keys)
            {
                interestSet.Add(strike);
            }

            HashSet<double> strikesToRemove = new HashSet<double>();
            // Low tail: a strike is marked when under 1% of calls lie at or below it and over 99%
            // of puts lie above it. A missing side is read as 0 for calls and 100 for puts, so it
            // never prevents the mark.
            foreach (double strike in interestSet.OrderBy(s => s))
            {
                if (!callOpenInterestMapNormalized.TryGetValue(strike, out double calcCall))
                    calcCall = 0;

                if (!putOpenInterestMapNormalized.TryGetValue(strike, out double calcPut))
                    calcPut = 100;

                if (calcCall < 1 && calcPut > 99)
                    strikesToRemove.Add(strike);
            }

            // High tail, the mirror test: over 99% of calls at or below and under 1% of puts
            // above, with missing calls read as 100 and missing puts as 0. In the example above,
            // strike 20 has call 100 and put 0, so it is marked.
            foreach (double strike in interestSet.OrderByDescending(s => s))
            {
                if (!callOpenInterestMapNormalized.TryGetValue(strike, out double calcCall))
                    calcCall = 100;

                if (!putOpenInterestMapNormalized.TryGetValue(strike, out double calcPut))
                    calcPut = 0;

                if (calcCall > 99 && calcPut < 1)
                    strikesToRemove.Add(strike);
            }

            // Removal runs after both passes so that neither loop changes interestSet while
            // enumerating it.
            foreach (double strike in strikesToRemove)
            {
                callOpenInterestMapNormalized.Remove(strike);
                putOpenInterestMapNormalized.Remove(strike);
                interestSet.Remove(strike);
            }

            // Strikes with only puts take the call percentage of the nearest lower strike, or 0
            // below the first call strike, so the cumulative call line stays flat across gaps.
            double calc = 0;
            foreach (double strike in interestSet.OrderBy(s => s))
            {
                if (!callOpenInterestMapNormalized.TryGetValue(strike, out double tmpCall))
                    callOpenInterestMapNormalized.Add(strike, calc);
                else
                    calc = tmpCall;
            }

            calc = 0;
            // The same fill for puts, walking downward: a strike with only calls takes the put
            // percentage of the nearest higher strike, or 0 above the last put strike.
            foreach (double strike in interestSet.OrderByDescending(s => s))
            {
                if (!putOpenInterestMapNormalized.TryGetValue(strike, out double tmpCall))
                    putOpenInterestMapNormalized.Add(strike, calc);
                else
                    calc = tmpCall;
            }

            // interestSet has no order, but rtnValue is a SortedDictionary, so the result is still
            // ordered by strike.
            foreach (double strike in interestSet)
            {
                if (strikesToRemove.Contains(strike))
                    continue;

                ChartDataItem item = new ChartDataItem
                {
                    Strike = strike
                };

                // Raw sums come from the unnormalized maps and stay 0 for a side with no rows at
                // this strike, while the ratios come from the gap-filled maps.
                if (callOpenInterestMap.TryGetValue(strike, out double interest))
                    item.CallOpenInterest = interest;

                if (putOpenInterestMap.TryGetValue(strike, out interest))
                    item.PutOpenInterest = interest;

                if (callOpenInterestMapNormalized.TryGetValue(strike, out double trmp))
                    item.CallRatio = trmp;

                if (putOpenInterestMapNormalized.TryGetValue(strike, out trmp))
                    item.PutRatio = trmp;

                rtnValue.Add(strike, item);
            }

            return rtnValue;
        }

        //
        // ChartDataItem
        //
        public class ChartDataItem
        {
            /// <summary>
            /// NaN marks an unset strike; GetChartData sets it on every item it returns.
            /// </summary>
            public double Strike = double.NaN;
            public double CallOpenInterest;
            public double PutOpenInterest;

            /// <summary>
            /// Percentages from 0 to 100: CallRatio is the share of call open interest at or below
            /// Strike, and PutRatio is the share of put open interest above it.
            /// </summary>
            public double CallRatio;
            public double PutRatio;

            //
            // ChartDataItem
            //
            public ChartDataItem()
            {
            }
        }
    }
}
