/*
 * Loads symbol data for the current user's symbol manager from a MySQL database into static
 * caches, and turns a preloaded symbol into a DataFeed.SymbolSelection. RefreshCache opens one
 * read-only connection and fills, in order, the two combo lists, the three integer mappings and
 * then the symbol, option and futures tables. The order matters because LoadSymbols reads the
 * mapping dictionaries while it builds its records. IsLoading stays raised for the whole refresh,
 * and GetSymbolSelection polls it before BuildSymbolSelection reads the caches by the symbol's ID.
 */
namespace App.Selection
{
    using MySql.Data.MySqlClient;
    using calneVo;
    using beeUI;
    using OblaRel;
    using SymbolManagerConnector;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// All state here is static and shared by every caller. A refresh clears the collections and
    /// refills them in place, so code that reads them during a refresh can see them empty or partly
    /// filled. GetSymbolSelection avoids this by waiting on IsLoading first.
    /// </summary>
    internal static class SymbolCache
    {
        /// <summary>
        /// Filled by LoadMappings from the first mapping query: column 2 is the key and column 3
        /// the value. LoadSymbols then consults it for each symbol row.
        /// </summary>
        public static Dictionary<int, int> MarketIdByCategory = new Dictionary<int, int>();
        /// <summary>
        /// Filled from the second mapping query using columns 2 and 3. LoadSymbols consults it
        /// while reading futures rows, keyed by the record's SymbolManagerId.
        /// </summary>
        public static Dictionary<int, int> BrokerCostsById = new Dictionary<int, int>();
        /// <summary>
        /// Filled from the third mapping query using columns 2 and 3. LoadSymbols consults it while
        /// reading option rows, keyed by the record's Id.
        /// </summary>
        public static Dictionary<int, int> CurrencyById = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by the security id in column 2 of the symbol query. BuildSymbolSelection reads it
        /// to set Symbol, ID and BrokerCostsID.
        /// </summary>
        public static Dictionary<int, SymbolInfo> SymbolInfoById = new Dictionary<int, SymbolInfo>();

        /// <summary>
        /// Keyed by the underlying id in column 2 of the option query. Each key holds every option
        /// row read for that id, in reader order, and BuildSymbolSelection uses only the first
        /// entry.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionGroupsById = new ConcurrentDictionary<int, List<OptionRecord>>();
        /// <summary>
        /// Keyed by the underlying id in column 2 of the futures query. Each key holds every
        /// futures row read for that id, and BuildSymbolSelection turns each non-null entry into a
        /// FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesGroupsById = new ConcurrentDictionary<int, List<FuturesRecord>>();

        /// <summary>
        /// Set true at the start of RefreshCache and reset in its finally block. Because of that
        /// reset, a failed refresh still releases callers that are waiting in GetSymbolSelection.
        /// </summary>
        public static readonly ThreadSafeBool IsLoading = new ThreadSafeBool(false);
        /// <summary>
        /// Each item pairs the string in column 2 with the integer in column 0 of its query row, as
        /// text and value.
        /// </summary>
        public static List<ComboItem> PrimaryComboItems = new List<ComboItem>();
        public static List<ComboItem> SecondaryComboItems = new List<ComboItem>();

