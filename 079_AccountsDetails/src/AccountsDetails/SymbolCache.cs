/*
 * Holds a static in-memory cache of symbol lookup data read from MySQL, and turns preloaded symbol
 * records into SymbolSelection objects. ReloadAll opens one connection and runs three loaders in a
 * fixed order: LoadLocals fills the two combo-item lists, LoadGlobals fills three int-to-int maps,
 * and LoadOptionCategories fills symbol names plus per-key option and futures lists, applying
 * overrides from the maps LoadGlobals just built. FindSymbolSelection waits on IsLoading, takes
 * the same ReloadLock that ReloadAll holds, picks a preloaded symbol by id and hands it to
 * BuildSymbolSelection, which merges in the cached name, the first option record and every futures
 * record for that id. All collections are public statics that each reload clears and refills in
 * place.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using beeUI;
using DataFeed;
using SymbolManagerConnector;
using MySql.Data.MySqlClient;
using calneVo;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using zalneBex;
using static SymbolManagerConnector.UnderlyingGrid;

namespace AccountsDetails
{
    static partial class SymbolCache
    {
        #region Properties

        /// <summary>
        /// Filled by LoadGlobals from the market query, mapping target_id to id;
        /// LoadOptionCategories uses it to replace the BrokerCostsId of a SymbolNameEntry whose key
        /// is present.
        /// </summary>
        public static Dictionary<int, int> SymbolIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Filled by LoadGlobals from the currency query, mapping target_id to id;
        /// LoadOptionCategories uses it to replace a futures record's BrokerCostsId, keyed by its
        /// SymbolManagerId.
        /// </summary>
        public static Dictionary<int, int> BrokerCostsMap = new Dictionary<int, int>();

        /// <summary>
        /// Filled by LoadGlobals from symbolgroups, mapping id to index_type; LoadOptionCategories
        /// uses it to replace an option record's BrokerCostsId, keyed by its UnderlyingId.
        /// </summary>
        public static Dictionary<int, int> MarketIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Keyed by the id read in LoadOptionCategories; BuildSymbolSelection looks entries up by
        /// the preloaded symbol's ID.
        /// </summary>
        public static Dictionary<int, SymbolNameEntry> SymbolNames = new Dictionary<int, SymbolNameEntry>();

        /// <summary>
        /// Each key holds a plain List that AddOrUpdate appends to in read order;
        /// BuildSymbolSelection uses only the first element of a list.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionRecord>>();

        /// <summary>
        /// Same layout as OptionsByUnderlying, but BuildSymbolSelection turns every non-null
        /// element of a list into a FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesByUnderlying = new ConcurrentDictionary<int, List<FuturesRecord>>();

        /// <summary>
        /// Set to true at the start of ReloadAll and back to false in its finally block, so it also
        /// drops on failure.
        /// </summary>
        public static readonly ThreadSafeBool IsLoading = new ThreadSafeBool(false);

        /// <summary>
        /// Shared by ReloadAll and FindSymbolSelection, so a lookup never reads the collections
        /// while a reload is clearing and refilling them.
        /// </summary>
        private static readonly object ReloadLock = new object();

        /// <summary>
        /// Refilled by LoadLocals from the market query, in name order.
        /// </summary>
        public static List<ComboItem> StockComboItems = new List<ComboItem>();

        /// <summary>
        /// Refilled by LoadLocals from the sector query, in name order.
        /// </summary>
        public static List<ComboItem> FuturesComboItems = new List<ComboItem>();

        #endregion

        #region Open

        /// <summary>
        /// Reloads the whole cache
        /// </summary>
        /// <param name="force"></param>
        public static void ReloadAll(bool force = false)
        {
            // While a reload runs, IsLoading is true, and FindSymbolSelection polls it every 50
            // ms until it drops back to false.
            IsLoading.Value = true;

            // The lock covers the whole try/catch/finally, so all three loaders run as one unit
            // against lookups. IsLoading is raised before the lock is taken, so lookups start
            // waiting even while this reload is still queued for the lock.
            lock (ReloadLock)
            try
            {
                #region Open

                // One connection serves all three loaders and is disposed when the block ends.
                // Each loader checks that it is open and skips its queries if not.
                using (MySqlConnection connection = SymbolManagerConnector.Connection.GetConnection())
                {
                    // ReadConnectionData runs only on a forced reload, and before any loader
                    // touches the connection.
                    if (force)
                        ChartMarketOrderPanel.ReadConnectionData(connection);

                    #region Load Locals

                    // The order matters: LoadOptionCategories reads SymbolIdMap, BrokerCostsMap
                    // and MarketIdMap, so LoadGlobals must fill them first or its overrides would
                    // use empty or stale maps.
                    LoadLocals(connection);

                    #endregion

                    #region Load Globals

                    LoadGlobals(connection);

                    #endregion

                    #region Load Options Categories

                    LoadOptionCategories(connection);

                    #endregion
                }

                #endregion
            }
            catch (Exception ex)
            {
                // LoadLocals and LoadOptionCategories catch their own errors, but LoadGlobals does
                // not. An error there, such as a duplicate key in Dictionary.Add, lands here, is
                // logged, and skips LoadOptionCategories, leaving the earlier collections in
                // place.
                Logger.DFZenvirel.Error(ex);
            }
            finally
            {
                // Lowering the flag in finally keeps FindSymbolSelection callers from polling
                // forever after a failed reload.
                IsLoading.Value = false;
            }

        }


        /// <summary>
        /// Drop-down sources
        /// </summary>
        /// <param name="connection"></param>
        static void LoadLocals(MySqlConnection connection)
        {
            // On a null or closed connection nothing is cleared, so both combo lists keep their
            // previous contents.
            if (connection != null && connection.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    #region Markets

                    // Both lists are cleared inside the try, so a failure partway leaves them
                    // partly refilled.
                    StockComboItems.Clear();
                    FuturesComboItems.Clear();

                    using (MySqlCommand command = new MySqlCommand("SELECT DISTINCT name, id FROM sellasymbols.market WHERE type IN (0, 1) ORDER BY name;", connection))
                    {
                        command.Parameters.Add(new MySqlParameter("@tsi", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            // Rows arrive ordered by name, so StockComboItems keeps that order for
                            // the drop-down.
                            while (reader.Read())
                            {
                                StockComboItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
                            }

                            reader.Close();
                        }
                    }

                    #endregion

                    #region Sectors

                    // Sector rows feed FuturesComboItems, in name order.
                    using (MySqlCommand command = new MySqlCommand("SELECT DISTINCT name, id FROM sellasymbols.sector ORDER BY name;", connection))
                    {
                        command.Parameters.Add(new MySqlParameter("@tsi", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                FuturesComboItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
                            }

                            reader.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so ReloadAll still goes on to
                    // LoadGlobals.
                    Logger.DFZenvirel.Error(ex);
                }

            }
        }

        /// <summary>
        /// Id mappings
        /// </summary>
        /// <param name="connection"></param>
        static void LoadGlobals(MySqlConnection connection)
        {
            // The maps are cleared before the connection check, so unlike LoadLocals a null or
            // closed connection leaves all three empty.
            SymbolIdMap.Clear();
            BrokerCostsMap.Clear();
            MarketIdMap.Clear();

            if (connection != null && connection.State == System.Data.ConnectionState.Open)
            {
                #region Markets

                // Each market row maps target_id to id in SymbolIdMap.
                using (MySqlCommand command = new MySqlCommand("SELECT `target_id`, `id` FROM `wduterminals`.`market` WHERE `target_system` = 0 AND `trash` = 0 AND `custom_id` = 0;", connection))
                {
                    command.Parameters.Add(new MySqlParameter("@tsi", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var k = reader.GetInt32(0);
                            var v = reader.GetInt32(1);


                            // Dictionary.Add throws on a repeated target_id; with no local catch,
                            // the exception reaches ReloadAll and stops the rest of the reload.
                            SymbolIdMap.Add(k, v);
                        }

                        reader.Close();
                    }
                }

                #endregion

                #region Currencies

                // Each currency row maps target_id to id in BrokerCostsMap.
                using (MySqlCommand command = new MySqlCommand("SELECT `target_id`, `id` FROM `wduterminals`.`currency` WHERE `target_system` = 0 AND `trash` = 0;", connection))
                {
                    command.Parameters.Add(new MySqlParameter("@tsi", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var k = reader.GetInt32(0);
                            var v = reader.GetInt32(1);


                            BrokerCostsMap.Add(k, v);
                        }

                        reader.Close();
                    }
                }


                #endregion

                #region Index Types

                // This query has no WHERE clause, so every symbolgroups row becomes a MarketIdMap
                // entry of id to index_type.
                using (MySqlCommand command = new MySqlCommand("SELECT `id`, `index_type` FROM `wduterminals`.`symbolgroups`", connection))
                {
                    command.Parameters.Add(new MySqlParameter("@tsi", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var k = reader.GetInt32(0);
                            var v = reader.GetInt32(1);


                            MarketIdMap.Add(k, v);
                        }

                        reader.Close();
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Symbol names, options and futures
        /// </summary>
        /// <param name="connection"></param>
        static void LoadOptionCategories(MySqlConnection connection)
        {
            if (connection != null && connection.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    #region Clear Cache

                    // Clearing happens only after the open check and inside the try, so a failure
                    // partway leaves these three collections partly refilled.
                    SymbolNames.Clear();
                    OptionsByUnderlying.Clear();
                    FuturesByUnderlying.Clear();

                    string query = string.Empty;

                    #endregion

                    #region Load Symbol Names

                    query = "SELECT `id`, `stock_cores_id`, `future_cores_id` FROM `wduterminals`.`core_categories`;";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // This value is the SymbolNames key, and BuildSymbolSelection
                                // matches it against the preloaded symbol's ID.
                                int id = reader.GetInt32(2);

                                SymbolNameEntry entry = new SymbolNameEntry()
                                {
                                    Symbol = reader.GetString(3),
                                    BrokerCostsId = reader.GetInt32(4)
                                };

                                // A SymbolIdMap hit replaces the BrokerCostsId read from the row;
                                // for example key 7 with SymbolIdMap[7] = 12 stores 12.
                                if (SymbolIdMap.ContainsKey(id))
                                    entry.BrokerCostsId = SymbolIdMap[id];

                                // A repeated key makes Add throw; the catch below then ends the
                                // method, so no options or futures are loaded in that reload.
                                SymbolNames.Add(id, entry);
                            }

                            reader.Close();
                        }
                    }

                    #endregion

                    #region Load Options

                    query = "SELECT `id`, `category_id`, `point_value`, `lot_size`, `tick_id`, `broker_costs_id`, `market_id`, `wd_market_code`, `wd_underlying_market_code`, `wd_underlying_stock_code`, `wd_dont_filter_underlying_market` FROM `wduterminals`.`optioncategories`;";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // sid is the key the record is grouped under in
                                // OptionsByUnderlying. It is read separately from UnderlyingId,
                                // which is used for the MarketIdMap override.
                                int sid = reader.GetInt32(2);

                                // SearchGroup and SearchKind are the same constants for every
                                // option record; BuildSymbolSelection later passes them to
                                // SetStyleMethodFromDB.
                                OptionRecord option = new OptionRecord()
                                {
                                    UnderlyingId = reader.GetInt32(0),
                                    CategoryId = reader.GetInt32(3),
                                    PointValue = reader.GetDouble(4),
                                    LotSize = reader.GetDouble(5),
                                    TickId = reader.GetInt32(10),
                                    BrokerCostsId = reader.GetInt32(17),
                                    SearchGroup = 1,
                                    SearchKind = 4,
                                    MarketId = reader.GetInt32(8)
                                };

                                // Nullable text columns are copied only when not NULL; otherwise
                                // the field keeps its string.Empty default.
                                if (!reader.IsDBNull(14))
                                    option.ZenvirelMarketCode = reader.GetString(14);

                                if (!reader.IsDBNull(15))
                                    option.ZenvirelUnderlyingMarketCode = reader.GetString(15);

                                // ZenvirelUnderlyingStockCode can come from two columns. The later
                                // assignment wins when both are non-null.
                                if (!reader.IsDBNull(18))
                                    option.ZenvirelUnderlyingStockCode = reader.GetString(18);

                                if (!reader.IsDBNull(16))
                                    option.ZenvirelUnderlyingStockCode = reader.GetString(16);

                                // Any nonzero value counts as true.
                                if (!reader.IsDBNull(19))
                                    option.ZenvirelDontFilterUnderlyingMarket = reader.GetInt16(19) != 0;

                                // A MarketIdMap hit on UnderlyingId replaces the BrokerCostsId
                                // read from the row.
                                if (MarketIdMap.ContainsKey(option.UnderlyingId))
                                    option.BrokerCostsId = MarketIdMap[option.UnderlyingId];

                                // The first record for a sid creates a one-element list, and later
                                // ones append to it; a null list is replaced. Because
                                // BuildSymbolSelection uses index 0, the first row read for each
                                // key decides the options data.
                                OptionsByUnderlying.AddOrUpdate(sid, new List<OptionRecord>() { option }, (k, v) =>
                                {
                                    if (v == null)
                                        return new List<OptionRecord>() { option };

                                    v.Add(option);
                                    return v;
                                });
                            }

                            reader.Close();
                        }
                    }

                    #endregion

                    #region Load Futures

                    query = "SELECT `id`, `index_cores_id` FROM `wduterminals`.`futures_categories`;";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // sid is the key for FuturesByUnderlying, the value
                                // BuildSymbolSelection looks up by ID.
                                int sid = reader.GetInt32(2);

                                FuturesRecord futures = new FuturesRecord()
                                {
                                    SymbolManagerId = reader.GetInt32(0),
                                    PointValue = reader.GetDouble(3),
                                    LotSize = reader.GetDouble(4),
                                    MarketId = reader.GetInt32(5),
                                    CategoryId = reader.GetInt32(6),
                                    TickId = reader.GetInt32(7),
                                    BrokerCostsId = reader.GetInt32(14)
                                };

                                if (!reader.IsDBNull(11))
                                    futures.ZenvirelMarketCode = reader.GetString(11);

                                if (!reader.IsDBNull(12))
                                    futures.ZenvirelUnderlyingMarketCode = reader.GetString(12);

                                if (!reader.IsDBNull(13))
                                    futures.ZenvirelUnderlyingStockCode = reader.GetString(13);

                                // The currency name comes from Connection.currencies, keyed by
                                // CategoryId; with no entry, or a null one, IbCurrency stays
                                // empty.
                                if (Connection.currencies.TryGetValue(futures.CategoryId, out CurrencyDescription currency) && currency != null)
                                    futures.IbCurrency = currency.Name;

                                // A BrokerCostsMap hit on SymbolManagerId replaces the
                                // BrokerCostsId read from the row.
                                if (BrokerCostsMap.ContainsKey(futures.SymbolManagerId))
                                    futures.BrokerCostsId = BrokerCostsMap[futures.SymbolManagerId];

                                // Same append pattern as the options list; here every record in
                                // the list is used later.
                                FuturesByUnderlying.AddOrUpdate(sid, new List<FuturesRecord>() { futures }, (k, v) =>
                                {
                                    if (v == null)
                                        return new List<FuturesRecord>() { futures };

                                    v.Add(futures);
                                    return v;
                                });
                            }

                            reader.Close();
                        }
                    }


                    #endregion
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so collections cleared above may stay
                    // empty or partial until the next reload.
                    Logger.DFZenvirel.Error(ex);
                }
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Builds the symbol selection of a preloaded symbol
        /// </summary>
        /// <param name="ItemData"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static SymbolSelection BuildSymbolSelection(PreloadedSymbolData ItemData, BrokerOrderParameters p)
        {
            SymbolSelection itemReturn = null;

            try
            {
                #region Null Check

                // FindSymbolSelection passes the result of FirstOrDefault, so an id with no
                // preloaded match ends here as null.
                if (ItemData == null)
                    return null;

                #endregion

                #region Symbol Parameters

                // The selection gets a one-element market list built from the preloaded symbol's
                // MarketID.
                List<int> symbolMarkets = new List<int>() { ItemData.MarketID };

                #region Core

                // A missing expiry becomes DateTime.MinValue. DataFeed and ETFRatio are fixed
                // values, and the rest is copied from the preloaded record.
                itemReturn = new SymbolSelection()
                {
                    DataFeed = "DFZenvirel",
                    Name = ItemData.Name,
                    Expiry = ItemData.Expiry.HasValue ? ItemData.Expiry.Value : DateTime.MinValue,
                    PointValue = ItemData.PointValue,
                    LotSize = ItemData.LotSize,
                    TickID = ItemData.TickID,
                    MarketIDs = symbolMarkets,
                    CategoryID = ItemData.CategoryID,
                    CurrencyID = ItemData.CurrencyID,
                    SectorID = ItemData.SectorID,
                    ETFRatio = 1.0,
                    SecurityID = ItemData.ID,
                    ISIN = ItemData.Isin,
                    UseBidAskForRealtime = ItemData.UseBidAsk,
                    TotalReturn = ItemData.TotalReturn
                };

                #endregion
                #region Broker Parameters

                itemReturn.BrokerOrderParameters = p;

                #endregion

                #region Symbol Name

                // Symbol, ID and BrokerCostsID are set only on a SymbolNames hit with a non-null
                // entry; otherwise they keep SymbolSelection's defaults.
                if (SymbolNames.TryGetValue(ItemData.ID, out SymbolNameEntry value) && value != null)
                {

                    itemReturn.Symbol = value.Symbol;
                    // ID takes the symbol string, not the numeric preloaded ID.
                    itemReturn.ID = itemReturn.Symbol;
                    itemReturn.BrokerCostsID = value.BrokerCostsId;
                }

                #endregion

                #region Option Categories

                // With several option records under one ID, only the first shapes OptionsData; for
                // example, of three records only index 0 is used.
                if (OptionsByUnderlying.TryGetValue(ItemData.ID, out List<OptionRecord> categories) && categories?.Count > 0)
                {
                    var ow = categories[0];

                    // A null first element leaves OptionsData unset, even if later elements are
                    // non-null.
                    if (ow != null)
                    {
                        itemReturn.OptionsData = new OptionsSymbol()
                        {
                            CategoryID = ow.CategoryId,
                            IW_Symbol = string.Empty,
                            IB_Symbol = null,
                            PointValue = ow.PointValue,
                            LotSize = ow.LotSize,
                            TickID = ow.TickId,
                            BrokerCostsID = ow.BrokerCostsId,
                            MarketIDs = new List<int>() { ow.MarketId },
                            Zenvirel_MarketCode = ow.ZenvirelMarketCode,
                            Zenvirel_UnderlyingMarketCode = ow.ZenvirelUnderlyingMarketCode,
                            Zenvirel_UnderlyingStockCode = ow.ZenvirelUnderlyingStockCode,
                            Zenvirel_DontFilterUnderlyingMarket = ow.ZenvirelDontFilterUnderlyingMarket
                        };

                        // The T3 lists are emptied before SetStyleMethodFromDB runs, so it starts
                        // from empty lists.
                        itemReturn.OptionsData.T3_Exclude.Clear();
                        itemReturn.OptionsData.T3_Search.Clear();

                        itemReturn.OptionsData.SetStyleMethodFromDB(ow.SearchGroup, ow.SearchKind);
                    }
                }

                #endregion

                #region Futures Categories

                // FuturesData is created only when the first non-null record is met, so it stays
                // null when the list is empty or holds only nulls.
                if (FuturesByUnderlying.TryGetValue(ItemData.ID, out List<FuturesRecord> futures) && futures != null)
                {
                    foreach (var item in futures)
                    {
                        if (item == null)
                            continue;

                        if (itemReturn.FuturesData == null)
                            itemReturn.FuturesData = new List<FuturesSymbol>();

                        // IB_, IW_ and T3_ text fields are blank and IW_Search is null; only the
                        // values cached in the record are carried over.
                        var futureCategory = new FuturesSymbol()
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

                            SymbolManagerID = item.SymbolManagerId,
                            PointValue = item.PointValue,
                            LotSize = item.LotSize,
                            MarketID = item.MarketId,
                            IB_Currency = item.IbCurrency,
                            TickID = item.TickId,
                            Zenvirel_MarketCode = item.ZenvirelMarketCode,
                            Zenvirel_UnderlyingMarketCode = item.ZenvirelUnderlyingMarketCode,
                            Zenvirel_UnderlyingStockCode = item.ZenvirelUnderlyingStockCode,
                            BrokerCostsID = item.BrokerCostsId
                        };


                        itemReturn.FuturesData.Add(futureCategory);
                    }
                }

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is logged and the partly built selection is dropped, so callers
                // receive null.
                Logger.DFZenvirel.Error(ex);
                itemReturn = null;
            }

            return itemReturn;
        }

        #endregion

        #region Public
        /// <summary>
        /// Finds the preloaded symbol with the given id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection FindSymbolSelection(int id, BrokerOrderParameters p)
        {
            // This poll only delays the lookup; the lock below is what keeps a reload from running
            // during it.
            while (IsLoading.Value)
                Thread.Sleep(50);

            lock (ReloadLock)
            {
                // The preloaded symbol set is fetched on every call; a null result makes the
                // lookup return null.
                var symbols = GetPreloadedSymbols("LH_accessToSMT");

                if (symbols == null)
                    return null;

                // This is a linear search where the first element with a matching ID wins.
                // BuildSymbolSelection runs inside the lock, so a reload cannot clear the cache
                // while the selection is being built.
                return BuildSymbolSelection(symbols.FirstOrDefault(w => w.ID == id), p);
            }
        }


        #endregion

        #region Records

        /// <summary>
        /// One entry is made per core_categories row; BuildSymbolSelection copies both fields into
        /// the selection.
        /// </summary>
        public sealed class SymbolNameEntry
        {
            public int BrokerCostsId;
            public string Symbol = string.Empty;
        }

        /// <summary>
        /// The loader sets CategoryId, PointValue and LotSize from each row, so these initial
        /// values are replaced there; the text fields stay empty only when their columns are NULL.
        /// </summary>
        public sealed class OptionRecord
        {
            public int UnderlyingId;
            public int TickId;
            public int BrokerCostsId;
            public int SearchGroup;
            public int SearchKind;
            public int MarketId;
            public bool ZenvirelDontFilterUnderlyingMarket;
            public int CategoryId = 4;
            public double PointValue = 1.0;
            public double LotSize = 1.0;
            public string ZenvirelMarketCode = string.Empty;
            public string ZenvirelUnderlyingMarketCode = string.Empty;
            public string ZenvirelUnderlyingStockCode = string.Empty;
        }

        /// <summary>
        /// IbCurrency stays empty unless a currency is found for CategoryId. BrokerCostsId may be
        /// replaced through BrokerCostsMap.
        /// </summary>
        public sealed class FuturesRecord
        {
            public int SymbolManagerId;
            public int MarketId;
            public int CategoryId;
            public int TickId;
            public int BrokerCostsId;
            public double PointValue = 1.0;
            public double LotSize = 1.0;
            public string IbCurrency = string.Empty;
            public string ZenvirelMarketCode = string.Empty;
            public string ZenvirelUnderlyingMarketCode = string.Empty;
            public string ZenvirelUnderlyingStockCode = string.Empty;
        }

        #endregion
    }
}
