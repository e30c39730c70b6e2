/*
 * Loads symbol reference data from a MySQL database into static caches and turns it into
 * DataFeed.SymbolSelection objects for order entry. Reload opens a connection with READ_ONLY
 * permissions and, while holding ReloadLock, fills the combo-item lists, the per-security broker
 * cost maps, the option and futures records grouped by key, and the expiry maps. The broker cost
 * maps must be filled before the security, option and futures records, because those records take
 * their broker cost IDs from the maps. IsLoading stays true for the whole of Reload;
 * FindSymbolSelection waits for it to clear and then takes the same lock before building a
 * selection from a preloaded symbol and the cached entries. GetStockExpiry and GetFuturesExpiry
 * read the expiry maps without waiting or locking, and return DateTime.MinValue when no date is
 * known.
 */
using calneVo;
using zalneBex;
using LannoVia.Properties;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Trading.Ui
{
    internal static partial class SymbolCache
    {
        /// <summary>
        /// Maps a security key from column 2 of each cost query to a broker cost ID from column 3.
        /// Rows are inserted with Dictionary.Add, so a duplicate key throws; nothing in
        /// LoadBrokerCosts catches that, so it ends the current Reload before the underlyings and
        /// expiries load.
        /// </summary>
        public static Dictionary<int, int> StockBrokerCosts = new Dictionary<int, int>();
        public static Dictionary<int, int> FuturesBrokerCosts = new Dictionary<int, int>();
        public static Dictionary<int, int> OptionBrokerCosts = new Dictionary<int, int>();

        /// <summary>
        /// Keyed by security ID from the securities query. BuildSymbolSelection uses an entry here
        /// to replace the selection's Symbol and BrokerCostsID.
        /// </summary>
        public static Dictionary<int, BrokerCostEntry> BrokerCostEntries = new Dictionary<int, BrokerCostEntry>();

        /// <summary>
        /// Groups option records by column 2 of the options query. BuildSymbolSelection looks up
        /// response.ID here and uses only the first record in the list.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionRecord>>();
        /// <summary>
        /// Groups futures records by column 2 of the futures query. BuildSymbolSelection turns
        /// every record in a matching list into one FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesByUnderlying = new ConcurrentDictionary<int, List<FuturesRecord>>();

        /// <summary>
        /// Set to true at the start of Reload and back to false in its finally block;
        /// FindSymbolSelection polls this flag before it reads the caches.
        /// </summary>
        public static ThreadSafeBool IsLoading = new ThreadSafeBool(false);
        /// <summary>
        /// Held for the whole body of Reload and for each read in FindSymbolSelection, so a reload
        /// and a lookup never run at the same time.
        /// </summary>
        private static readonly object ReloadLock = new object();
        /// <summary>
        /// Keeps one date per symbol ID. When a symbol appears again, the CompareDates result
        /// decides whether the stored date stays or the new row's date replaces it.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> StockExpiries = new ConcurrentDictionary<int, DateTime>();
        public static readonly ConcurrentDictionary<int, DateTime> FuturesExpiries = new ConcurrentDictionary<int, DateTime>();

        /// <summary>
        /// Display text comes from column 2 and the value from column 0. LoadComboItems clears and
        /// refills both lists on each Reload.
        /// </summary>
        public static List<beeUI.ComboItem> StockComboItems = new List<beeUI.ComboItem>();
        public static List<beeUI.ComboItem> FuturesComboItems = new List<beeUI.ComboItem>();

        /// <summary>
        /// Reloads all cached symbol data from the database
        /// </summary>
        public static void Reload(bool b = false)
        {
            // The flag is raised before the lock is taken, so lookups also wait while this call is
            // still queued behind another Reload.
            IsLoading.Value = true;
            // The connection is created outside the lock, but the using block disposes it inside
            // the lock, after the finally block has closed it.
            MySqlConnection conn = LannoVia.ctlLogin.CreateConnection(SymbolManagerConnector.Connection.ForcedDBPermissions.READ_ONLY, QuoteRecord.DecodeString(2, 1849357037, 'X'), 0L, '̨', 821);

            lock (ReloadLock)
            using (conn)
            {
                try
                {
                    // When b is true, shared connection data is loaded over the same connection
                    // before any cache is refilled.
                    if (b)
                        QuoteRecord.LoadSharedConnectionData(conn, 'ț', 615);

                    // The order of these steps matters: LoadBrokerCosts must run before
                    // LoadUnderlyings, because LoadUnderlyings reads the cost maps for its
                    // overrides. Run in the other order, it would read the maps left by the
                    // previous Reload.
                    LoadComboItems(conn);
                    OrderParametersControl.ReadConnectionDefaults(conn, true, QuoteRecord.DecodeString(3, 1849357035, 'Ò'), 414, 393);
                    PropertyGridControl.PreloadGridSecurities(conn, OrderEntryPanel.DecodeString(')', 7, 1955416438), OrderEntryPanel.DecodeString('\u009C', 5, 1955416339), OrderEntryPanel.DecodeString('â', 0, 1955416349), 'ˣ', 'ˈ');

                    LoadBrokerCosts(conn);
                    LoadUnderlyings(conn);
                    LoadExpiries(conn);
                }
                catch (Exception ex)
                {
                    // Any exception that reaches here skips the remaining steps. A cache that was
                    // already cleared by a failed step may be left empty or only partly filled.
                    OrderEntryPanel.GetLogger('΅', 1020).Error(ex);
                }
                finally
                {
                    // Reset in finally so that waiting FindSymbolSelection callers stop polling
                    // even when a step failed.
                    IsLoading.Value = false;

                    // The type test is false only when conn is null.
                    if (conn is MySqlConnection)
                        conn.Close();
                }
            }
        }

        /// <summary>
        /// Returns without touching the lists when the connection is null or not open. Any query
        /// error is logged and swallowed.
        /// </summary>
        private static void LoadComboItems(MySqlConnection conn)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            try
            {
                // Both lists are cleared before either query runs, so a failure in the futures
                // query leaves the stock items filled and the futures items empty.
                StockComboItems.Clear();
                FuturesComboItems.Clear();

                #region Stocks
                using (var cmd = new MySqlCommand(SymbolDetailsPanel.DecodeString(1063057543, 0, 24), conn))
                {
                    // Each query takes one Int32 parameter, whose value is computed by
                    // ComputeSeed.
                    var param = new MySqlParameter(QuoteRecord.DecodeString(7, 1849357048, 'Y'), MySqlDbType.Int32);
                    param.Value = Resources.ComputeSeed(326, 257);
                    cmd.Parameters.Add(param);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                            StockComboItems.Add(new beeUI.ComboItem(r.GetString(2), r.GetInt32(0)));

                        r.Close();
                    }
                }
                #endregion

                #region Futures
                using (var cmd = new MySqlCommand(OrderEntryPanel.DecodeString(',', 5, 1955416328), conn))
                {
                    var param = new MySqlParameter(QuoteRecord.DecodeString(0, 1849357055, '¦'), MySqlDbType.Int32);
                    param.Value = Resources.ComputeSeed(654, 713);
                    cmd.Parameters.Add(param);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                            FuturesComboItems.Add(new beeUI.ComboItem(r.GetString(2), r.GetInt32(0)));

                        r.Close();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }

        /// <summary>
        /// Unlike the other loaders, this method clears its maps before it checks the connection,
        /// so a null or closed connection leaves all three maps empty. It has no try block; errors
        /// propagate to Reload.
        /// </summary>
        private static void LoadBrokerCosts(MySqlConnection conn)
        {
            StockBrokerCosts.Clear();
            FuturesBrokerCosts.Clear();
            OptionBrokerCosts.Clear();

            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            #region Stocks
            using (var cmd = new MySqlCommand(Resources.DecryptString(864817363, 1L, null, 6), conn))
            {
                var param = new MySqlParameter(QuoteRecord.DecodeString(5, 1849357050, 'ª'), MySqlDbType.Int32);
                param.Value = Resources.ComputeSeed(546, 613);
                cmd.Parameters.Add(param);

                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        StockBrokerCosts.Add(r.GetInt32(2), r.GetInt32(3));

                    r.Close();
                }
            }
            #endregion

            #region Futures
            using (var cmd = new MySqlCommand(SymbolDetailsPanel.DecodeString(1063057605, 6, 28), conn))
            {
                var param = new MySqlParameter(QuoteRecord.DecodeString(8, 1849357047, 'u'), MySqlDbType.Int32);
                param.Value = Resources.ComputeSeed(310, 369);
                cmd.Parameters.Add(param);

                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        FuturesBrokerCosts.Add(r.GetInt32(2), r.GetInt32(3));

                    r.Close();
                }
            }
            #endregion

            #region Options
            using (var cmd = new MySqlCommand(SymbolDetailsPanel.DecodeString(1063057434, 1, 28), conn))
            {
                var param = new MySqlParameter(QuoteRecord.DecodeString(3, 1849357052, 'Þ'), MySqlDbType.Int32);
                // The options query is filtered by the current user's SymbolManagerID instead of a
                // computed value.
                param.Value = calneVo.UserInfo.SymbolManagerID;
                cmd.Parameters.Add(param);

                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        OptionBrokerCosts.Add(r.GetInt32(2), r.GetInt32(3));

                    r.Close();
                }
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds BrokerCostEntries, OptionsByUnderlying and FuturesByUnderlying in that order.
        /// One catch covers all three queries, so an error in the securities query also leaves the
        /// option and futures maps empty.
        /// </summary>
        private static void LoadUnderlyings(MySqlConnection conn)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            try
            {
                BrokerCostEntries.Clear();
                OptionsByUnderlying.Clear();
                FuturesByUnderlying.Clear();

                string sql = string.Empty;
                // If IsEmptyOrMissingFile reports true for the user filter, a fixed query is used.
                // Otherwise a query template is formatted with the filter inserted into it.
                string filter = SymbolSelectionForm.GetUserDbFilter(325, 'ĥ');

                if (SymbolSelectionForm.IsEmptyOrMissingFile(filter, 747, '˳'))
                    sql = Resources.DecryptString(864817299, 9L, null, 6);
                else
                    sql = FeedHelpers.FormatMessage(LannoVia.Resources.ErrCodes.DecodeString(268000034, 3, 6, 12), (object)filter, 262, 284);

                #region Securities
                using (var cmd = new MySqlCommand(sql, conn))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Column 2 is the security ID. The default cost ID comes from column 4 and
                        // is replaced by the StockBrokerCosts value when that map has the ID.
                        int securityId = r.GetInt32(2);

                        BrokerCostEntry entry = new BrokerCostEntry();
                        entry.Symbol = r.GetString(3);
                        entry.BrokerCostId = r.GetInt32(4);

                        if (StockBrokerCosts.ContainsKey(securityId))
                            entry.BrokerCostId = StockBrokerCosts[securityId];

                        // Add throws on a repeated security ID; the method's catch then stops all
                        // remaining loading here.
                        BrokerCostEntries.Add(securityId, entry);
                    }

                    r.Close();
                }
                #endregion

                #region Options
                sql = Resources.DecryptString(864817285, 9L, null, 4);

                using (var cmd = new MySqlCommand(sql, conn))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Records are grouped by column 2. The cost override below uses
                        // UnderlyingID from column 0 instead, so the two keys can differ.
                        int key = r.GetInt32(2);

                        // StrikeCount and ExpiryCount are fixed at 1 and 4 for every record;
                        // BuildSymbolSelection passes them to ApplyOptionsStyle.
                        OptionRecord option = new OptionRecord
                        {
                            UnderlyingID = r.GetInt32(0),
                            CategoryID = r.GetInt32(3),
                            PointValue = r.GetDouble(4),
                            LotSize = r.GetDouble(5),
                            TickID = r.GetInt32(10),
                            IW_Symbol = r.GetString(14),
                            IW_AdvSearchNumMonths = r.GetInt32(17),
                            IW_OptChainStyles = r.GetInt32(18),
                            BrokerCostsID = r.GetInt32(19),
                            StrikeCount = 1,
                            ExpiryCount = 4,
                            MarketID = r.GetInt32(8)
                        };

                        // Columns 15 and 16 can be NULL; in that case the empty-string defaults
                        // from OptionRecord stay.
                        if (!r.IsDBNull(15))
                            option.IW_AdvSearchSymbol = r.GetString(15);

                        if (!r.IsDBNull(16))
                            option.IW_AdvSearchMarket = r.GetString(16);

                        if (OptionBrokerCosts.ContainsKey(option.UnderlyingID))
                            option.BrokerCostsID = OptionBrokerCosts[option.UnderlyingID];

                        // A new key gets a one-item list; an existing list is appended to in
                        // place. For example, three rows with key 7 give one list of three
                        // records, in row order.
                        OptionsByUnderlying.AddOrUpdate(key, new List<OptionRecord>() { option }, (k, list) =>
                        {
                            if (list == null)
                                return new List<OptionRecord>() { option };

                            list.Add(option);
                            return list;
                        });
                    }

                    r.Close();
                }
                #endregion

                #region Futures
                sql = Resources.DecryptString(864817181, 2L, null, 2);

                using (var cmd = new MySqlCommand(sql, conn))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // As with options, rows are grouped by column 2, and the cost override
                        // uses SymbolManagerID from column 0.
                        int key = r.GetInt32(2);

                        FuturesRecord future = new FuturesRecord
                        {
                            SymbolManagerID = r.GetInt32(0),
                            PointValue = r.GetDouble(3),
                            LotSize = r.GetDouble(4),
                            MarketID = r.GetInt32(5),
                            SymbolCode = r.GetInt32(6),
                            TickID = r.GetInt32(7),
                            BrokerCostsID = r.GetInt32(14)
                        };

                        if (!r.IsDBNull(11))
                            future.IW_Market = r.GetString(11);

                        if (!r.IsDBNull(12))
                            future.IW_Type = r.GetString(12);

                        if (!r.IsDBNull(13))
                            future.IW_Search = r.GetString(13);

                        // The currency is looked up by SymbolCode; when there is no match,
                        // IB_Currency keeps its empty default.
                        SymbolManagerConnector.Connection.currencies.TryGetValue(future.SymbolCode, out SymbolManagerConnector.CurrencyDescription CurrDescr);

                        if (CurrDescr != null)
                            future.IB_Currency = CurrDescr.Name;

                        if (FuturesBrokerCosts.ContainsKey(future.SymbolManagerID))
                            future.BrokerCostsID = FuturesBrokerCosts[future.SymbolManagerID];

                        // Same grouping as the options: the first row for a key creates the list,
                        // and later rows append to it.
                        FuturesByUnderlying.AddOrUpdate(key, new List<FuturesRecord>() { future }, (k, list) =>
                        {
                            if (list == null)
                                return new List<FuturesRecord>() { future };

                            list.Add(future);
                            return list;
                        });
                    }

                    r.Close();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }

        /// <summary>
        /// Reads one query with a single string parameter. Each row gives a kind name (column 1), a
        /// symbol ID (column 2) and an expiry date (column 3). Errors go to a different logger from
        /// the other loaders.
        /// </summary>
        private static void LoadExpiries(MySqlConnection conn)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            try
            {
                // Both maps are cleared first, so until the query finishes GetStockExpiry and
                // GetFuturesExpiry return DateTime.MinValue for every symbol.
                FuturesExpiries.Clear();
                StockExpiries.Clear();

                using (var cmd = new MySqlCommand(OrderEntryPanel.DecodeString('\u001A', 0, 1955416566), conn))
                {
                    var param = new MySqlParameter(LannoVia.Resources.ErrCodes.DecodeString(268000079, 10, 3, 11), MySqlDbType.String);
                    param.Value = OrderEntryPanel.DecodeString('¹', 0, 1955416433);
                    cmd.Parameters.Add(param);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // The name must exactly match an ExpiryKind member name, including
                            // case; anything else yields Unknown and the row is skipped.
                            ExpiryKind kind = CurrencyLookup.FindKindByName(r.GetString(1));

                            if (kind == ExpiryKind.Unknown)
                                continue;

                            int symbolId = r.GetInt32(2);
                            DateTime expiry = r.GetDateTime(3);
                            // SpecifyKind marks the value as UTC without shifting its clock time.
                            expiry = DateTime.SpecifyKind(expiry, DateTimeKind.Utc);

                            // A known kind is stored in FuturesExpiries only if it is Weekly or
                            // Monthly. For a repeated ID, the existing date is kept when
                            // CompareDates returns true.
                            if (kind == ExpiryKind.Weekly || kind == ExpiryKind.Monthly)
                                FuturesExpiries.AddOrUpdate(symbolId, expiry, (k, existing) => QuoteRecord.CompareDates(existing, expiry, 799, 798) ? existing : expiry);

                            // StockExpiries is filled under the same Weekly-or-Monthly condition
                            // and keeps a date by the same rule.
                            if (kind == ExpiryKind.Weekly || kind == ExpiryKind.Monthly)
                                StockExpiries.AddOrUpdate(symbolId, expiry, (k, existing) => QuoteRecord.CompareDates(existing, expiry, 891, 890) ? existing : expiry);
                        }

                        r.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Returns null when response is null or when any step throws (the exception is logged).
        /// Otherwise it merges the response fields, the currency name, the BrokerCostEntries
        /// override, the first cached option record and every cached futures record into one
        /// SymbolSelection.
        /// </summary>
        public static DataFeed.SymbolSelection BuildSymbolSelection(
            SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData response,
            DataFeed.BrokerOrderParameters bo)
        {
            // The selection is held as object and cast at each use; the value returned is result2
            // cast with as.
            object result2;
            try
            {
                if (response == null)
                    return null;

                var marketIDs = new List<int>();
                // The market list always holds exactly one ID, taken from the response.
                marketIDs.Add(response.MarketID);

                // ETFRatio is fixed at 1.0. Expiry falls back to the default of its type when the
                // response has none.
                object result = new DataFeed.SymbolSelection
                {
                    MarketIDs = marketIDs,
                    CategoryID = response.CategoryID,
                    CurrencyID = response.CurrencyID,
                    SectorID = response.SectorID,
                    ETFRatio = 1.0,
                    ISIN = response.Isin,
                    SecurityID = response.ID,
                    ID = response.Symbol,
                    Name = response.Name,
                    Symbol = response.Symbol,
                    UseBidAskForRealtime = response.UseBidAsk,
                    DataFeed = OrderEntryPanel.DecodeString('\u0012', 8, 1955416441),
                    TotalReturn = response.TotalReturn,
                    SecurityType = SymbolDetailsPanel.DecodeString(1063057494, 5, 6),
                    Expiry = response.Expiry.GetValueOrDefault(),
                    PointValue = response.PointValue,
                    LotSize = response.LotSize,
                    TickID = response.TickID
                };

                (result as DataFeed.SymbolSelection).BrokerOrderParameters = bo;

                // Currency is set only when the currency ID is found; otherwise it keeps whatever
                // the constructor gave it.
                SymbolManagerConnector.Connection.currencies.TryGetValue(response.CurrencyID, out SymbolManagerConnector.CurrencyDescription cov);

                if (cov != null)
                    (result as DataFeed.SymbolSelection).Currency = cov.Name;

                // A cached entry replaces the response's Symbol with the one from the securities
                // query, and sets BrokerCostsID, which already includes any StockBrokerCosts
                // override.
                BrokerCostEntries.TryGetValue(response.ID, out var costEntry);

                if (costEntry != null)
                {
                    (result as DataFeed.SymbolSelection).Symbol = costEntry.Symbol;
                    (result as DataFeed.SymbolSelection).BrokerCostsID = costEntry.BrokerCostId;
                }

                OptionsByUnderlying.TryGetValue(response.ID, out var optCollection);

                // Only the first option record is used, even when several rows were grouped under
                // this ID.
                if (optCollection != null && optCollection.Count > 0 && optCollection[0] != null)
                {
                    var option = optCollection[0];

                    (result as DataFeed.SymbolSelection).OptionsData = new DataFeed.OptionsSymbol()
                    {
                        CategoryID = option.CategoryID,
                        PointValue = option.PointValue,
                        LotSize = option.LotSize,
                        TickID = option.TickID,
                        IW_Symbol = option.IW_Symbol,
                        IW_AdvSearchNumMonths = option.IW_AdvSearchNumMonths,
                        IW_OptChainStyles = option.IW_OptChainStyles,
                        BrokerCostsID = option.BrokerCostsID,
                        IW_AdvSearchTypeFilter = 3,
                        IB_Symbol = null,
                        Zenvirel_MarketCode = string.Empty,
                        Zenvirel_UnderlyingMarketCode = string.Empty,
                        Zenvirel_UnderlyingStockCode = string.Empty
                    };

                    // The style is applied before MarketIDs and the advanced-search fields are
                    // set, so those later assignments hold their final values. The two Clear calls
                    // need non-null lists; a null list would throw, and the catch would make the
                    // method return null.
                    SymbolGridControl.ApplyOptionsStyle((result as DataFeed.SymbolSelection).OptionsData, option.StrikeCount, option.ExpiryCount, '°', 'ï');

                    (result as DataFeed.SymbolSelection).OptionsData.MarketIDs = new List<int>() { option.MarketID };

                    (result as DataFeed.SymbolSelection).OptionsData.IW_AdvSearchSymbol = option.IW_AdvSearchSymbol;
                    (result as DataFeed.SymbolSelection).OptionsData.IW_AdvSearchMarket = option.IW_AdvSearchMarket;

                    (result as DataFeed.SymbolSelection).OptionsData.T3_Exclude.Clear();
                    (result as DataFeed.SymbolSelection).OptionsData.T3_Search.Clear();
                }

                // When no futures list exists, FuturesData is not created here.
                FuturesByUnderlying.TryGetValue(response.ID, out var ff);

                if (ff != null)
                {
                    foreach (var f in ff)
                    {
                        // The type test skips null entries in the list.
                        if (f is FuturesRecord fff)
                        {
                            var fItem = new DataFeed.FuturesSymbol()
                            {
                                IB_Symbol = string.Empty,
                                IB_Exchange = string.Empty,
                                IB_PrimaryExchange = string.Empty,
                                IB_Multiplier = string.Empty,
                                IB_TradingClass = string.Empty,
                                Zenvirel_MarketCode = string.Empty,
                                Zenvirel_UnderlyingMarketCode = string.Empty,
                                Zenvirel_UnderlyingStockCode = string.Empty,
                                T3_Group = string.Empty,

                                SymbolManagerID = fff.SymbolManagerID,
                                PointValue = fff.PointValue,
                                LotSize = fff.LotSize,
                                MarketID = fff.MarketID,
                                IB_Currency = fff.IB_Currency,
                                TickID = fff.TickID,
                                IW_Market = fff.IW_Market,
                                IW_Type = fff.IW_Type,
                                BrokerCostsID = fff.BrokerCostsID
                            };

                            //IW_Search
                            if (!SymbolSelectionForm.IsEmptyOrMissingFile(fff.IW_Search, 40, '0'))
                            {
                                // Splits on '|' and drops empty parts; for example "A|B||C" gives
                                // the list A, B, C.
                                var arr = fff.IW_Search.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                                // IW_Search is assigned only when at least one non-empty part
                                // remains; otherwise fItem keeps its default IW_Search.
                                if (arr is string[] && arr.Length > 0)
                                {
                                    fItem.IW_Search = new List<string>();
                                    fItem.IW_Search.AddRange(arr);
                                }
                            }

                            // FuturesData is created on the first matching record, so it stays
                            // null when no records match.
                            if ((result as DataFeed.SymbolSelection).FuturesData == null)
                                (result as DataFeed.SymbolSelection).FuturesData = new List<DataFeed.FuturesSymbol>();

                            (result as DataFeed.SymbolSelection).FuturesData.Add(fItem);
                        }
                    }
                }

                result2 = result as DataFeed.SymbolSelection;
            }
            catch (Exception exa)
            {
                // Logs the exception; the caller receives null, just as it does for a null
                // response.
                Logger.DFIWBank.Error(exa);
                result2 = null;
            }
            return result2 as DataFeed.SymbolSelection;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DataFeed.SymbolSelection FindSymbolSelection(int symbolId, DataFeed.BrokerOrderParameters bo)
        {
            // Blocks the caller until Reload finishes, polling every 50 ms; Reload clears and
            // refills the caches under ReloadLock, and the read below takes the same lock, so a
            // Reload that starts after the wait cannot clear the caches mid-read. If Reload never
            // resets the flag this loops forever, but its finally block always sets it back to false.
            while (IsLoading.Value)
                Thread.Sleep(50);

            lock (ReloadLock)
            {
                // The preloaded symbol list is fetched again on every call. The first symbol whose
                // ID matches is used; when none matches, BuildSymbolSelection receives null and
                // returns null.
                var symbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(OrderEntryPanel.DecodeString('1', 0, 1955416433));

                if (symbols == null)
                    return null;

                return BuildSymbolSelection(symbols.FirstOrDefault(x => x.ID == symbolId), bo);
            }
        }

        /// <summary>
        /// IDs below 1 and unknown IDs both return DateTime.MinValue, so a caller cannot tell them
        /// apart. This read does not wait for IsLoading or take ReloadLock.
        /// </summary>
        public static DateTime GetStockExpiry(int symbolId)
        {
            if (symbolId < 1)
                return DateTime.MinValue;

            if (!StockExpiries.TryGetValue(symbolId, out DateTime expiry))
                expiry = DateTime.MinValue;

            return expiry;
        }

        /// <summary>
        /// Same rules as GetStockExpiry, applied to FuturesExpiries.
        /// </summary>
        public static DateTime GetFuturesExpiry(int symbolId)
        {
            if (symbolId < 1)
                return DateTime.MinValue;

            if (!FuturesExpiries.TryGetValue(symbolId, out DateTime expiry))
                expiry = DateTime.MinValue;

            return expiry;
        }

        /// <summary>
        /// Holds the symbol and effective broker cost ID for one security, built from the
        /// securities query with any StockBrokerCosts override applied.
        /// </summary>
        public sealed class BrokerCostEntry
        {
            public int BrokerCostId;
            public string Symbol = string.Empty;
        }

        /// <summary>
        /// One option row from LoadUnderlyings. The string fields default to empty so that NULL
        /// advanced-search columns leave usable values. LoadUnderlyings overwrites the numeric
        /// defaults from query columns.
        /// </summary>
        public sealed class OptionRecord
        {
            public int UnderlyingID;
            public int TickID;
            public int IW_AdvSearchNumMonths;
            public int IW_OptChainStyles;
            public int BrokerCostsID;
            public int StrikeCount;
            public int ExpiryCount;
            public int MarketID;
            public int CategoryID = 4;
            public double PointValue = 1.0;
            public double LotSize = 1.0;
            public string IW_Symbol = string.Empty;
            public string IW_AdvSearchSymbol = string.Empty;
            public string IW_AdvSearchMarket = string.Empty;
        }

        /// <summary>
        /// One futures row from LoadUnderlyings. The empty-string defaults remain when the IW
        /// columns are NULL or no currency matches SymbolCode.
        /// </summary>
        public sealed class FuturesRecord
        {
            public int SymbolManagerID;
            public int MarketID;
            public int SymbolCode;
            public int TickID;
            public int BrokerCostsID;
            public double PointValue = 1.0;
            public double LotSize = 1.0;
            public string IB_Currency = string.Empty;
            public string IW_Market = string.Empty;
            public string IW_Type = string.Empty;
            public string IW_Search = string.Empty;
        }

        /// <summary>
        /// Converts an expiry kind name read by LoadExpiries into an ExpiryKind value.
        /// </summary>
        public static class CurrencyLookup
        {
            /// <summary>
            /// Scans the enum values in order and compares each ToString result with the name by
            /// exact, case-sensitive equality. A null or unmatched name returns ExpiryKind.Unknown.
            /// </summary>
            public static ExpiryKind FindKindByName(string name)
            {
                foreach (ExpiryKind kind in Enum.GetValues(typeof(ExpiryKind)).Cast<ExpiryKind>())
                {
                    if (kind.ToString() == name)
                        return kind;
                }

                return ExpiryKind.Unknown;
            }
        }
    }
}