        /// <summary>
        /// Runs the loaders one after another on a single connection. Any exception escaping a step
        /// is logged and ends the refresh at that step, so the later caches are left cleared or
        /// unfilled. For example, a duplicate key in a mapping query makes Dictionary.Add throw,
        /// and LoadSymbols is then never reached.
        /// </summary>
        public static void RefreshCache(bool fullReload = false)
        {
            DbConnection connection;
            IsLoading.Value = true;
            // The connection is obtained before the try blocks. A failure here therefore happens
            // while IsLoading is already true and before the finally that resets it.
            connection = CommandHelper.Ⴓ<string>(Connection.ForcedDBPermissions.ReadOnly, frmMIFID2.ႠႨ(null, 4, 1026604581, null), 0L, 665, 678);
            try
            {
                try
                {
                    // This extra step runs only on a full reload, and it runs before any cache is
                    // cleared.
                    if (fullReload)
                    {
                        ParameterHelper.ႰႣ<MySqlConnection>(connection as MySqlConnection, 928, 1008);
                    }

                    // LoadComboItems catches its own errors, so a failing combo query does not
                    // stop the mapping and symbol loads that follow.
                    LoadComboItems((MySqlConnection)connection);
                    ReaderAccessor.Ⴀ<string, MySqlConnection>(connection as MySqlConnection, true, frmMIFID2.ႠႨ(null, 7, 1026604603, null), 636, 519);

                    CommandHelper.Ⴈ<string, MySqlConnection, string, string>((MySqlConnection)connection, OblaRel.Resources.Zenvirel.Ⴗ(14024101, 8, 7), StringResources.Ⴅ(25, null, 5, 404450026), frmMIFID2.ႠႨ(null, 8, 1026604612, null), 243, 'è');
                    // LoadMappings must run before LoadSymbols, since the symbol, option and
                    // futures loops look up values in the three mapping dictionaries.
                    LoadMappings(connection as MySqlConnection);
                    LoadSymbols((MySqlConnection)connection);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFZenvirel.Error(ex);
                }
                finally
                {
                    // Releasing the flag before closing the connection lets waiting callers
                    // continue as soon as the loads finish or fail.
                    IsLoading.Value = false;
                    if (connection is MySqlConnection)
                    {
                        ((MySqlConnection)connection).Close();
                    }
                }
            }
            finally
            {
                // The outer finally disposes the connection even if closing it in the inner
                // finally threw.
                if (connection is MySqlConnection)
                {
                    ((MySqlConnection)connection).Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces both combo lists with the rows returned for the current SymbolManagerID. When
        /// the connection is null or not open, both lists keep their previous contents.
        /// </summary>
        private static void LoadComboItems(MySqlConnection connection)
        {
            ComboItem item;
            if (connection == null)
            {
                return;
            }

            if (connection.State == ConnectionState.Open)
            {
                try
                {
                    // Both lists are cleared before either query runs. If the second query fails,
                    // PrimaryComboItems stays filled and SecondaryComboItems stays empty.
                    PrimaryComboItems.Clear();
                    SecondaryComboItems.Clear();

                    using (MySqlCommand command = new MySqlCommand(frmMIFID2.ႠႨ(null, 6, 1026604634, null), connection))
                    {
                        command.Parameters.Add(new MySqlParameter(frmMIFID2.ႠႨ(null, 6, 1026604702, null), MySqlDbType.Int32)
                        {
                            Value = calneVo.UserInfo.SymbolManagerID
                        });

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Column 0 is read as a 32-bit integer and column 2 as a string. A
                                // NULL in either column throws, and the catch below then ends the
                                // load.
                                item = new ComboItem(reader.GetString(2), (object)reader.GetInt32(0));
                                PrimaryComboItems.Add(item);
                            }

                            reader.Close();
                        }
                    }

                    using (MySqlCommand command = new MySqlCommand(OblaRel.Resources.Zenvirel.Ⴗ(14024156, 8, 0), connection))
                    {
                        command.Parameters.Add(new MySqlParameter(frmMIFID2.ႠႨ(null, 7, 1026604703, null), MySqlDbType.Int32)
                        {
                            Value = calneVo.UserInfo.SymbolManagerID
                        });

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                item = new ComboItem(reader.GetString(2), (object)reader.GetInt32(0));
                                SecondaryComboItems.Add(item);
                            }

                            reader.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFZenvirel.Error(ex);
                }
            }
        }

        /// <summary>
        /// Clears and refills the three integer mappings, each from its own query filtered by
        /// SymbolManagerID. Nothing here catches exceptions, so a query error or a repeated key
        /// propagates to RefreshCache.
        /// </summary>
        private static void LoadMappings(MySqlConnection connection)
        {
            int key, value;

            // Clearing happens before the connection checks. A null or closed connection therefore
            // leaves all three mappings empty rather than stale.
            MarketIdByCategory.Clear();
            BrokerCostsById.Clear();
            CurrencyById.Clear();

            if (connection == null)
            {
                return;
            }

            if (connection.State != ConnectionState.Open)
            {
                return;
            }

            using (MySqlCommand command = new MySqlCommand(frmMIFID2.ႠႨ(null, 0, 1026604689, null), connection))
            {
                command.Parameters.Add(new MySqlParameter(frmMIFID2.ႠႨ(null, 7, 1026604703, null), MySqlDbType.Int32)
                {
                    Value = calneVo.UserInfo.SymbolManagerID
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        key = reader.GetInt32(2);
                        value = reader.GetInt32(3);
                        // Dictionary.Add throws on a repeated key. Two rows with the same column-2
                        // value abort the whole load, not just that row.
                        MarketIdByCategory.Add(key, value);
                    }

                    reader.Close();
                }
            }

            using (MySqlCommand command = new MySqlCommand(StringResources.Ⴅ(7, null, 0, 404450039), connection))
            {
                command.Parameters.Add(new MySqlParameter(frmMIFID2.ႠႨ(null, 8, 1026604688, null), MySqlDbType.Int32)
                {
                    Value = calneVo.UserInfo.SymbolManagerID
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        key = reader.GetInt32(2);
                        value = reader.GetInt32(3);
                        BrokerCostsById.Add(key, value);
                    }

                    reader.Close();
                }
            }

            using (MySqlCommand command = new MySqlCommand(frmMIFID2.ႠႨ(null, 8, 1026604772, null), connection))
            {
                command.Parameters.Add(new MySqlParameter(frmMIFID2.ႠႨ(null, 5, 1026604701, null), MySqlDbType.Int32)
                {
                    Value = calneVo.UserInfo.SymbolManagerID
                });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        key = reader.GetInt32(2);
                        value = reader.GetInt32(3);
                        CurrencyById.Add(key, value);
                    }

                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds the symbol, option and futures caches in three passes over one connection. Any
        /// exception is logged here and stops the remaining passes, keeping whatever rows were
        /// added before it.
        /// </summary>
        private static void LoadSymbols(MySqlConnection connection)
        {
            string query;
            string filter;
            if (connection == null)
            {
                return;
            }

            if (connection.State != ConnectionState.Open)
            {
                return;
            }

            try
            {
                // All three caches are emptied before the first query, so an early failure leaves
                // them empty rather than holding the previous load.
                SymbolInfoById.Clear();
                OptionGroupsById.Clear();
                FuturesGroupsById.Clear();
                query = string.Empty;
                filter = FormatHelper.Ⴃ(471, 442) as string;
                // Which symbol query runs depends on this check of the value returned for filter.
                if (LayoutHelper.ႭႣ<string>(filter, 645, 652))
                {
                    query = ConverterHelper.ႤႭ<string, object>(OblaRel.Resources.Zenvirel.Ⴗ(14023943, 8, 19), filter, 239, 'Ü') as string;
                }
                else
                {
                    query = StringResources.Ⴅ(30, null, 0, 404449858);
                }

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int securityId = reader.GetInt32(2);
                            SymbolInfo info = new SymbolInfo
                            {
                                Symbol = reader.GetString(3),
                                BrokerCostsId = reader.GetInt32(4)
                            };

                            if (MarketIdByCategory.ContainsKey(securityId))
                            {
                                info.BrokerCostsId = MarketIdByCategory[securityId];
                            }

                            // A repeated security id makes Add throw. That ends LoadSymbols, so
                            // the option and futures passes do not run.
                            SymbolInfoById.Add(securityId, info);
                        }

                        reader.Close();
                    }
                }

                query = StringResources.Ⴅ(10, null, 2, 404449879);
                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int underlyingId = reader.GetInt32(2);
                            // OptionType and Precision are fixed at 1 and 4 for every row.
                            // BuildSymbolSelection passes them on along with the options data.
                            OptionRecord record = new OptionRecord
                            {
                                Id = reader.GetInt32(0),
                                CategoryId = reader.GetInt32(3),
                                PointValue = reader.GetDouble(4),
                                LotSize = reader.GetDouble(5),
                                TickId = reader.GetInt32(10),
                                BrokerCostsId = reader.GetInt32(17),
                                OptionType = 1,
                                Precision = 4,
                                MarketId = reader.GetInt32(8)
                            };

                            // Nullable text columns are read only when present. Otherwise the
                            // field keeps its empty-string default.
                            if (!reader.IsDBNull(14))
                            {
                                record.MarketCode = reader.GetString(14);
                            }

                            if (!reader.IsDBNull(15))
                            {
                                record.UnderlyingMarketCode = reader.GetString(15);
                            }

                            if (!reader.IsDBNull(18))
                            {
                                record.UnderlyingStockCode = reader.GetString(18);
                            }

                            if (!reader.IsDBNull(16))
                            {
                                record.UnderlyingStockCode = reader.GetString(16);
                            }

                            if (CurrencyById.ContainsKey(record.Id))
                            {
                                record.BrokerCostsId = CurrencyById[record.Id];
                            }

                            // The first row for an underlying id stores a new one-element list,
                            // and later rows append to that list. For example, three rows with
                            // underlying id 12 end as one list of three records in reader order.
                            OptionGroupsById.AddOrUpdate(underlyingId, new List<OptionRecord> { record }, (key, list) =>
                            {
                                if (list != null)
                                {
                                    list.Add(record);
                                    return list;
                                }

                                return new List<OptionRecord> { record };
                            });
                        }

