/*
 * Reads gamma exposure, expiry lists and call and put wall strikes for an underlying from a
 * per-symbol SQLite file under the application data folder, and can also clear that data. Each
 * public method resolves the symbol, builds the file path from the symbol identifier, opens its
 * own connection, runs setup commands and then its queries. No connection or state is kept between
 * calls. GetData and GetExpiries first ask GetDataTableName for the table holding the current data
 * unless the caller passes a table name. GetData merges a call query and a put query into one
 * dictionary keyed by strike.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using calneVo;  
using zalneBex;  
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.GammaExposure.Resources;
using GammaExposureCharts;

namespace IxroLio.GammaExposure.Classes
{
    /// <summary>
    /// Holds no fields. Every method is static and opens and closes its own SQLite connection, so
    /// nothing carries over from one call to the next.
    /// </summary>
    public class GammaExposureByStrike
    {

        /// <summary>
        /// Get Option Chains Gamma exposure by strike
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ConcurrentDictionary<double, GammaExposureData> GetData(Underlying underlying, OptionChainTradingClassExpirySelection expiry, out DateTime acquisitionDate)
        {
            // A null table name makes the overload below look the table up itself, and that lookup
            // is what fills acquisitionDate.
            return GetData(underlying, expiry, dataTableName: null, out acquisitionDate);
        }

        /// <summary>
        /// Get Option Chains Gamma exposure by strike
        /// </summary>
        public static ConcurrentDictionary<double, GammaExposureData> GetData(Underlying underlying, OptionChainTradingClassExpirySelection expiry, string dataTableName, out DateTime acquisitionDate)
        {

            // acquisitionDate stays DateTime.MinValue when the caller supplies a table name,
            // because only the GetDataTableName path sets it.
            acquisitionDate = DateTime.MinValue;
            
            // Any exception from the lookup, file access or queries is logged and the method
            // returns null. A missing table or symbol instead gives an empty dictionary, so
            // callers must handle both outcomes.
            try
            {
            
                if (string.IsNullOrEmpty(dataTableName))
                {
                    dataTableName = GetDataTableName(underlying, out acquisitionDate);
                    if (string.IsNullOrEmpty(dataTableName))
                        return new ConcurrentDictionary<double, GammaExposureData>();
                }

                var result = new ConcurrentDictionary<double, GammaExposureData>();

                // A null underlying or an unresolved symbol returns the empty result before any
                // file is touched.
                SymbolSelection symbol = underlying != null ? SyntheticGexEstimator.GetSecuritySymbol(underlying) : null;
                if (symbol == null) return result;

                // exposureColumn is spliced into both SELECT texts below as the second selected
                // value, which the readers take as the exposure amount.
                var exposureColumn = CtlStrikes.DecodeString(1028762903, null, 4);
                // Each list starts with one base condition. The expiry branch or the current-time
                // branch then adds more, and each list is later joined into a single clause for
                // its query.
                var callFilters = new List<string>();
                var putFilters = new List<string>();
                callFilters.Add(CtlStrikes.DecodeString(1028762908, null, 7));
                putFilters.Add(CtlStrikes.DecodeString(1028762882, null, 7));
                if (expiry != null)
                {
                    if (!string.IsNullOrEmpty(expiry.TradingClass))
                    {
                        // Single quotes in the trading class are doubled so the value stays one
                        // SQL string literal; for example O'X becomes O''X. An empty trading class
                        // adds no filter at all.
                        var tradingClassFilter = CtlStrikes.DecodeString(1028762943, null, 8) + expiry.TradingClass.Replace("'", "''") + CtlStrikes.DecodeString(1028762914, null, 6);
                        callFilters.Add(tradingClassFilter);
                        putFilters.Add(tradingClassFilter);
                    }
                    // The stored expiries are Unix milliseconds: GetExpiries reads them back with GetDateTimeFromUnixTimestamp.
                    var expirationFilter = string.Format(CtlStrikes.DecodeString(1028762927, null, 7), GammaExposureData.GetExpiry(expiry).GetUnixTimestampMillis());
                    callFilters.Add(expirationFilter);
                    putFilters.Add(expirationFilter);
                }
                else
                {
                    // Without an expiry, the filter compares against the current time in Unix
                    // milliseconds. The result therefore depends on the clock that
                    // SyntheticGexEstimator reports at call time.
                    var now = SyntheticGexEstimator.GetCurrentTime();
                    callFilters.Add(CtlStrikes.DecodeString(1028762975, null, 6) + now.GetUnixTimestampMillis().ToString());
                    putFilters.Add(CtlStrikes.DecodeString(1028762972, null, 5) + now.GetUnixTimestampMillis().ToString());
                }
                // With an expiry and a trading class, each list holds three conditions: base,
                // trading class and expiration. Without an expiry it holds two.
                var callFiltersSql = string.Join(CtlStrikes.DecodeString(1028762950, null, 3), callFilters);
                var putFiltersSql = string.Join(CtlStrikes.DecodeString(1028762957, null, 8), putFilters);

                var dbFolder = GammaExposureData.GetAppDataPath() + CtlStrikes.DecodeString(1028762952, null, 5);
                // CreateDirectory does nothing when the folder already exists. It ensures the
                // folder is there so that opening the SQLite file below can open or create the
                // file.
                Directory.CreateDirectory(dbFolder);
                var dbPath = dbFolder + GammaExposurePanel.GetSymbolIdentifier(symbol) + CtlStrikes.DecodeString(1028762994, null, 8) + CtlStrikes.DecodeString(1028763005, null, 2);
                var dbDataSource = @"Data Source=" + dbPath + @";Version=3;";

                using (var dbConnection = new SQLiteConnection(dbDataSource))
                {
                    dbConnection.Open();
                    if (dbConnection.State != System.Data.ConnectionState.Open) //check connection's state
                        return result;

                    // Both setup commands run on every call, on the same connection and before the
                    // queries, so whatever they configure applies to the SELECTs that follow.
                    using (var dbCommandSetup = new SQLiteCommand(CtlStrikes.DecodeString(1028763014, null, 6), dbConnection))
                        dbCommandSetup.ExecuteNonQuery();

                    using (var dbCommandSetupNext = new SQLiteCommand(CtlStrikes.DecodeString(1028763045, null, 6), dbConnection))
                        dbCommandSetupNext.ExecuteNonQuery();

                    // The call query returns strike in column 0 and exposure in column 1. Its text
                    // is built from the table name and the joined call filters.
                    using (var dbCommandCall = new SQLiteCommand(string.Concat(CtlStrikes.DecodeString(1028763096, null, 1), exposureColumn, CtlStrikes.DecodeString(1028763123, null, 0), dataTableName, CtlStrikes.DecodeString(1028762668, null, 1), callFiltersSql, CtlStrikes.DecodeString(1028762718, null, 5)), dbConnection))
                    using (var readerCall = dbCommandCall.ExecuteReader())
                    {
                        while (readerCall.Read())
                        {
                            var strike = readerCall.GetDouble(0);
                            var callExposure = readerCall.GetDouble(1);

                            var gammaExposure = new GammaExposureData();
                            // AddOrUpdate returns the stored instance. A new strike gets this
                            // fresh object, and an existing strike keeps its object unless that
                            // object is null. Adding to Call rather than assigning sums rows that
                            // share a strike; for example, rows (100, 5) and (100, 3) leave Call
                            // at 8.
                            gammaExposure = result.AddOrUpdate(strike, gammaExposure, (_, d) => d ?? gammaExposure);
                            gammaExposure.Call += callExposure;
                        }
                        readerCall.Close();
                    }

                    // The put query fills the same dictionary. A strike found by both queries ends
                    // with Call and Put on one object, while a strike with only puts gets a new
                    // entry whose Call keeps its default.
                    using (var dbCommandPut = new SQLiteCommand(CtlStrikes.DecodeString(1028763099, null, 2) + exposureColumn + CtlStrikes.DecodeString(1028763125, null, 6) + dataTableName + CtlStrikes.DecodeString(1028762665, null, 4) + putFiltersSql + CtlStrikes.DecodeString(1028762714, null, 1), dbConnection))
                    using (var readerPut = dbCommandPut.ExecuteReader())
                    {
                        while (readerPut.Read())
                        {
                            var strike = readerPut.GetDouble(0);
                            var putExposure = readerPut.GetDouble(1);

                            var gammaExposure = new GammaExposureData();
                            gammaExposure = result.AddOrUpdate(strike, gammaExposure, (_, d) => d ?? gammaExposure);
                            gammaExposure.Put += putExposure;
                        }
                        readerPut.Close();
                    }

                    dbConnection.Close();
                }
                return result;
            }
            catch(Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static List<OptionChainTradingClassExpirySelection> GetExpiries(Underlying underlying, out DateTime acquisitionDateTime, out string acquisitionLastString)
        {
            // Passing a null table name makes the overload below look the table up itself.
            return GetExpiries(underlying, out acquisitionDateTime, out acquisitionLastString, dataTableName: null);
        }

        /// <summary>
        /// Get expiries
        /// </summary>
        public static List<OptionChainTradingClassExpirySelection> GetExpiries(Underlying underlying, out DateTime acquisitionDateTime, out string acquisitionLastString, string dataTableName)
        {

            // Expiries earlier than this moment are skipped below, so an expiry already past at
            // call time is never listed.
            var minDate = SyntheticGexEstimator.GetCurrentTime();

            acquisitionDateTime = DateTime.MinValue;
            acquisitionLastString = string.Empty;

            try
            {

                // The date from the lookup is discarded here. acquisitionDateTime comes from the
                // query further down instead.
                if (string.IsNullOrEmpty(dataTableName))
                {
                    dataTableName = GetDataTableName(underlying, out _);
                    if (string.IsNullOrEmpty(dataTableName))
                        return new List<OptionChainTradingClassExpirySelection>();
                }

                var result = new List<OptionChainTradingClassExpirySelection>();
                
                SymbolSelection symbol = underlying != null ? SyntheticGexEstimator.GetSecuritySymbol(underlying) : null;
                if (symbol == null) return result;

                var dbFolder = GammaExposureData.GetAppDataPath() + CtlStrikes.DecodeString(1028762953, null, 4);
                Directory.CreateDirectory(dbFolder);
                var dbPath = dbFolder + GammaExposurePanel.GetSymbolIdentifier(symbol) + CtlStrikes.DecodeString(1028763003, null, 1) + CtlStrikes.DecodeString(1028763000, null, 7);
                var dbDataSource = @"Data Source=" + dbPath + @";Version=3;";
                using var dbConnection = new SQLiteConnection(dbDataSource);
                
                dbConnection.Open();
                if (dbConnection.State != System.Data.ConnectionState.Open) //check connection's state
                    return result;

                using (var dbCommandSetup = new SQLiteCommand(CtlStrikes.DecodeString(1028763013, null, 5), dbConnection))
                    dbCommandSetup.ExecuteNonQuery();

                using (var dbCommandSetupNext = new SQLiteCommand(CtlStrikes.DecodeString(1028763040, null, 3), dbConnection))
                    dbCommandSetupNext.ExecuteNonQuery();

                // Every row of this query is read, and each row with both values non-null
                // overwrites the outputs, so the last such row wins. Column 0 is Unix milliseconds
                // and column 1 is the symbol's last price, formatted by the symbol's own price
                // rules.
                using (var dbCommandFirst = new SQLiteCommand(CtlStrikes.DecodeString(1028762750, null, 1), dbConnection))
                {
                    using var readerFirst = dbCommandFirst.ExecuteReader();
                    while (readerFirst.Read())
                    {
                        if (!readerFirst.IsDBNull(0) && !readerFirst.IsDBNull(1))
                        {
                            acquisitionDateTime = calneVo.Extensions.GetDateTimeFromUnixTimestamp((ulong)readerFirst.GetInt64(0));
                            var symbolLastPrice = readerFirst.GetDouble(1);
                            acquisitionLastString = symbol.GetPriceString(symbolLastPrice);
                        }
                    }
                    readerFirst.Close();
                }

                // Rows give the trading class in column 0, with NULL becoming an empty string, and
                // the expiry as Unix milliseconds in column 1.
                using var dbCommand = new SQLiteCommand(CtlStrikes.DecodeString(1028762753, null, 6) + dataTableName + CtlStrikes.DecodeString(1028762834, null, 0), dbConnection);
                using var dbDataReader = dbCommand.ExecuteReader();
                // Rows for the same trading class and expiry collapse here, to the extent that
                // OptionChainTradingClassExpirySelection's equality treats them as equal.
                var uniqueExpiries = new HashSet<OptionChainTradingClassExpirySelection>();
                while (dbDataReader.Read())
                {
                    var tradingClass = dbDataReader.IsDBNull(0) ? string.Empty : dbDataReader.GetString(0);
                    var expiry = calneVo.Extensions.GetDateTimeFromUnixTimestamp((ulong)dbDataReader.GetInt64(1));
                    if (expiry < minDate)
                        continue;

                    var optionSelection = new OptionChainTradingClassExpirySelection(tradingClass, expiry, true);
                    uniqueExpiries.Add(optionSelection);
                }
                dbDataReader.Close();
     
                result.AddRange(uniqueExpiries);
                // Sort uses the selection type's own ordering, so the final order follows that
                // comparison and not the table's row order.
                result.Sort();

                dbConnection.Close();
                return result;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }

            // Null signals a logged failure, as distinct from the empty list returned for a
            // missing table or symbol.
            return null;
        }

        /// <summary>
        /// Get call and put walls for the selected expiry
        /// </summary>
        public static void GetCallPutWalls(Underlying underlying, OptionChainTradingClassExpirySelection expiry, out double callWall, out double putWall)
        {

            // Both walls stay NaN when the symbol is unknown, the connection is not open, no
            // stored query text is found, or a query returns no row or NULL. There is no try block
            // here, so database exceptions reach the caller.
            putWall = callWall = double.NaN;
            
            SymbolSelection symbol = underlying != null ? SyntheticGexEstimator.GetSecuritySymbol(underlying) : null;
            if (symbol == null) return;

            var dbFolder = GammaExposureData.GetAppDataPath() + CtlStrikes.DecodeString(1028762953, null, 4);
            Directory.CreateDirectory(dbFolder);
            var dbPath = dbFolder + GammaExposurePanel.GetSymbolIdentifier(symbol) + CtlStrikes.DecodeString(1028763001, null, 3) + CtlStrikes.DecodeString(1028763007, null, 0);
            var dbDataSource = @"Data Source=" + dbPath + @";Version=3;";
                
            using var dbConnection = new SQLiteConnection(dbDataSource);
            dbConnection.Open();
            if (dbConnection.State == System.Data.ConnectionState.Open)
            {

                using (var dbCommandSetup = new SQLiteCommand(CtlStrikes.DecodeString(1028762866, null, 2), dbConnection))
                    dbCommandSetup.ExecuteNonQuery();

                var sql = string.Empty;

                // The query text is taken from column 1 of the first row where it is non-null,
                // then spliced between fixed fragments below. If no such row exists, both walls
                // remain NaN.
                using (var dbCommand = new SQLiteCommand(CtlStrikes.DecodeString(1028760404, null, 0), dbConnection))
                {
                    using var dbDataReader = dbCommand.ExecuteReader();
                    while (dbDataReader.Read())
                    {
                        if (!dbDataReader.IsDBNull(1))
                        {
                            sql = dbDataReader.GetString(1);
                            break;
                        }
                    }
                    dbDataReader.Close();
                }

                if (!string.IsNullOrEmpty(sql))
                {
                    // The two parameters exist only when an expiry is given, matching the extra
                    // list entries that are added for that case below.
                    SQLiteParameter dbParameterTradingClass = null, dbParameterExpirationDateTime = null;
                    if (expiry != null)
                    {
                        dbParameterTradingClass = new SQLiteParameter("@TradingClass", System.Data.DbType.String) { Value = expiry.TradingClass };
                        // The expiry is bound as Unix milliseconds, the same form GetData uses in
                        // its expiration filter.
                        dbParameterExpirationDateTime = new SQLiteParameter("@ExpirationDate", System.Data.DbType.Int64) { Value = GammaExposureData.GetExpiry(expiry).GetUnixTimestampMillis() };
                    }

                    // The list has two entries without an expiry and four with one. It is joined
                    // into the text that follows the stored query.
                    var oiTypes = new List<string> { CtlStrikes.DecodeString(1028762906, null, 1) };
                    if (expiry != null)
                    {
                        oiTypes.Add(CtlStrikes.DecodeString(1028760510, null, 7));
                        oiTypes.Add(CtlStrikes.DecodeString(1028760543, null, 5));
                    }
                    oiTypes.Add(CtlStrikes.DecodeString(1028760525, null, 2));
                    var oiTypesID = string.Join(CtlStrikes.DecodeString(1028762944, null, 5), oiTypes);

                    using (var dbCommandMaxOpenInterestCall = new SQLiteCommand(string.Concat(CtlStrikes.DecodeString(1028760544, null, 8), sql, CtlStrikes.DecodeString(1028762671, null, 2), oiTypesID, CtlStrikes.DecodeString(1028760107, null, 0)), dbConnection))
                    {
                        if (dbParameterTradingClass != null)
                            dbCommandMaxOpenInterestCall.Parameters.Add(dbParameterTradingClass);
                        if (dbParameterExpirationDateTime != null)
                            dbCommandMaxOpenInterestCall.Parameters.Add(dbParameterExpirationDateTime);

                        using var readerCall = dbCommandMaxOpenInterestCall.ExecuteReader();
                        // Only the first row is read. No row, or a NULL first column, gives NaN;
                        // otherwise that value is the call wall.
                        callWall = readerCall.Read() ? (readerCall.IsDBNull(0) ? double.NaN : readerCall.GetDouble(0)) : double.NaN;
                        readerCall.Close();
                    }

                    // The list is rebuilt for the put query. Its second expiry entry uses the same
                    // decoded value as on the call side.
                    oiTypes.Clear();
                    oiTypes.Add(CtlStrikes.DecodeString(1028762893, null, 8));
                    if (expiry != null)
                    {
                        oiTypes.Add(CtlStrikes.DecodeString(1028760506, null, 3));
                        oiTypes.Add(CtlStrikes.DecodeString(1028760543, null, 5));
                    }
                    oiTypes.Add(CtlStrikes.DecodeString(1028760166, null, 1));
                    oiTypesID = string.Join(CtlStrikes.DecodeString(1028762948, null, 1), oiTypes);

                    using (var dbCommandMaxOpenInterestPut = new SQLiteCommand(string.Concat(CtlStrikes.DecodeString(1028760554, null, 2), sql, CtlStrikes.DecodeString(1028762667, null, 6), oiTypesID, CtlStrikes.DecodeString(1028760105, null, 2)), dbConnection))
                    {
                        // The same parameter objects already added to the call command are added
                        // to this command as well.
                        if (dbParameterTradingClass != null)
                            dbCommandMaxOpenInterestPut.Parameters.Add(dbParameterTradingClass);
                        if (dbParameterExpirationDateTime != null)
                            dbCommandMaxOpenInterestPut.Parameters.Add(dbParameterExpirationDateTime);

                        using var readerPut = dbCommandMaxOpenInterestPut.ExecuteReader();
                        // The put wall follows the same rule as the call wall: the first row's
                        // first column, or NaN when it is absent or NULL.
                        putWall = readerPut.Read() ? (readerPut.IsDBNull(0) ? double.NaN : readerPut.GetDouble(0)) : double.NaN;
                        readerPut.Close();
                    }
                }

            }

            // Close runs whether or not the connection reached Open. Disposal still follows at the
            // end of the method through the using declaration.
            dbConnection.Close();
        }

        /// <summary>
        /// Deletes the stored data for the underlying's symbol. It looks up a table name and then
        /// runs three commands in one transaction. It returns without changes for an unknown
        /// symbol, a connection that did not open, or a missing table name.
        /// </summary>
        public static void ClearData(Underlying underlying)
        {

            SymbolSelection symbol = underlying != null ? SyntheticGexEstimator.GetSecuritySymbol(underlying) : null;
            if (symbol == null) return;

            var dbFolder = GammaExposureData.GetAppDataPath() + CtlStrikes.DecodeString(1028762952, null, 5);
            Directory.CreateDirectory(dbFolder);
            var dbPath = dbFolder + GammaExposurePanel.GetSymbolIdentifier(symbol) + CtlStrikes.DecodeString(1028763005, null, 7) + CtlStrikes.DecodeString(1028763006, null, 1);
            var dbDataSource = @"Data Source=" + dbPath + @";Version=3;";
            
            string dataTableName = null;
            using var dbConnection = new SQLiteConnection(dbDataSource);
            dbConnection.Open();
            if (dbConnection.State != System.Data.ConnectionState.Open)
                return;

            using (var dbCommandTable = new SQLiteCommand(CtlStrikes.DecodeString(1028760192, null, 1), dbConnection))
                dataTableName = dbCommandTable.ExecuteScalar() as string;

            if (string.IsNullOrEmpty(dataTableName))
            {
                dbConnection.Close();
                return;
            }

            // The three commands commit together. On any exception they are rolled back and the
            // exception is logged rather than rethrown. Exceptions raised before this point, such
            // as from opening the connection, propagate to the caller.
            SQLiteTransaction dbTransaction = dbConnection.BeginTransaction();
            try
            {
                // The first two commands embed the table name read above directly into their text.
                using (var dbCommandFirst = new SQLiteCommand(CtlStrikes.DecodeString(1028760304, null, 7) + dataTableName + CtlStrikes.DecodeString(1028760299, null, 4), dbConnection))
                    dbCommandFirst.ExecuteNonQuery();

                using (var dbCommand = new SQLiteCommand(CtlStrikes.DecodeString(1028759831, null, 4) + dataTableName + CtlStrikes.DecodeString(1028759845, null, 2), dbConnection))
                    dbCommand.ExecuteNonQuery();

                using (var dbCommandLast = new SQLiteCommand(CtlStrikes.DecodeString(1028759849, null, 3), dbConnection))
                    dbCommandLast.ExecuteNonQuery();

                dbTransaction.Commit();
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                Logger.Iceberg.Error(ex);
            }

            dbConnection.Close();
        }

        /// <summary>
        /// Looks up the current data table name and its acquisition day from the first row of a
        /// query. It returns an empty string when the symbol, connection or name is missing, which
        /// GetData and GetExpiries treat as no data.
        /// </summary>
        private static string GetDataTableName(Underlying underlying, out DateTime acquisitionDate)
        {
            acquisitionDate = DateTime.MinValue;
            SymbolSelection symbol = underlying != null ? SyntheticGexEstimator.GetSecuritySymbol(underlying) : null;
            if (symbol == null) return string.Empty;

            var dbFolder = GammaExposureData.GetAppDataPath() + CtlStrikes.DecodeString(1028762955, null, 6);
            Directory.CreateDirectory(dbFolder);
            var dbPath = dbFolder + GammaExposurePanel.GetSymbolIdentifier(symbol) + CtlStrikes.DecodeString(1028762994, null, 8) + CtlStrikes.DecodeString(1028763001, null, 6);
            var dbDataSource = @"Data Source=" + dbPath + @";Version=3;";
            using var dbConnection = new SQLiteConnection(dbDataSource);
            dbConnection.Open();
            if (dbConnection.State != System.Data.ConnectionState.Open)
                return string.Empty;

            using (var dbCommandSetup = new SQLiteCommand(CtlStrikes.DecodeString(1028762869, null, 5), dbConnection))
                dbCommandSetup.ExecuteNonQuery();

            var result = string.Empty;

            using (var dbCommand = new SQLiteCommand(CtlStrikes.DecodeString(1028760402, null, 6), dbConnection))
            {
                using var dbDataReader = dbCommand.ExecuteReader();
                if (dbDataReader.Read())
                {
                    if (!dbDataReader.IsDBNull(0))
                    {
                        var acquisitionDay = dbDataReader.GetString(0)?.Trim();
                        // Only a trimmed value of exactly eight characters is parsed. Anything
                        // else leaves acquisitionDate at DateTime.MinValue.
                        if (!string.IsNullOrEmpty(acquisitionDay) && acquisitionDay.Length == 8)
                        {
                            // If parsing fails, parsedDate is default(DateTime), so
                            // acquisitionDate ends as DateTime.MinValue marked UTC. On success it
                            // is that day at midnight UTC.
                            DateTime.TryParseExact(acquisitionDay, CtlStrikes.DecodeString(1028759887, null, 3), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var parsedDate);
                            acquisitionDate = DateTime.SpecifyKind(parsedDate, DateTimeKind.Utc);
                        }
                    }

                    // The table name is read independently of the date, so one row can yield a
                    // name without a date or a date without a name.
                    if (!dbDataReader.IsDBNull(1))
                        result = dbDataReader.GetString(1);
                }
                dbDataReader.Close();
            }

            dbConnection.Close();
            return result;
        }
    }
}
