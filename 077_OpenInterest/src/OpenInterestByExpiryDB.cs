/*
 * Reads the latest open-interest table for the underlying from a SQLite file and totals call and
 * put open interest per trading class and expiry. GetChartData checks the underlying, the file
 * name and the table name from the base class, opens the connection, calls CreateDbStructure, and
 * then streams every row. It skips expired contracts, rows outside an optional selection, rows
 * without a series and rows with no open interest. Each remaining row adds its open interest to a
 * ChartDataItem keyed by a new OptionChainTradingClassExpirySelection, so the result's order
 * follows that type's comparison.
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
    // OpenInterestByExpiryDB
    //
    public class OpenInterestByExpiryDB : OpenInterestDB
    {
        //
        // OpenInterestByExpiryDB
        //
        public OpenInterestByExpiryDB(SymbolSelection underlyingSymbol) : base(underlyingSymbol)
        {
        }

        //
        // GetChartData
        //
        public SortedDictionary<OptionChainTradingClassExpirySelection, ChartDataItem> GetChartData(OptionChainTradingClassExpirySelection selection)
        {
            // Every early exit returns this empty dictionary, so callers get no entries rather
            // than null when the symbol, file, table or connection is unavailable.
            SortedDictionary<OptionChainTradingClassExpirySelection, ChartDataItem> rtnValue = new SortedDictionary<OptionChainTradingClassExpirySelection, ChartDataItem>();
            if (m_underlyingSymbol == null)
                return rtnValue;

            string dbFileName = GetDbFileName();
            if (string.IsNullOrEmpty(dbFileName))
                return rtnValue;

            string tableName = GetLatestDataTableName(m_underlyingSymbol);
            if (string.IsNullOrEmpty(tableName))
                return rtnValue;

            // Taken once so that every row is compared against the same instant; contracts whose
            // expiry is before it are dropped.
            DateTime utcNow = DateTime.UtcNow;

            using (SQLiteConnection connection = new SQLiteConnection($"Data Source={dbFileName};Version=3;"))
            {
                connection.Open();
                if (connection.State != ConnectionState.Open)
                    return rtnValue;

                CreateDbStructure(connection);

                // The table name is spliced into the SQL text because it is an identifier, not a
                // bindable value; it comes only from GetLatestDataTableName.
                using (SQLiteCommand cmd = new SQLiteCommand($"SELECT tradingClass, expiry, strike, series, openInterest FROM {tableName} ORDER BY tradingClass, expiry, strike, series;", connection))
                {
                    using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            string tradingClass = dataReader.IsDBNull(0) ? string.Empty : dataReader.GetString(0);
                            // Column 1 holds a Unix timestamp stored as an integer, converted here
                            // to a DateTime.
                            DateTime expiry = ((ulong)dataReader.GetInt64(1)).GetDateTimeFromUnixTimestamp();
                            if (expiry < utcNow)
                                continue;

                            if (selection != null)
                            {
                                string selectionTradingClass = selection.TradingClass;
                                // A null selection trading class is treated as empty so that it
                                // matches rows whose tradingClass column is NULL, which were read
                                // as empty above.
                                if (string.IsNullOrEmpty(selectionTradingClass))
                                    selectionTradingClass = string.Empty;

                                if (selectionTradingClass != tradingClass || selection.Expiry != expiry)
                                    continue;
                            }

                            double strike = dataReader.GetDouble(2);
                            OptionSeries os = ReadOptionSeries(dataReader, 3);
                            if (os == OptionSeries.NONE)
                                continue;

                            double openInterest = dataReader.GetDouble(4);
                            // Zero, negative or near-zero values would only create empty entries,
                            // so they are skipped before any key is made.
                            if (openInterest < double.Epsilon)
                                continue;

                            // Rows with the same trading class and expiry fall into one entry only
                            // if OptionChainTradingClassExpirySelection compares them equal; a
                            // NULL class and an empty one share a key.
                            OptionChainTradingClassExpirySelection lineItem = new OptionChainTradingClassExpirySelection(tradingClass, expiry, true);
                            if (!rtnValue.TryGetValue(lineItem, out ChartDataItem rtnItem))
                            {
                                rtnItem = new ChartDataItem { Expiry = lineItem };
                                rtnValue.Add(lineItem, rtnItem);
                            }

                            if (rtnItem != null)
                            {
                                // Any series other than CALL (NONE is already skipped) is summed
                                // as put; for example, rows of 5 calls and 3 puts for one expiry
                                // give Call 5 and Put 3.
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
            /// Key under which this item is stored; Call and Put are running sums of open interest
            /// for it and start at zero.
            /// </summary>
            public OptionChainTradingClassExpirySelection Expiry;
            public double Call;
            public double Put;
        }
    }
}