                        reader.Close();
                    }
                }

                query = OblaRel.Resources.Zenvirel.Ⴗ(14023980, 6, 17);
                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int underlyingId = reader.GetInt32(2);
                            FuturesRecord record = new FuturesRecord
                            {
                                SymbolManagerId = reader.GetInt32(0),
                                PointValue = reader.GetDouble(3),
                                LotSize = reader.GetDouble(4),
                                MarketId = reader.GetInt32(5),
                                Sequence = reader.GetInt32(6),
                                TickId = reader.GetInt32(7),
                                BrokerCostsId = reader.GetInt32(14)
                            };

                            if (!reader.IsDBNull(11))
                            {
                                record.MarketCode = reader.GetString(11);
                            }

                            if (!reader.IsDBNull(12))
                            {
                                record.UnderlyingMarketCode = reader.GetString(12);
                            }

                            if (!reader.IsDBNull(13))
                            {
                                record.UnderlyingStockCode = reader.GetString(13);
                            }

                            CurrencyDescription currency;
                            // The currency is looked up by the record's Sequence. When no entry
                            // exists, CurrencyCode keeps its empty-string default.
                            if (!Connection.currencies.TryGetValue(record.Sequence, out currency))
                            {
                                currency = null;
                            }

                            if (currency != null)
                            {
                                record.CurrencyCode = currency.Name;
                            }

                            if (BrokerCostsById.ContainsKey(record.SymbolManagerId))
                            {
                                record.BrokerCostsId = BrokerCostsById[record.SymbolManagerId];
                            }

                            // Grouping works as for options: the first row creates the list and
                            // later rows with the same underlying id append to it.
                            FuturesGroupsById.AddOrUpdate(underlyingId, new List<FuturesRecord> { record }, (key, list) =>
                            {
                                if (list != null)
                                {
                                    list.Add(record);
                                    return list;
                                }

                                return new List<FuturesRecord> { record };
                            });
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }
        }

        /// <summary>
        /// Copies the preloaded symbol's own fields into a new selection, then adds cached data
        /// found under symbol.ID. That means the symbol name and broker costs id, the first option
        /// record and every futures record. A null symbol returns null, and any exception is logged
        /// and also returns null.
        /// </summary>
        public static DataFeed.SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData symbol, DataFeed.BrokerOrderParameters orderParameters)
        {
            DataFeed.SymbolSelection result;
            if (symbol == null)
            {
                return null;
            }

            try
            {
                List<int> marketIds = new List<int>()
                {
                    symbol.MarketID
                };

                DataFeed.SymbolSelection selection = new DataFeed.SymbolSelection
                {
                    DataFeed = OblaRel.Resources.Zenvirel.Ⴗ(14024106, 7, 24),
                    Name = symbol.Name,
                    Expiry = symbol.Expiry ?? DateTime.MinValue,
                    PointValue = symbol.PointValue,
                    LotSize = symbol.LotSize,
                    TickID = symbol.TickID,
                    MarketIDs = marketIds,
                    CategoryID = symbol.CategoryID,
                    CurrencyID = symbol.CurrencyID,
                    SectorID = symbol.SectorID,
                    ETFRatio = 1,
                    SecurityID = symbol.ID,
                    ISIN = symbol.Isin,
                    UseBidAskForRealtime = symbol.UseBidAsk
                };

                selection.BrokerOrderParameters = orderParameters;

                SymbolInfo info;
                if (!SymbolInfoById.TryGetValue(symbol.ID, out info))
                {
                    info = null;
                }

                // Without a cached entry, Symbol, ID and BrokerCostsID are left as the
                // SymbolSelection type sets them. When an entry exists, ID is set to the same text
                // as Symbol.
                if (info != null)
                {
                    selection.Symbol = info.Symbol;
                    selection.ID = selection.Symbol;
                    selection.BrokerCostsID = info.BrokerCostsId;
                }

                List<OptionRecord> options;
                if (!OptionGroupsById.TryGetValue(symbol.ID, out options))
                {
                    options = null;
                }

                // Only the first option record for the id is used, even when the list holds
                // several.
                if (options != null && options.Count > 0)
                {
                    OptionRecord option = options[0];
                    if (option != null)
                    {
                        selection.OptionsData = new DataFeed.OptionsSymbol
                        {
                            CategoryID = option.CategoryId,
                            IW_Symbol = string.Empty,
                            IB_Symbol = null,
                            PointValue = option.PointValue,
                            LotSize = option.LotSize,
                            TickID = option.TickId,
                            BrokerCostsID = option.BrokerCostsId,
                            MarketIDs = new List<int>
                            {
                                option.MarketId
                            },
                            Zenvirel_MarketCode = option.MarketCode,
                            Zenvirel_UnderlyingMarketCode = option.UnderlyingMarketCode,
                            Zenvirel_UnderlyingStockCode = option.UnderlyingStockCode
                        };

                        // Both lists on the new options object are emptied before the call below
                        // receives it with the record's OptionType and Precision.
                        selection.OptionsData.T3_Exclude.Clear();
                        selection.OptionsData.T3_Search.Clear();
                        LayoutHelper.ႭႰ<DataFeed.OptionsSymbol>(selection.OptionsData, option.OptionType, option.Precision, 425, 508);
                    }
                }

                List<FuturesRecord> futures;
                if (!FuturesGroupsById.TryGetValue(symbol.ID, out futures))
                {
                    futures = null;
                }

                if (futures != null)
                {
                    // Null entries are skipped, and each remaining record adds one FuturesSymbol
                    // in list order.
                    foreach (FuturesRecord future in futures)
                    {
                        if (future == null)
                        {
                            continue;
                        }

                        DataFeed.FuturesSymbol futuresSymbol = new DataFeed.FuturesSymbol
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
                            SymbolManagerID = future.SymbolManagerId,
                            PointValue = future.PointValue,
                            LotSize = future.LotSize,
                            MarketID = future.MarketId,
                            IB_Currency = future.CurrencyCode,
                            TickID = future.TickId,
                            Zenvirel_MarketCode = future.MarketCode,
                            Zenvirel_UnderlyingMarketCode = future.UnderlyingMarketCode,
                            Zenvirel_UnderlyingStockCode = future.UnderlyingStockCode,
                            BrokerCostsID = future.BrokerCostsId
                        };

                        // FuturesData is created only when it is null and a non-null futures
                        // record needs to be added.
                        if (selection.FuturesData == null)
                        {
                            selection.FuturesData = new List<DataFeed.FuturesSymbol>();
                        }

                        selection.FuturesData.Add(futuresSymbol);
                    }
                }

                result = selection;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
                result = null;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DataFeed.SymbolSelection GetSymbolSelection(int securityId, DataFeed.BrokerOrderParameters orderParameters)
        {
            List<UnderlyingGrid.PreloadedSymbolData> symbols;

            while (IsLoading.Value)
            {
                Thread.Sleep(50);
            }

            symbols = UnderlyingGrid.GetPreloadedSymbols(OblaRel.Resources.Zenvirel.Ⴗ(14024101, 8, 1));
            // A null preloaded list returns null without building anything.
            if (symbols == null)
            {
                return null;
            }

            return BuildSymbolSelection(symbols.FirstOrDefault(s => s.ID == securityId), orderParameters);
        }

        /// <summary>
        /// Holds the symbol name and broker costs id read for one security id.
        /// </summary>
        public sealed class SymbolInfo
        {
            public int BrokerCostsId;
            public string Symbol = string.Empty;
        }

        /// <summary>
        /// Holds one option row as read by LoadSymbols. The loader assigns every numeric field, so
        /// the defaults here apply only to instances built elsewhere. The three string fields stay
        /// empty when their columns are NULL.
        /// </summary>
        public sealed class OptionRecord
        {
            public int CategoryId = 4;
            public double PointValue = 1;
            public double LotSize = 1;
            public int Id;
            public string MarketCode = string.Empty;
            public int TickId;
            public int BrokerCostsId;
            public int OptionType;
            public int Precision;
            public int MarketId;
            public string UnderlyingMarketCode = string.Empty;
            public string UnderlyingStockCode = string.Empty;
        }

        /// <summary>
        /// Holds one futures row as read by LoadSymbols. CurrencyCode comes from the currency
        /// lookup by Sequence rather than from the query, and it stays empty when that lookup finds
        /// nothing.
        /// </summary>
        public sealed class FuturesRecord
        {
            public double PointValue = 1;
            public double LotSize = 1;
            public int SymbolManagerId;
            public string CurrencyCode = string.Empty;
            public int MarketId;
            public string MarketCode = string.Empty;
            public int Sequence;
            public int TickId;
            public string UnderlyingMarketCode = string.Empty;
            public string UnderlyingStockCode = string.Empty;
            public int BrokerCostsId;
        }
    }
}
