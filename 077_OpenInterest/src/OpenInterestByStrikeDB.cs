/*
 * Totals call and put open interest per strike from the latest open-interest table in the
 * underlying's SQLite file. GetChartData checks the underlying, the file and the table names,
 * opens the connection, calls CreateDbStructure and streams rows in tradingClass, expiry, strike,
 * series order. Expired rows, rows outside an optional trading class and expiry selection, rows
 * with no series and rows with no open interest are skipped. Without a selection, every live
 * expiry and trading class is summed into the same strike bucket.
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
    // OpenInterestByStrikeDB
    //
    public class OpenInterestByStrikeDB : OpenInterestDB
    {
        //
        // OpenInterestByStrikeDB
        //
        public OpenInterestByStrikeDB(SymbolSelection underlyingSymbol) : base(underlyingSymbol)
        {
        }

        //
        // GetChartData
        //
        public SortedDictionary<double, ChartDataItem> GetChartData(OptionChainTradingClassExpirySelection selection)
        {
            // Returned empty, never null, on each early exit: no symbol, no file name, no table or
            // a connection that did not open.
            SortedDictionary<double, ChartDataItem> rtnValue = new SortedDictionary<double, ChartDataItem>();
            if (m_underlyingSymbol == null)
                return rtnValue;

            string dbFileName = GetDbFileName();
            if (string.IsNullOrEmpty(dbFileName))
                return rtnValue;

            string tableName = GetLatestDataTableName(m_underlyingSymbol);
            if (string.IsNullOrEmpty(tableName))
                return rtnValue;

            // Captured once before the query so that all rows are tested against one instant.
            DateTime utcNow = DateTime.UtcNow;

            using (SQLiteConnection connection = new SQLiteConnection($"Data Source={dbFileName};Version=3;"))
            {
                connection.Open();
                if (connection.State != ConnectionState.Open)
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

                            if (selection != null)
                            {
                                string selectionTradingClass = selection.TradingClass;
                                // A null or empty selection class becomes empty so that it matches
                                // rows whose NULL tradingClass was read as empty.
                                if (string.IsNullOrEmpty(selectionTradingClass))
                                    selectionTradingClass = string.Empty;

                                if (selectionTradingClass != tradingClass || selection.Expiry != expiry)
                                    continue;
                            }

                            // The raw double is the dictionary key, so strikes that differ even
                            // slightly form separate buckets; the SortedDictionary returns them in
                            // ascending strike order.
                            double strike = dataReader.GetDouble(2);
                            OptionSeries os = ReadOptionSeries(dataReader, 3);
                            if (os == OptionSeries.NONE)
                                continue;

                            double openInterest = dataReader.GetDouble(4);
                            // Zero or near-zero open interest is skipped so that no empty strike
                            // entries are created.
                            if (openInterest < double.Epsilon)
                                continue;

                            ChartDataItem rtnItem;
                            if (!rtnValue.TryGetValue(strike, out rtnItem))
                            {
                                rtnItem = new ChartDataItem { Strike = strike };
                                rtnValue.Add(strike, rtnItem);
                            }

                            if (rtnItem != null)
                            {
                                // Non-call series are summed as put; for example, calls of 10 and
                                // 4 at strike 100 in two expiries give Call 14 for that strike
                                // when no selection is passed.
                                if (os == OptionSeries.CALL)
                                    rtnItem.Call += openInterest;
                                else
                                    rtnItem.Put += openInterest;
                            }
                        }
                        dataReader.Close();
                    }
                }
            }

            return rtnValue;
        }

        //
        // ChartDataItem
        //
        public class ChartDataItem
        {
            /// <summary>
            /// NaN marks an item whose strike was never set; GetChartData always sets it when it
            /// creates the item.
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
