/*
 * Loads symbol metadata from the symbol-manager MySQL database into static in-memory caches, and
 * builds a DataFeed.SymbolSelection from a preloaded grid row on request. LoadFeedData opens one
 * connection and runs the readers in a fixed order: combo items, shared defaults and securities,
 * the id maps, and then the symbol, option and futures rows. The id maps must be filled before
 * ReadSymbolData, because it looks broker-cost ids up in them. LoadingFlag is true during a load,
 * and GetSymbolSelection polls it so that lookups wait for the load to end. BuildSymbolSelection
 * merges a grid row with whatever SymbolInfos, OptionsByKey and FuturesByKey hold for that row's
 * ID.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using SymbolManagerConnector;
using OblaRel;
using calneVo;
using beeUI;
using zalneBex;

namespace UnderlyingSymbols.Ui
{
    /// <summary>
    /// All state is static and shared by every caller. The static constructor creates each
    /// collection once, and the readers clear and refill those same instances rather than replacing
    /// them.
    /// </summary>
    internal static class SymbolCache
    {
        /// <summary>
        /// Maps PreconID to ID from t3_category. ReadSymbolData uses it to replace a symbol's
        /// BrokerCostsId when column 2 of a symbol row matches a key.
        /// </summary>
        public static Dictionary<int, int> UnderlyingCategoryIds;
        /// <summary>
        /// Filled with PreconID to ID pairs from t3_brokeroperationcosts, and looked up by a
        /// futures record's SymbolManagerId.
        /// </summary>
        public static Dictionary<int, int> FuturesBrokerCostIds;
        /// <summary>
        /// Filled with PreconID to ID pairs from t3_sector, and looked up by an option record's
        /// SymbolId.
        /// </summary>
        public static Dictionary<int, int> OptionBrokerCostIds;
        /// <summary>
        /// A plain Dictionary, unlike the two concurrent caches below. It is written during a load
        /// and read by BuildSymbolSelection.
        /// </summary>
        public static Dictionary<int, SymbolInfo> SymbolInfos;
        /// <summary>
        /// Keyed by column 2 of the option query. A key can collect several records, in read order,
        /// but BuildSymbolSelection uses only the first one.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByKey;
        /// <summary>
        /// Grouped the same way as OptionsByKey, but BuildSymbolSelection converts every record in
        /// a key's list.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesByKey;
        /// <summary>
        /// True while LoadFeedData runs. GetSymbolSelection spins on it before reading the caches.
        /// </summary>
        public static readonly ThreadSafeBool LoadingFlag;
        /// <summary>
        /// Both combo lists are cleared and rebuilt by ReadComboItems on each load.
        /// </summary>
        public static List<ComboItem> OptionComboItems;
        public static List<ComboItem> FuturesComboItems;

        /// <summary>
        /// Every step shares the one connection. ReadComboItems and ReadSymbolData catch and log
        /// their own errors, so a failure in them does not stop later steps. Any other exception
        /// ends the remaining steps and is logged, not rethrown, so a caller cannot tell a partial
        /// load from a full one.
        /// </summary>
        public static void LoadFeedData(bool async = false)
        {
            // Set before connecting, so lookups that start now wait instead of reading collections
            // that are being cleared and refilled.
            LoadingFlag.Value = true;
            using MySql.Data.MySqlClient.MySqlConnection mySqlConnection = ctlBookSettings.OpenConnection(SymbolManagerConnector.Connection.ForcedDBPermissions.ReadAndWrite, UserInfo.SymbolManagerDatabase);
            try
            {
                // Shared grid data is loaded only when async is true. The default call skips this
                // step.
                if (async)
                    SymbolGridControl.LoadSharedData(mySqlConnection);
                // Each reader returns early, without throwing, if the connection is null or not
                // open.
                ReadComboItems(mySqlConnection);
                SymbolSelectionForm.ExecuteReadDefaults(mySqlConnection, true, string.Empty);
                SymbolGridControl.PreloadSecurities(mySqlConnection, string.Empty, string.Empty, string.Empty);
                // Must run before ReadSymbolData, which reads these maps to override broker-cost
                // ids. ReadIdMaps has no catch of its own, so if it throws, ReadSymbolData is
                // skipped and the symbol caches keep their previous contents.
                ReadIdMaps(mySqlConnection);
                ReadSymbolData(mySqlConnection);
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caches stay in whatever state the failing step left
                // them.
                Logger.DFZenvirel.Error(ex);
            }
            finally
            {
                // Once the connection was opened, this clears the flag on every path, so threads
                // waiting in GetSymbolSelection resume even after a failure.
                LoadingFlag.Value = false;
                // The using declaration also disposes the connection when the method exits. The
                // null-conditional call covers a null connection.
                mySqlConnection?.Close();
            }
        }
        /// <summary>
        /// If the connection is null or not open, the method returns before clearing anything, so
        /// both lists keep the items from the previous load. An exception partway through is
        /// logged, and the lists are left partly filled.
        /// </summary>
        private static void ReadComboItems(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            if (connection == null)
                return;

            if (connection.State != ConnectionState.Open)
                return;

            try
            {
                // Cleared only after the connection checks pass.
                OptionComboItems.Clear();
                FuturesComboItems.Clear();

                // Each statement copies the distinct, non-empty codes from one t3_symbol column
                // into t3_exchangecode. "insert ignore" skips rows that collide with an existing
                // unique key, so running the batch on every load does not fail on codes that are
                // already stored.
                using (MySql.Data.MySqlClient.MySqlCommand todo = new MySql.Data.MySqlClient.MySqlCommand(@"
                    insert ignore into t3_exchangecode (ExchangeCode)
                    select distinct Zenvirel_MarketCode as ExchangeCode
                    from t3_symbol where Zenvirel_MarketCode<>'';
                    insert ignore into t3_exchangecode (ExchangeCode)
                    select distinct Zenvirel_InvestUnderlyingMarketCode as ExchangeCode
                    from t3_symbol where Zenvirel_InvestUnderlyingMarketCode<>'';
                    insert ignore into t3_exchangecode (ExchangeCode)
                    select distinct Zenvirel_TradeUnderlyingMarketCode as ExchangeCode
                    from t3_symbol where Zenvirel_TradeUnderlyingMarketCode<>'';", connection))
                {
                    todo.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("SIN_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    using MySql.Data.MySqlClient.MySqlDataReader reader = todo.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                    // Each row returned becomes a ComboItem, with column 2 as its text and column
                    // 0 as its value.
                    while (reader.Read())
                        OptionComboItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
                    reader.Close();
                }

                // This batch uses a plain insert and leaves out existing codes with a "not in"
                // subquery. Codes already in t3_underlyingcode are therefore skipped rather than
                // inserted twice, and empty strings are always left out.
                using (MySql.Data.MySqlClient.MySqlCommand todo = new MySql.Data.MySqlClient.MySqlCommand(@"
insert into t3_underlyingcode (UnderlyingCode)
select distinct Zenvirel_InvestUnderlyingStockCode as UnderlyingCode from t3_symbol where Zenvirel_InvestUnderlyingStockCode<>'' and Zenvirel_InvestUnderlyingStockCode not in (select UnderlyingCode from t3_underlyingcode);
insert into t3_underlyingcode (UnderlyingCode)
select distinct Zenvirel_TradeUnderlyingStockCode as UnderlyingCode from t3_symbol where Zenvirel_TradeUnderlyingStockCode<>'' and Zenvirel_TradeUnderlyingStockCode not in (select UnderlyingCode from t3_underlyingcode);", connection))
                {
                    todo.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("SIN_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    using MySql.Data.MySqlClient.MySqlDataReader reader = todo.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                    // Rows have the same shape as the option combo items: text from column 2 and
                    // value from column 0.
                    while (reader.Read())
                        FuturesComboItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
            }
        }
        /// <summary>
        /// The three maps are cleared before the connection check, so a null or closed connection
        /// leaves them empty. ReadComboItems and ReadSymbolData keep their old contents in that
        /// case. Each query fills one map with column 0 as key and column 1 as value.
        /// Dictionary.Add throws on a PreconID that repeats within one table, and GetInt32 throws
        /// on a NULL. Either exception reaches LoadFeedData, which logs it and skips
        /// ReadSymbolData.
        /// </summary>
        private static void ReadIdMaps(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            UnderlyingCategoryIds.Clear();
            FuturesBrokerCostIds.Clear();
            OptionBrokerCostIds.Clear();

            if (connection == null)
                return;

            if (connection.State != ConnectionState.Open)
                return;

            // A category row whose PreconID is 7 and ID is 12 stores 7 to 12. Any symbol row with
            // 7 in column 2 then gets BrokerCostsId 12.
            using (MySql.Data.MySqlClient.MySqlCommand todo = new MySql.Data.MySqlClient.MySqlCommand(@"
select `PreconID`, `ID` from t3_category", connection))
            {
                todo.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("SIN_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                using MySql.Data.MySqlClient.MySqlDataReader reader = todo.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                while (reader.Read())
                {
                    int key = reader.GetInt32(0);
                    int ID = reader.GetInt32(1);
                    UnderlyingCategoryIds.Add(key, ID);
                }
                reader.Close();
            }

            // Only the first two columns are read. The PreconID key is later matched against a
            // futures record's SymbolManagerId.
            using (MySql.Data.MySqlClient.MySqlCommand todo = new MySql.Data.MySqlClient.MySqlCommand(@"
select `PreconID`, `ID`, `BrokerCosts` from t3_brokeroperationcosts", connection))
            {
                todo.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("SIN_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                using MySql.Data.MySqlClient.MySqlDataReader reader = todo.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                while (reader.Read())
                {
                    int key = reader.GetInt32(0);
                    int ID = reader.GetInt32(1);
                    FuturesBrokerCostIds.Add(key, ID);
                }
                reader.Close();
            }

            // These rows fill OptionBrokerCostIds, which is later matched against an option
            // record's SymbolId.
            using (MySql.Data.MySqlClient.MySqlCommand todo = new MySql.Data.MySqlClient.MySqlCommand(@"
select `PreconID`, `ID` from t3_sector", connection))
            {
                todo.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("SIN_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                using MySql.Data.MySqlClient.MySqlDataReader reader = todo.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                while (reader.Read())
                {
                    int key = reader.GetInt32(0);
                    int ID = reader.GetInt32(1);
                    OptionBrokerCostIds.Add(key, ID);
                }
                reader.Close();
            }
        }
        /// <summary>
        /// If the connection is null or not open, the method returns before clearing, so the
        /// previous cache contents stay. Otherwise it clears the three caches and fills
        /// SymbolInfos, OptionsByKey and FuturesByKey in that order. Each query keeps only ZENVIREL
        /// rows whose joined code has a t3_exchangecode match, because the left join combined with
        /// "PreconID is not null" drops unmatched rows. An exception is logged and leaves the later
        /// caches empty or partly filled.
        /// </summary>
        private static void ReadSymbolData(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            if (connection == null)
                return;

            if (connection.State != ConnectionState.Open)
                return;

            try
            {
                // Cleared inside the try, after the connection checks pass.
                SymbolInfos.Clear();
                OptionsByKey.Clear();
                FuturesByKey.Clear();

                string stm = string.Empty;
                // When the filter is non-empty, the second statement is used. It lacks the IsEnded
                // = 0 condition, so ended symbols are loaded as well.
                string filter = CollectionHelper.GetSymbolFilter();
                if (string.IsNullOrEmpty(filter))
                    stm = @"
SELECT t3_symbol.SecurityID,t3_symbol.DataFeed, t3_symbol.Name, t3_symbol.PointValue, t3_symbol.LotSize, t3_symbol.TickItemID, t3_symbol.MarketsID, t3_symbol.CategoryID, t3_symbol.AssetCategoryID, t3_symbol.CurrencyID, t3_symbol.SectorID, t3_symbol.IB_Symbol, t3_symbol.IW_Symbol, t3_symbol.IW_Market, t3_symbol.IW_SearchString, t3_symbol.IW_Type, t3_symbol.T3_Group, t3_symbol.IB_Symbol_Currency, t3_exchangecode.PreconID as t3_exchangecode_PreconID, t3_symbol.Zenvirel_UnderlyingStockCode
FROM t3_symbol left join t3_exchangecode on t3_symbol.Zenvirel_MarketCode = t3_exchangecode.ExchangeCode
WHERE t3_symbol.DataFeed = 'ZENVIREL' and t3_symbol.IsEnded = 0 and t3_exchangecode.PreconID is not null
ORDER BY t3_symbol.SecurityID, t3_symbol.DataFeed";
                else
                    stm = string.Format(@"
SELECT t3_symbol.SecurityID,t3_symbol.DataFeed, t3_symbol.Name, t3_symbol.PointValue, t3_symbol.LotSize, t3_symbol.TickItemID, t3_symbol.MarketsID, t3_symbol.CategoryID, t3_symbol.AssetCategoryID, t3_symbol.CurrencyID, t3_symbol.SectorID, t3_symbol.IB_Symbol, t3_symbol.IW_Symbol, t3_symbol.IW_Market, t3_symbol.IW_SearchString, t3_symbol.IW_Type, t3_symbol.T3_Group, t3_symbol.IB_Symbol_Currency, t3_exchangecode.PreconID as t3_exchangecode_PreconID, t3_symbol.Zenvirel_UnderlyingStockCode
FROM t3_symbol left join t3_exchangecode on t3_symbol.Zenvirel_MarketCode= t3_exchangecode.ExchangeCode
WHERE t3_symbol.DataFeed = 'ZENVIREL' and t3_exchangecode.PreconID is not null
ORDER BY t3_symbol.SecurityID, t3_symbol.DataFeed", filter);

                using (MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(stm, connection))
                {
                    using MySql.Data.MySqlClient.MySqlDataReader reader = command.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                    while (reader.Read())
                    {
                        // The key comes from column 2, Symbol from column 3 and the default
                        // BrokerCostsId from column 4 of each row.
                        int key = reader.GetInt32(2);
                        SymbolInfo data = new SymbolInfo()
                        {
                            Symbol = reader.GetString(3),
                            BrokerCostsId = reader.GetInt32(4),
                        };
                        // If column 2 holds 7 and UnderlyingCategoryIds maps 7 to 12,
                        // BrokerCostsId becomes 12 in place of the value from column 4.
                        if (UnderlyingCategoryIds.ContainsKey(key))
                            data.BrokerCostsId = UnderlyingCategoryIds[key];
                        // Add throws on a repeated key. That exception ends the whole method, so
                        // the option and futures caches, already cleared, stay empty.
                        SymbolInfos.Add(key, data);
                    }
                    reader.Close();
                }

                // Options are joined on the underlying market code rather than on the symbol's own
                // market code.
                stm = @"
SELECT t3_symbol.SecurityID,t3_symbol.DataFeed, t3_symbol.Name, t3_symbol.PointValue, t3_symbol.LotSize, t3_symbol.TickItemID, t3_symbol.MarketsID, t3_symbol.CategoryID, t3_symbol.SectorID, t3_symbol.Zenvirel_MarketCode, t3_symbol.Zenvirel_UnderlyingMarketCode, t3_symbol.Zenvirel_UnderlyingStockCode, t3_exchangecode.PreconID as t3_exchangecode_PreconID
FROM t3_symbol left join t3_exchangecode on t3_symbol.Zenvirel_UnderlyingMarketCode = t3_exchangecode.ExchangeCode
WHERE t3_symbol.DataFeed = 'ZENVIREL' and t3_symbol.IsEnded=0 and t3_exchangecode.PreconID is not null;";

                using (MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(stm, connection))
                {
                    using MySql.Data.MySqlClient.MySqlDataReader reader = command.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        // Variant and Level are fixed at 1 and 4 for every option record.
                        // BuildSymbolSelection later passes them to PItems.InsertAndForceOrder.
                        OptionRecord option = new OptionRecord()
                        {
                            SymbolId = reader.GetInt32(0),
                            CategoryId = reader.GetInt32(3),
                            PointValue = reader.GetDouble(4),
                            LotSize = reader.GetDouble(5),
                            TickId = reader.GetInt32(10),
                            BrokerCostsId = reader.GetInt32(17),
                            Variant = 1,
                            Level = 4,
                            MarketId = reader.GetInt32(8),
                        };
                        // Text columns are read only when they are not NULL. Otherwise the record
                        // keeps its empty-string default.
                        if (!reader.IsDBNull(14))
                            option.MarketCode = reader.GetString(14);
                        if (!reader.IsDBNull(15))
                            option.UnderlyingMarketCode = reader.GetString(15);
                        // Column 18 takes precedence, and column 16 is a fallback used only when
                        // column 18 is NULL. For example, if column 18 is NULL and column 16 holds
                        // "X", UnderlyingStockCode becomes "X".
                        if (!reader.IsDBNull(18))
                            option.UnderlyingStockCode = reader.GetString(18);
                        else if (!reader.IsDBNull(16))
                            option.UnderlyingStockCode = reader.GetString(16);
                        // The id from column 17 is replaced when OptionBrokerCostIds has an entry
                        // for this record's SymbolId.
                        if (OptionBrokerCostIds.ContainsKey(option.SymbolId))
                            option.BrokerCostsId = OptionBrokerCostIds[option.SymbolId];

                        // The first record for a key creates a one-item list, and later records
                        // are appended to that list. options[0] is therefore the first row read
                        // for that key. The null branch covers a key that was stored with a null
                        // list.
                        OptionsByKey.AddOrUpdate(key, new List<OptionRecord>() { option }, (k, list) =>
                        {
                            if (list == null)
                                return new List<OptionRecord>() { option };
                            list.Add(option);
                            return list;
                        });
                    }
                    reader.Close();
                }

                // Futures are joined on the symbol's own market code.
                stm = @"
SELECT t3_symbol.SecurityID,t3_symbol.DataFeed, t3_symbol.Name, t3_symbol.PointValue, t3_symbol.LotSize, t3_symbol.TickItemID, t3_symbol.MarketsID, t3_symbol.CategoryID, t3_symbol.AssetCategoryID, t3_symbol.CountryCode, t3_symbol.CurrencyID, t3_symbol.IB_Symbol, t3_symbol.IW_Symbol, t3_symbol.IW_Market, t3_symbol.IW_SearchString, t3_symbol.IW_Type, t3_symbol.T3_Group, t3_symbol.IB_Symbol_Currency, t3_symbol.Zenvirel_MarketCode, t3_symbol.Zenvirel_UnderlyingMarketCode, t3_symbol.Zenvirel_UnderlyingStockCode, t3_exchangecode.PreconID as t3_exchangecode_PreconID
FROM t3_symbol left join t3_exchangecode on t3_symbol.Zenvirel_MarketCode = t3_exchangecode.ExchangeCode
WHERE t3_symbol.DataFeed = 'ZENVIREL' and t3_symbol.IsEnded=0 and t3_exchangecode.PreconID is not null;";

                using (MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(stm, connection))
                {
                    using MySql.Data.MySqlClient.MySqlDataReader reader = command.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        // Sequence, taken from column 6, is used below as the key into the
                        // currency table.
                        FuturesRecord data = new FuturesRecord()
                        {
                            SymbolManagerId = reader.GetInt32(0),
                            PointValue = reader.GetDouble(3),
                            LotSize = reader.GetDouble(4),
                            MarketId = reader.GetInt32(5),
                            Sequence = reader.GetInt32(6),
                            TickId = reader.GetInt32(7),
                            BrokerCostsId = reader.GetInt32(14),
                        };
                        if (!reader.IsDBNull(11))
                            data.MarketCode = reader.GetString(11);
                        if (!reader.IsDBNull(12))
                            data.UnderlyingMarketCode = reader.GetString(12);
                        if (!reader.IsDBNull(13))
                            data.UnderlyingStockCode = reader.GetString(13);

                        // If the currency table has no entry for Sequence, IbCurrency keeps its
                        // empty-string default.
                        CurrencyDescription currencyDescription = SymbolManagerConnector.Connection.currencies.TryGetValue(data.Sequence, out CurrencyDescription found) ? found : null;
                        if (currencyDescription != null)
                            data.IbCurrency = currencyDescription.Name;
                        // The id from column 14 is replaced when FuturesBrokerCostIds has an entry
                        // for this record's SymbolManagerId.
                        if (FuturesBrokerCostIds.ContainsKey(data.SymbolManagerId))
                            data.BrokerCostsId = FuturesBrokerCostIds[data.SymbolManagerId];

                        // Records are grouped per key in the same way as the options above.
                        FuturesByKey.AddOrUpdate(key, new List<FuturesRecord>() { data }, (k, list) =>
                        {
                            if (list == null)
                                return new List<FuturesRecord>() { data };
                            list.Add(data);
                            return list;
                        });
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
            }
        }
        /// <summary>
        /// Returns null when the row is null, and also when any exception occurs, after logging it.
        /// The grid row's fields are copied into a selection fixed to ZENVIREL, and the result is
        /// then filled in from the three caches using zero.ID. Each cache step is optional: a
        /// missing entry leaves Symbol and ID, OptionsData, or FuturesData as the constructor set
        /// them.
        /// </summary>
        public static DataFeed.SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData zero, DataFeed.BrokerOrderParameters brokerOrderParameters)
        {
            try
            {
                if (zero == null)
                    return null;

                // A null Expiry becomes DateTime.MinValue, ETFRatio is always 1, and the single
                // MarketID is wrapped in a one-element list.
                DataFeed.SymbolSelection selection = new DataFeed.SymbolSelection
                {
                    DataFeed = "ZENVIREL",
                    Name = zero.Name,
                    Expiry = zero.Expiry ?? DateTime.MinValue,
                    PointValue = zero.PointValue,
                    LotSize = zero.LotSize,
                    TickID = zero.TickID,
                    MarketIDs = new List<int> { zero.MarketID },
                    CategoryID = zero.CategoryID,
                    CurrencyID = zero.CurrencyID,
                    SectorID = zero.SectorID,
                    ETFRatio = 1,
                    SecurityID = zero.ID,
                    ISIN = zero.Isin,
                    UseBidAskForRealtime = zero.UseBidAsk,
                    BrokerOrderParameters = brokerOrderParameters
                };

                SymbolInfo symbolInfo = SymbolInfos.TryGetValue(zero.ID, out SymbolInfo foundInfo) ? foundInfo : null;
                if (symbolInfo != null)
                {
                    // The cached symbol text serves as both Symbol and ID.
                    selection.Symbol = symbolInfo.Symbol;
                    selection.ID = selection.Symbol;
                    selection.BrokerCostsID = symbolInfo.BrokerCostsId;
                }

                List<OptionRecord> options = OptionsByKey.TryGetValue(zero.ID, out List<OptionRecord> foundOptions) ? foundOptions : null;
                // The type pattern also rejects a null first element. Only the first record is
                // converted; any further records for the key are not used.
                if (options != null && options.Count > 0 && options[0] is OptionRecord option)
                {
                    selection.OptionsData = new DataFeed.OptionsSymbol()
                    {
                        CategoryID = option.CategoryId,
                        IW_Symbol = string.Empty,
                        IB_Symbol = null,
                        PointValue = option.PointValue,
                        LotSize = option.LotSize,
                        TickID = option.TickId,
                        BrokerCostsID = option.BrokerCostsId,
                        MarketIDs = new List<int>() { option.MarketId },
                        Zenvirel_MarketCode = option.MarketCode,
                        Zenvirel_UnderlyingMarketCode = option.UnderlyingMarketCode,
                        Zenvirel_UnderlyingStockCode = option.UnderlyingStockCode,
                    };
                    // Both lists are emptied before PItems.InsertAndForceOrder receives the
                    // record's fixed Variant 1 and Level 4.
                    selection.OptionsData.T3_Exclude.Clear();
                    selection.OptionsData.T3_Search.Clear();
                    PItems.InsertAndForceOrder(selection.OptionsData, option.Variant, option.Level);
                }

                List<FuturesRecord> futuresList = FuturesByKey.TryGetValue(zero.ID, out List<FuturesRecord> foundFutures) ? foundFutures : null;
                if (futuresList != null)
                {
                    // Null records are skipped. If the list is empty or holds only nulls,
                    // FuturesData is never assigned here.
                    foreach (FuturesRecord helper in futuresList)
                    {
                        if (helper == null)
                            continue;
                        // The IB and IW text fields are set to empty strings, IW_Search is set to
                        // null, and only the cached numeric ids and codes carry data.
                        DataFeed.FuturesSymbol futuresSymbol = new DataFeed.FuturesSymbol()
                        {
                            IB_Symbol = string.Empty,
                            IB_Exchange = string.Empty,
                            IB_PrimaryExchange = string.Empty,
                            IB_Multiplier = string.Empty,
                            IB_TradingClass = string.Empty,
                            IW_Market = string.Empty,
                            IW_Search = null,
                            IW_Type = string.Empty,
                            T3_Group = string.Empty,
                            SymbolManagerID = helper.SymbolManagerId,
                            PointValue = helper.PointValue,
                            LotSize = helper.LotSize,
                            MarketID = helper.MarketId,
                            IB_Currency = helper.IbCurrency,
                            TickID = helper.TickId,
                            Zenvirel_MarketCode = helper.MarketCode,
                            Zenvirel_UnderlyingMarketCode = helper.UnderlyingMarketCode,
                            Zenvirel_UnderlyingStockCode = helper.UnderlyingStockCode,
                            BrokerCostsID = helper.BrokerCostsId,
                        };
                        // The list is created only when the first futures entry is added.
                        if (selection.FuturesData == null)
                            selection.FuturesData = new List<DataFeed.FuturesSymbol>();
                        selection.FuturesData.Add(futuresSymbol);
                    }
                }
                return selection;
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// GetSymbolSelection blocks the calling thread, polling every 50 ms until LoadingFlag is
        /// false, with no timeout. It then searches the main grid's preloaded rows for the first
        /// one whose ID equals securityID, and builds the selection from that row. The attribute is
        /// only an inlining hint to the JIT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DataFeed.SymbolSelection GetSymbolSelection(int securityID, DataFeed.BrokerOrderParameters brokerOrderParameters)
        {
            while (LoadingFlag.Value)
                Thread.Sleep(50);
            var symbols = UnderlyingGrid.GetPreloadedSymbols(UnderlyingGrid.gridName);
            // The "is not" test is also true for null, so a missing or differently typed result
            // returns null.
            if (symbols is not List<UnderlyingGrid.PreloadedSymbolData>)
                return null;
            // FirstOrDefault yields null when no row matches, and BuildSymbolSelection turns that
            // into a null result.
            return BuildSymbolSelection((symbols as List<UnderlyingGrid.PreloadedSymbolData>).FirstOrDefault(o => o.ID == securityID), brokerOrderParameters);
        }
        /// <summary>
        /// Runs once, before first use. It creates every collection so the readers can call Clear
        /// without null checks. LoadingFlag starts false, so lookups made before the first load do
        /// not wait.
        /// </summary>
        static SymbolCache()
        {
            UnderlyingCategoryIds = new Dictionary<int, int>();
            FuturesBrokerCostIds = new Dictionary<int, int>();
            OptionBrokerCostIds = new Dictionary<int, int>();
            SymbolInfos = new Dictionary<int, SymbolInfo>();
            OptionsByKey = new ConcurrentDictionary<int, List<OptionRecord>>();
            FuturesByKey = new ConcurrentDictionary<int, List<FuturesRecord>>();
            LoadingFlag = new ThreadSafeBool(false);
            OptionComboItems = new List<ComboItem>();
            FuturesComboItems = new List<ComboItem>();
        }

        /// <summary>
        /// Symbol defaults to an empty string, and BrokerCostsId may be replaced through
        /// UnderlyingCategoryIds during loading.
        /// </summary>
        public sealed class SymbolInfo
        {
            public int BrokerCostsId;
            public string Symbol = string.Empty;
        }
        /// <summary>
        /// ReadSymbolData overwrites the numeric defaults from every row it reads. Only the three
        /// code strings can keep their empty defaults, when their columns are NULL.
        /// </summary>
        public sealed class OptionRecord
        {
            public int SymbolId;
            public int TickId;
            public int BrokerCostsId;
            public int Variant;
            public int Level;
            public int MarketId;
            public int CategoryId = 4;
            public double PointValue = 1;
            public double LotSize = 1;
            public string MarketCode = string.Empty;
            public string UnderlyingMarketCode = string.Empty;
            public string UnderlyingStockCode = string.Empty;
        }
        /// <summary>
        /// Sequence is the key into the currency table, and IbCurrency stays empty when no currency
        /// is found for it.
        /// </summary>
        public sealed class FuturesRecord
        {
            public int SymbolManagerId;
            public int MarketId;
            public int Sequence;
            public int TickId;
            public int BrokerCostsId;
            public double PointValue = 1;
            public double LotSize = 1;
            public string IbCurrency = string.Empty;
            public string MarketCode = string.Empty;
            public string UnderlyingMarketCode = string.Empty;
            public string UnderlyingStockCode = string.Empty;
        }
    }
}
