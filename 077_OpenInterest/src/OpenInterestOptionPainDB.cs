/*
 * Computes, for each strike taken as a possible settlement price, the total intrinsic value that
 * in-the-money calls and puts would have there, weighted by open interest and contract multiplier.
 * GetChartData reads the latest table with the usual expiry, selection, series and zero-interest
 * filters. It aggregates open interest times multiplier per strike and side. A second pass
 * evaluates every aggregated strike against all the others, and strikes where both totals come out
 * zero are removed before the sorted result is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using calneVo;

using DataFeed;

namespace OpenInterest
{
    //
    // OpenInterestOptionPainDB
    //
    public class OpenInterestOptionPainDB : OpenInterestDB
    {
        // 
        // OpenInterestOptionPainDB
        // 
        public OpenInterestOptionPainDB(SymbolSelection underlyingSymbol) : base(underlyingSymbol)
        {
        }

        //
        // GetChartData
        //
        public SortedDictionary<double, ChartDataItem> GetChartData(OptionChainTradingClassExpirySelection tradingClassExpiry)
        {
            SortedDictionary<double, ChartDataItem> rtnValue = new SortedDictionary<double, ChartDataItem>();
            if (m_underlyingSymbol == null)
                return rtnValue;

            string dbFileName = GetDbFileName();
            if (string.IsNullOrEmpty(dbFileName))
                return rtnValue;

            string tableName = GetLatestDataTableName(m_underlyingSymbol);
            if (string.IsNullOrEmpty(tableName))
                return rtnValue;

            // Intermediate per-strike totals of open interest times multiplier; rtnValue is filled
            // from it only after the connection is closed.
            SortedDictionary<double, ChartDataItem> openInterestAggregate = new SortedDictionary<double, ChartDataItem>();
            DateTime utcNow = DateTime.UtcNow;

            using (SQLiteConnection connection = new SQLiteConnection($"Data Source={dbFileName};Version=3;"))
            {
                connection.Open();
                if (connection.State != ConnectionState.Open)
                    return rtnValue;

                CreateDbStructure(connection);

                using (SQLiteCommand cmd = new SQLiteCommand($"SELECT tradingClass, expiry, strike, series, openInterest, multiplier FROM {tableName} ORDER BY tradingClass, expiry, strike, series;", connection))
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
                            // Read before the zero-interest check; the product below is what the
                            // payoff pass uses, for example open interest 10 with multiplier 100
                            // adds 1000.
                            double multpoint = dataReader.GetDouble(5);
                            if (openInterest < double.Epsilon)
                                continue;

                            double multiplyNumber = openInterest * multpoint;
                            // Rows for the same strike from other expiries or trading classes add
                            // into one aggregate item, and non-call series count as put.
                            if (!openInterestAggregate.TryGetValue(strike, out ChartDataItem rtnItem))
                            {
                                rtnItem = new ChartDataItem { Strike = strike };
                                openInterestAggregate.Add(strike, rtnItem);
                            }

                            if (rtnItem != null)
                            {
                                if (os == OptionSeries.CALL)
                                    rtnItem.Call += multiplyNumber;
                                else
                                    rtnItem.Put += multiplyNumber;
                            }
                        }
                        dataReader.Close();
                    }
                }
                connection.Close();
            }

            // Each aggregated strike in turn is treated as the price at settlement, and its entry
            // in rtnValue collects the payoff totals.
            foreach (KeyValuePair<double, ChartDataItem> kvp in openInterestAggregate)
            {
                double expiryKey = kvp.Key;

                ChartDataItem colorKv;
                if (!rtnValue.TryGetValue(expiryKey, out colorKv))
                {
                    colorKv = new ChartDataItem
                    {
                        Strike = expiryKey
                    };

                    rtnValue.Add(expiryKey, colorKv);
                }

                // Calls struck below the settlement price pay settlement minus strike per unit;
                // for example, a call total of 1000 at strike 90 adds 10 × 1000 = 10000 to the
                // Call total at strike 100. Strikes at or above it are skipped.
                foreach (KeyValuePair<double, ChartDataItem> innerKVP in openInterestAggregate)
                {
                    double callDelta = Math.Max(expiryKey - innerKVP.Key, 0);
                    if (callDelta < double.Epsilon)
                        continue;

                    double callValue = callDelta * innerKVP.Value.Call;
                    colorKv.Call += callValue;
                }

                // Puts struck above the settlement price pay strike minus settlement per unit;
                // both inner loops walk the whole aggregate, so the pass costs the square of the
                // strike count.
                foreach (KeyValuePair<double, ChartDataItem> innerKVP in openInterestAggregate)
                {
                    double callDelta = Math.Max(innerKVP.Key - expiryKey, 0);
                    if (callDelta < double.Epsilon)
                        continue;

                    double callValue = callDelta * innerKVP.Value.Put;
                    colorKv.Put += callValue;
                }
            }

            // clean up
            List<double> keysToRemove = new List<double>();
            // A strike with no calls below it and no puts above it ends with both totals zero, for
            // example the lowest strike when every put is at that strike or lower, and is removed.
            foreach (KeyValuePair<double, ChartDataItem> kvp in rtnValue)
            {
                if (kvp.Value == null || (kvp.Value.Call < double.Epsilon && kvp.Value.Put < double.Epsilon))
                    keysToRemove.Add(kvp.Key);
            }
            // Keys are collected first because a SortedDictionary cannot be changed while it is
            // being enumerated.
            foreach (double key in keysToRemove)
                rtnValue.Remove(key);
            // end clean up

            return rtnValue;
        }

        //
        // ChartDataItem
        //
        public class ChartDataItem
        {
            /// <summary>
            /// In aggregate items, Call and Put hold open interest times multiplier; in the
            /// returned items, they hold the payoff totals computed from those.
            /// </summary>
            public double Strike = double.NaN;
            public double Call;
            public double Put;
            
            //
            // ChartDataItem
            //
            public ChartDataItem()
            {
            }
        }
    }
}
