/*
 * Loads security reference data from a MySQL database into static, process-wide caches and builds
 * a SymbolSelection for one preloaded symbol from those caches. ReloadAll obtains one
 * MySqlConnection and passes it to the loaders in a fixed order: combo-box lists, then the three
 * mapping dictionaries, then currency, option and futures records, then expiry and settlement
 * dates. The mappings must be filled before the records, because the record loader replaces IDs
 * with mapped values. IsLoading is raised for the whole reload, and FindSymbolSelection waits for
 * it to drop before reading. GetExpiryDate and GetSettlementDate read the date caches and return
 * DateTime.MinValue when nothing is known.
 */
namespace SecuritiesGrid
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using calneVo;
    using beeUI;
    using DataFeed;
    using MySql.Data.MySqlClient;
    using SymbolManagerConnector;

    internal static partial class SymbolCatalog
    {
        /// <summary>
        /// Maps a security ID (column 2 of the first mapping query) to an underlying ID (column 3).
        /// LoadSymbols uses it to replace CurrencyRecord.UnderlyingId for matching security IDs.
        /// </summary>
        public static Dictionary<int, int> OptionUnderlyingMap;

        /// <summary>
        /// Maps a futures SymbolManagerId to a broker costs ID. LoadSymbols uses it to replace the
        /// BrokerCostsId read from the futures query.
        /// </summary>
        public static Dictionary<int, int> FuturesBrokerCostMap;

        /// <summary>
        /// Maps an option SymbolId to a broker costs ID. LoadSymbols uses it to replace the
        /// BrokerCostsId read from the options query.
        /// </summary>
        public static Dictionary<int, int> OptionBrokerCostMap;

        /// <summary>
        /// Keyed by security ID. BuildSymbolSelection looks a symbol's ID up here to replace the
        /// selection's Symbol text and set its BrokerCostsID.
        /// </summary>
        public static Dictionary<int, CurrencyRecord> CurrencyRecords;

        /// <summary>
        /// Keyed by underlying ID, with each list holding the option rows in reader order.
        /// BuildSymbolSelection uses only the first entry of a list.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByUnderlying;

        /// <summary>
        /// Keyed by underlying ID, with each list holding the futures rows in reader order.
        /// BuildSymbolSelection turns every entry into a FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesByUnderlying;

        /// <summary>
        /// True from the start of ReloadAll until its finally block runs. FindSymbolSelection polls
        /// it so that lookups never read caches that are being cleared and refilled.
        /// </summary>
        public static ThreadSafeBool IsLoading;

        /// <summary>
        /// Filled only for rows whose kind parses to Future or Option. Read through
        /// GetSettlementDate.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> SettlementDates;

        /// <summary>
        /// Filled in the same pass and under the same rule as SettlementDates. Read through
        /// GetExpiryDate.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> ExpiryDates;

        /// <summary>
        /// Rebuilt by LoadComboItems from the first query, one item per row. CurrencyComboItems
        /// below is rebuilt the same way from the second query.
        /// </summary>
        public static List<ComboItem> MarketComboItems;

        public static List<ComboItem> CurrencyComboItems;

        /// <summary>
        /// Pass clearPool as true to also run SymbolGridPanel.LoadSharedData on the connection
        /// before the other steps. Every cache is cleared and reloaded, so callers that read the
        /// caches meanwhile should wait on IsLoading as FindSymbolSelection does.
        /// </summary>
        public static void ReloadAll(bool clearPool = false)
        {
            IsLoading.Value = true;
            // The result is cast with as, so anything that is not a MySqlConnection arrives as
            // null. Each of the four Load methods checks for null or a non-open state and returns,
            // and the finally block closes only a non-null connection.
            using (var connection = ColorHelper.ႳႷ<string>(default(SymbolManagerConnector.Connection.ForcedDBPermissions), CharCompare.Ⴈ(1, 3, 14L, 669574905), 0L, 104, 32) as MySqlConnection)
            {
                try
                {
                    if (clearPool)
                    {
                        SymbolGridPanel.LoadSharedData(connection, 'ȕ', 554);
                    }

                    // The order matters: LoadSymbols looks up OptionUnderlyingMap,
                    // OptionBrokerCostMap and FuturesBrokerCostMap. If LoadMappings ran later,
                    // those overrides would see empty or stale maps.
                    LoadComboItems(connection);
                    ElementDispatcher.Ⴈ<MySqlConnection, string>(connection, true, CharCompare.Ⴈ(1, 4, 4L, 669574909), 586, 'ɟ');
                    ColumnChecks.ႤႤ<MySqlConnection, string, string, string>(
                        connection,
                        ControlHelpers.Ⴜ(3L, 985250062, null, 8),
                        ControlHelpers.Ⴜ(12L, 985250145, null, 4),
                        ControlHelpers.Ⴜ(2L, 985250149, null, 7),
                        'υ',
                        970);
                    // LoadMappings has no catch of its own. A failed query, or a duplicate key
                    // passed to Dictionary.Add, propagates to the catch below and skips
                    // LoadSymbols and LoadExpiryDates.
                    LoadMappings(connection);
                    LoadSymbols(connection);
                    LoadExpiryDates(connection);
                }
                catch (Exception exception)
                {
                    // Logs any exception that escaped a step. The steps after the failing one do
                    // not run, but caches already refilled keep their new contents.
                    GenericHelpers.Ⴀ(285, 'ŋ').Error(exception);
                }
                finally
                {
                    // Reset in finally so that threads spinning in FindSymbolSelection resume even
                    // when loading failed.
                    IsLoading.Value = false;
                    connection?.Close();
                }
            }
        }

        /// <summary>
        /// Fills MarketComboItems and CurrencyComboItems from two queries, each filtered by the
        /// current UserInfo.SymbolManagerID. On a null or closed connection it returns before
        /// clearing, so the previous lists survive.
        /// </summary>
        private static void LoadComboItems(MySqlConnection connection)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
            {
                return;
            }

            try
            {
                // Both lists are cleared before either query runs. If the second query throws, the
                // catch below leaves the market list filled and the currency list empty.
                MarketComboItems.Clear();
                CurrencyComboItems.Clear();

                using (var command = new MySqlCommand(GenericHelpers.Ⴈ(3L, 8, 1816933217, 14), connection))
                {
                    var parameter = new MySqlParameter(CharCompare.Ⴈ(1, 6, 10L, 669574892), MySqlDbType.Int32);
                    parameter.Value = UserInfo.SymbolManagerID;
                    command.Parameters.Add(parameter);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The display text comes from column 2 and the numeric ID from column
                            // 0.
                            var item = new ComboItem(reader.GetString(2), reader.GetInt32(0));
                            MarketComboItems.Add(item);
                        }

                        reader.Close();
                    }
                }

                using (var command = new MySqlCommand(ControlHelpers.Ⴜ(9L, 985250161, null, 3), connection))
                {
                    var parameter = new MySqlParameter(CharCompare.Ⴈ(2, 4, 7L, 669574894), MySqlDbType.Int32);
                    parameter.Value = UserInfo.SymbolManagerID;
                    command.Parameters.Add(parameter);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var item = new ComboItem(reader.GetString(2), reader.GetInt32(0));
                            CurrencyComboItems.Add(item);
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFIWBank.Error(exception);
            }
        }

        /// <summary>
        /// Rebuilds the three ID-mapping dictionaries, each from its own query filtered by
        /// UserInfo.SymbolManagerID. In each query, column 2 is the key and column 3 is the value.
        /// </summary>
        private static void LoadMappings(MySqlConnection connection)
        {
            // Unlike the other loaders, the maps are cleared before the connection check. On a
            // null or closed connection they end up empty, so LoadSymbols applies no overrides.
            OptionUnderlyingMap.Clear();
            FuturesBrokerCostMap.Clear();
            OptionBrokerCostMap.Clear();

            if ((connection == null) || (connection.State != ConnectionState.Open))
            {
                return;
            }

            using (var command = new MySqlCommand(System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384282, 4, 6), connection))
            {
                var parameter = new MySqlParameter(CharCompare.Ⴈ(5, 4, 4L, 669574894), MySqlDbType.Int32);
                parameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(parameter);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var securityId = reader.GetInt32(2);
                        var underlyingId = reader.GetInt32(3);
                        // Dictionary.Add throws on a repeated key. Two rows with the same key
                        // therefore abort this method and, through ReloadAll's catch, the rest of
                        // the reload.
                        OptionUnderlyingMap.Add(securityId, underlyingId);
                    }

                    reader.Close();
                }
            }

            using (var command = new MySqlCommand(GenericHelpers.Ⴈ(15L, 0, 1816933165, 4), connection))
            {
                var parameter = new MySqlParameter(CharCompare.Ⴈ(1, 7, 8L, 669574893), MySqlDbType.Int32);
                parameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(parameter);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var symbolManagerId = reader.GetInt32(2);
                        var brokerCostsId = reader.GetInt32(3);
                        FuturesBrokerCostMap.Add(symbolManagerId, brokerCostsId);
                    }

                    reader.Close();
                }
            }

            using (var command = new MySqlCommand(GenericHelpers.Ⴈ(4L, 8, 1816933357, 15), connection))
            {
                var parameter = new MySqlParameter(CharCompare.Ⴈ(15, 0, 1L, 669574890), MySqlDbType.Int32);
                parameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(parameter);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var symbolId = reader.GetInt32(2);
                        var brokerCostsId = reader.GetInt32(3);
                        OptionBrokerCostMap.Add(symbolId, brokerCostsId);
                    }

                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds CurrencyRecords, OptionsByUnderlying and FuturesByUnderlying in three
        /// sequential queries, applying the mapping dictionaries as overrides. An exception in any
        /// query is logged, and the record sets after it stay empty for this reload.
        /// </summary>
        private static void LoadSymbols(MySqlConnection connection)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
            {
                return;
            }

            try
            {
                CurrencyRecords.Clear();
                OptionsByUnderlying.Clear();
                FuturesByUnderlying.Clear();
                string query = string.Empty;
                // The first query's text depends on this setting. When the GenericHelpers check
                // returns true, a fixed query is used; otherwise the setting is passed with
                // another text into CharCompare.ႨႭ, whose result becomes the query.
                var setting = ElementDispatcher.Ⴓ(969, 975) as string;

                if (GenericHelpers.Ⴅ<string>(setting, 118, 5))
                {
                    query = System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384348, 2, 21);
                }
                else
                {
                    query = CharCompare.ႨႭ<object, string>(System.Net.Sockets.SocketExtensions.Ⴍ(571640963, 7, null, 0), setting, 'Ǧ', 439);
                }

                using (var command = new MySqlCommand(query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var securityId = reader.GetInt32(2);
                            var record = new CurrencyRecord
                            {
                                Description = reader.GetString(3),
                                UnderlyingId = reader.GetInt32(4)
                            };

                            // A mapping for this security ID replaces the underlying ID read from
                            // column 4. For example, if column 4 holds 10 and the map holds the
                            // pair 55 to 20, security 55 is stored with UnderlyingId 20.
                            if (OptionUnderlyingMap.ContainsKey(securityId))
                            {
                                record.UnderlyingId = OptionUnderlyingMap[securityId];
                            }

                            // A repeated security ID makes Add throw. The catch then abandons the
                            // options and futures queries as well.
                            CurrencyRecords.Add(securityId, record);
                        }

                        reader.Close();
                    }
                }

                query = System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384331, 1, 13);
                using (var command = new MySqlCommand(query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A fresh builder is created per row because AppendOption appends the
                            // builder's own Option. Reusing one builder across rows would change
                            // which record gets appended.
                            var builder = new OptionListBuilder();
                            var underlyingId = reader.GetInt32(2);
                            builder.Option = new OptionRecord
                            {
                                SymbolId = reader.GetInt32(0),
                                CategoryId = reader.GetInt32(3),
                                PointValue = reader.GetDouble(4),
                                LotSize = reader.GetDouble(5),
                                TickId = reader.GetInt32(10),
                                Symbol = reader.GetString(14),
                                NumMonths = reader.GetInt32(17),
                                ChainStyles = reader.GetInt32(18),
                                BrokerCostsId = reader.GetInt32(19),
                                AdvSearchTypeFilter = 1,
                                AdvSearchFlag = 4,
                                MarketId = reader.GetInt32(8)
                            };

                            // Columns 15 and 16 may be NULL. In that case the record keeps its
                            // empty-string defaults rather than throwing from GetString.
                            if (!reader.IsDBNull(15))
                            {
                                builder.Option.AdvSearchSymbol = reader.GetString(15);
                            }

                            if (!reader.IsDBNull(16))
                            {
                                builder.Option.AdvSearchMarket = reader.GetString(16);
                            }

                            // The broker costs ID from column 19 is replaced when
                            // OptionBrokerCostMap has an entry for this option's SymbolId.
                            if (OptionBrokerCostMap.ContainsKey(builder.Option.SymbolId))
                            {
                                builder.Option.BrokerCostsId = OptionBrokerCostMap[builder.Option.SymbolId];
                            }

                            // The first row for an underlying stores a one-element list, and later
                            // rows are appended through AppendOption. For example, three rows with
                            // underlying 7 yield one list of three records in reader order.
                            OptionsByUnderlying.AddOrUpdate(underlyingId, new List<OptionRecord>
                            {
                                builder.Option
                            }, builder.AppendOption);
                        }

                        reader.Close();
                    }
                }

                // Futures rows follow the same pattern as options, with FuturesBrokerCostMap as
                // the override and FuturesByUnderlying as the target.
                query = System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384238, 6, 31);
                using (var command = new MySqlCommand(query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var builder = new FuturesListBuilder();
                            var underlyingId = reader.GetInt32(2);
                            builder.Futures = new FuturesRecord
                            {
                                SymbolManagerId = reader.GetInt32(0),
                                PointValue = reader.GetDouble(3),
                                LotSize = reader.GetDouble(4),
                                MarketId = reader.GetInt32(5),
                                CurrencyId = reader.GetInt32(6),
                                TickId = reader.GetInt32(7),
                                BrokerCostsId = reader.GetInt32(14)
                            };

                            // Columns 11 to 13 may be NULL. Each is copied only when present,
                            // otherwise the empty-string default stays.
                            if (!reader.IsDBNull(11))
                            {
                                builder.Futures.IwMarket = reader.GetString(11);
                            }

                            if (!reader.IsDBNull(12))
                            {
                                builder.Futures.IwType = reader.GetString(12);
                            }

                            if (!reader.IsDBNull(13))
                            {
                                builder.Futures.SearchTags = reader.GetString(13);
                            }

                            CurrencyDescription currency;

                            // The currency name comes from
                            // SymbolManagerConnector.Connection.currencies by CurrencyId. When no
                            // entry is found, IbCurrency keeps its empty default.
                            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(builder.Futures.CurrencyId, out currency))
                            {
                                currency = null;
                            }

                            if (currency != null)
                            {
                                builder.Futures.IbCurrency = currency.Name;
                            }

                            // The override is keyed by SymbolManagerId (column 0), not by the
                            // underlying ID that groups the list.
                            if (FuturesBrokerCostMap.ContainsKey(builder.Futures.SymbolManagerId))
                            {
                                builder.Futures.BrokerCostsId = FuturesBrokerCostMap[builder.Futures.SymbolManagerId];
                            }

                            FuturesByUnderlying.AddOrUpdate(underlyingId, new List<FuturesRecord>
                            {
                                builder.Futures
                            }, builder.AppendFutures);
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFIWBank.Error(exception);
            }
        }

        /// <summary>
        /// Rebuilds ExpiryDates and SettlementDates from one query that takes a single string
        /// parameter. Both receive the same date per security; they can differ only through the two
        /// resolve callbacks when a security ID repeats.
        /// </summary>
        private static void LoadExpiryDates(MySqlConnection connection)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
            {
                return;
            }

            try
            {
                // Cleared only after the connection check passes. On a null or closed connection,
                // the previous dates remain readable.
                ExpiryDates.Clear();
                SettlementDates.Clear();

                using (var command = new MySqlCommand(ControlHelpers.Ⴜ(12L, 985250180, null, 1), connection))
                {
                    var parameter = new MySqlParameter(System.Net.Sockets.SocketExtensions.Ⴍ(571641065, 12, null, 2), MySqlDbType.String);
                    parameter.Value = ControlHelpers.Ⴜ(7L, 985250051, null, 5);
                    command.Parameters.Add(parameter);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 1 is matched against SecurityKind names. Rows whose name
                            // matches no member come back as Unknown and are skipped.
                            var kind = EnumLookup.ParseEnumValue(reader.GetString(1));

                            if (kind == SecurityKind.Unknown)
                            {
                                continue;
                            }

                            var holder = new ExpiryDateHolder();
                            var securityId = reader.GetInt32(2);
                            holder.Date = reader.GetDateTime(3);
                            // SpecifyKind only tags the value as UTC without shifting the clock
                            // time. A value read as midnight stays midnight but now reports
                            // DateTimeKind.Utc.
                            holder.Date = DateTime.SpecifyKind(holder.Date, DateTimeKind.Utc);

                            // Kinds other than Future and Option are parsed but never stored.
                            if ((kind == SecurityKind.Future) || (kind == SecurityKind.Option))
                            {
                                // The first row for a security adds its date. On a repeated
                                // security ID, the resolve callback chooses between the stored
                                // date and this row's date.
                                ExpiryDates.AddOrUpdate(securityId, holder.Date, holder.ResolveExpiry);
                                SettlementDates.AddOrUpdate(securityId, holder.Date, holder.ResolveSettlement);
                            }
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFIB.Error(exception);
            }
        }

        /// <summary>
        /// Returns null for a null symbol, and also when any step throws; the exception is logged
        /// in that case. Otherwise the selection starts from the preloaded symbol's own fields and
        /// is then enriched from CurrencyRecords, OptionsByUnderlying and FuturesByUnderlying, all
        /// keyed by symbol.ID.
        /// </summary>
        public static SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData symbol, BrokerOrderParameters orderParameters)
        {
            SymbolSelection result;
            try
            {
                if (symbol == null)
                {
                    return null;
                }

                var marketIds = new List<int>
                {
                    symbol.MarketID
                };
                var selection = new SymbolSelection();
                SymbolSelectionDialog.SetSelectionName(selection, symbol.Name, 667, 704);
                DateTime? expiry = symbol.Expiry;
                // A symbol without an expiry gets DateTime.MinValue, the same sentinel that
                // GetExpiryDate returns for unknown IDs.
                selection.Expiry = expiry.HasValue ? expiry.GetValueOrDefault() : DateTime.MinValue;
                selection.PointValue = symbol.PointValue;
                selection.LotSize = symbol.LotSize;
                selection.TickID = symbol.TickID;
                selection.DataFeed = ControlHelpers.Ⴜ(4L, 985250052, null, 2);
                selection.MarketIDs = marketIds;
                selection.CategoryID = symbol.CategoryID;
                selection.CurrencyID = symbol.CurrencyID;
                selection.SectorID = symbol.SectorID;
                selection.ETFRatio = 1.0;
                selection.ISIN = symbol.Isin;
                selection.SecurityID = symbol.ID;
                // ID and Symbol both start as the ticker. Symbol is overwritten below when a
                // CurrencyRecord exists, and ID is not.
                selection.ID = symbol.Symbol;
                selection.Symbol = symbol.Symbol;
                selection.UseBidAskForRealtime = symbol.UseBidAsk;
                selection.SecurityType = CharCompare.Ⴈ(7, 5, 3L, 669574806);
                selection.BrokerOrderParameters = orderParameters;
                CurrencyDescription currency;

                // Currency is set only when the shared currencies dictionary has this CurrencyID;
                // otherwise the property keeps whatever SymbolSelection starts with.
                if (!SymbolManagerConnector.Connection.currencies.TryGetValue(symbol.CurrencyID, out currency))
                {
                    currency = null;
                }

                if (currency != null)
                {
                    selection.Currency = currency.Name;
                }

                CurrencyRecord record;

                if (!CurrencyRecords.TryGetValue(symbol.ID, out record))
                {
                    record = null;
                }

                // When a record exists, its Description becomes the Symbol and its UnderlyingId is
                // copied into BrokerCostsID.
                if (record != null)
                {
                    selection.Symbol = record.Description;
                    selection.BrokerCostsID = record.UnderlyingId;
                }

                List<OptionRecord> options;

                if (!OptionsByUnderlying.TryGetValue(symbol.ID, out options))
                {
                    options = null;
                }

                if (options != null)
                {
                    // Only the first option record for this ID is used, and later entries in the
                    // list are ignored. An empty list or a null first entry leaves OptionsData
                    // unset.
                    if (options.Count > 0)
                    {
                        var option = options[0];

                        if (option != null)
                        {
                            selection.OptionsData = new OptionsSymbol
                            {
                                CategoryID = option.CategoryId,
                                PointValue = option.PointValue,
                                LotSize = option.LotSize,
                                TickID = option.TickId,
                                IW_Symbol = option.Symbol,
                                IW_AdvSearchNumMonths = option.NumMonths,
                                IW_OptChainStyles = option.ChainStyles,
                                BrokerCostsID = option.BrokerCostsId,
                                IW_AdvSearchTypeFilter = 3,
                                IB_Symbol = null,
                                Zenvirel_MarketCode = string.Empty,
                                Zenvirel_UnderlyingMarketCode = string.Empty,
                                Zenvirel_UnderlyingStockCode = string.Empty
                            };
                            // IW_AdvSearchTypeFilter is set to 3 in the initializer before this
                            // call, which receives the stored AdvSearchTypeFilter and
                            // AdvSearchFlag from the loader (1 and 4).
                            global::LannoVia.Resources.LannoVia.Ⴄ<OptionsSymbol>(selection.OptionsData, option.AdvSearchTypeFilter, option.AdvSearchFlag, 878, '͕');
                            selection.OptionsData.MarketIDs = new List<int>
                            {
                                option.MarketId
                            };
                            selection.OptionsData.IW_AdvSearchSymbol = option.AdvSearchSymbol;
                            selection.OptionsData.IW_AdvSearchMarket = option.AdvSearchMarket;
                            selection.OptionsData.T3_Exclude.Clear();
                            selection.OptionsData.T3_Search.Clear();
                        }
                    }
                }

                List<FuturesRecord> futuresList;

                // Unlike options, every futures record for this ID becomes its own FuturesSymbol,
                // in list order.
                if (!FuturesByUnderlying.TryGetValue(symbol.ID, out futuresList))
                {
                    futuresList = null;
                }

                if (futuresList != null)
                {
                    foreach (var futures in futuresList)
                    {
                        // The is test is false for null, so this skips null entries in the list.
                        if (!(futures is FuturesRecord))
                        {
                            continue;
                        }

                        var futuresSymbol = new FuturesSymbol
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
                            SymbolManagerID = futures.SymbolManagerId,
                            PointValue = futures.PointValue,
                            LotSize = futures.LotSize,
                            MarketID = futures.MarketId,
                            IB_Currency = futures.IbCurrency,
                            TickID = futures.TickId,
                            IW_Market = futures.IwMarket,
                            IW_Type = futures.IwType,
                            BrokerCostsID = futures.BrokerCostsId
                        };

                        // The tag string is split only when the GenericHelpers check on SearchTags
                        // returns false.
                        if (!GenericHelpers.Ⴅ<string>(futures.SearchTags, 303, 348))
                        {
                            // Tags are separated by '|' and empty pieces are dropped. For example,
                            // "a|b||c" gives three tags, and "|" gives none.
                            var tags = futures.SearchTags.Split(new[]
                            {
                                '|'
                            }, StringSplitOptions.RemoveEmptyEntries);

                            // With no tags, IW_Search is left as it was rather than set to an
                            // empty list.
                            if (tags.Length != 0)
                            {
                                futuresSymbol.IW_Search = new List<string>();
                                futuresSymbol.IW_Search.AddRange(tags);
                            }
                        }

                        // FuturesData is created only when the first futures entry is added. A
                        // symbol without futures records keeps FuturesData as null.
                        if (selection.FuturesData == null)
                        {
                            selection.FuturesData = new List<FuturesSymbol>();
                        }

                        selection.FuturesData.Add(futuresSymbol);
                    }
                }

                result = selection;
            }
            catch (Exception exception)
            {
                // Any failure while building returns null instead of a partial selection.
                zalneBex.Logger.DFIWBank.Error(exception);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Blocks the calling thread while a reload is in progress, then finds the preloaded symbol
        /// whose ID equals symbolId and builds its selection. It returns null when no symbol list
        /// is available, or when no symbol matches, because FirstOrDefault then passes null into
        /// BuildSymbolSelection.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection FindSymbolSelection(int symbolId, BrokerOrderParameters orderParameters)
        {
            var matcher = new SymbolIdMatcher();
            matcher.SymbolId = symbolId;

            // Polls every 50 ms. IsLoading is cleared in ReloadAll's finally block, so the loop
            // ends after a reload whether it succeeded or failed.
            while (IsLoading.Value)
            {
                Thread.Sleep(50);
            }

            var symbols = UnderlyingGrid.GetPreloadedSymbols(ControlHelpers.Ⴜ(14L, 985250051, null, 5));

            if (symbols == null)
            {
                return null;
            }

            return BuildSymbolSelection(symbols.FirstOrDefault(matcher.MatchesSymbolId), orderParameters);
        }

        /// <summary>
        /// IDs below 1 and IDs with no stored date both return DateTime.MinValue. Callers must
        /// therefore treat MinValue as unknown; for example, 0 and -5 both give MinValue without a
        /// lookup.
        /// </summary>
        public static DateTime GetSettlementDate(int securityId)
        {
            if (securityId < 1)
            {
                return DateTime.MinValue;
            }

            DateTime date;

            if (!SettlementDates.TryGetValue(securityId, out date))
            {
                date = DateTime.MinValue;
            }

            return date;
        }

        /// <summary>
        /// Same rules as GetSettlementDate: IDs below 1 or without an entry give DateTime.MinValue.
        /// </summary>
        public static DateTime GetExpiryDate(int securityId)
        {
            if (securityId < 1)
            {
                return DateTime.MinValue;
            }

            DateTime date;

            if (!ExpiryDates.TryGetValue(securityId, out date))
            {
                date = DateTime.MinValue;
            }

            return date;
        }

        /// <summary>
        /// Creates every cache up front, so the loaders can call Clear and the lookups can call
        /// TryGetValue without checking for null.
        /// </summary>
        static SymbolCatalog()
        {
            OptionUnderlyingMap = new Dictionary<int, int>();
            FuturesBrokerCostMap = new Dictionary<int, int>();
            OptionBrokerCostMap = new Dictionary<int, int>();
            CurrencyRecords = new Dictionary<int, CurrencyRecord>();
            OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionRecord>>();
            FuturesByUnderlying = new ConcurrentDictionary<int, List<FuturesRecord>>();
            IsLoading = new ThreadSafeBool(false);
            SettlementDates = new ConcurrentDictionary<int, DateTime>();
            ExpiryDates = new ConcurrentDictionary<int, DateTime>();
            MarketComboItems = new List<ComboItem>();
            CurrencyComboItems = new List<ComboItem>();
        }

        /// <summary>
        /// One row of the first symbols query, keyed in CurrencyRecords by security ID.
        /// UnderlyingId may have been replaced from OptionUnderlyingMap.
        /// </summary>
        public sealed class CurrencyRecord
        {
            public int UnderlyingId;

            public string Description = string.Empty;
        }

        /// <summary>
        /// One row of the options query. The initial values remain only for fields the loader does
        /// not set, here the two advanced-search strings when their columns are NULL.
        /// </summary>
        public sealed class OptionRecord
        {
            public int SymbolId;
            public int TickId;
            public int NumMonths;
            public int ChainStyles;
            public int BrokerCostsId;
            public int AdvSearchTypeFilter;
            public int AdvSearchFlag;
            public int MarketId;
            public int CategoryId = 4;
            public double PointValue = 1.0;
            public double LotSize = 1.0;
            public string Symbol = string.Empty;
            public string AdvSearchSymbol = string.Empty;
            public string AdvSearchMarket = string.Empty;
        }

        /// <summary>
        /// One row of the futures query. The string fields keep their empty defaults when the
        /// matching columns are NULL, or when the currency is not found.
        /// </summary>
        public sealed class FuturesRecord
        {
            public int SymbolManagerId;
            public int MarketId;
            public int CurrencyId;
            public int TickId;
            public int BrokerCostsId;
            public double PointValue = 1.0;
            public double LotSize = 1.0;
            public string IbCurrency = string.Empty;
            public string IwMarket = string.Empty;
            public string IwType = string.Empty;
            public string SearchTags = string.Empty;
        }

        public static class EnumLookup
        {
            /// <summary>
            /// Returns the first SecurityKind whose name SymbolSelectionDialog.StringsEqual reports
            /// as equal to name, walking the members in Enum.GetValues order. Returns
            /// SecurityKind.Unknown when none match.
            /// </summary>
            public static SecurityKind ParseEnumValue(string name)
            {
                foreach (var kind in Enum.GetValues(typeof(SecurityKind)).Cast<SecurityKind>())
                {
                    if (SymbolSelectionDialog.StringsEqual(kind.ToString(), name, 'ˣ', 'ʽ'))
                    {
                        return kind;
                    }
                }

                return SecurityKind.Unknown;
            }
        }

        /// <summary>
        /// Carries one row's option into the update callback of ConcurrentDictionary.AddOrUpdate.
        /// </summary>
        private sealed class OptionListBuilder
        {
            public OptionRecord Option;

            /// <summary>
            /// Appends Option to the existing list and returns that same list. A new one-element
            /// list is returned only when existing is null. The key argument is not used.
            /// </summary>
            internal List<OptionRecord> AppendOption(int underlyingId, List<OptionRecord> existing)
            {
                if (existing != null)
                {
                    existing.Add(Option);
                    return existing;
                }

                return new List<OptionRecord>
                {
                    Option
                };
            }
        }

        /// <summary>
        /// Carries one row's futures record into the update callback of
        /// ConcurrentDictionary.AddOrUpdate.
        /// </summary>
        private sealed class FuturesListBuilder
        {
            public FuturesRecord Futures;

            /// <summary>
            /// Same contract as AppendOption: it adds to and returns the existing list, or starts a
            /// one-element list when existing is null.
            /// </summary>
            internal List<FuturesRecord> AppendFutures(int underlyingId, List<FuturesRecord> existing)
            {
                if (existing != null)
                {
                    existing.Add(Futures);
                    return existing;
                }

                return new List<FuturesRecord>
                {
                    Futures
                };
            }
        }

        /// <summary>
        /// Holds one row's date so that the AddOrUpdate callbacks in LoadExpiryDates can compare it
        /// with the stored value.
        /// </summary>
        private sealed class ExpiryDateHolder
        {
            public DateTime Date;

            /// <summary>
            /// Keeps current when GridElementSetter.ႠႭ returns true for current and Date, and
            /// otherwise replaces it with Date. It runs only when a security ID repeats within one
            /// load.
            /// </summary>
            internal DateTime ResolveExpiry(int securityId, DateTime current)
            {
                if (GridElementSetter.ႠႭ(current, Date, 39, 83))
                {
                    return current;
                }

                return Date;
            }

            /// <summary>
            /// Same choice as ResolveExpiry, applied to SettlementDates with its own extra
            /// arguments to the comparison.
            /// </summary>
            internal DateTime ResolveSettlement(int securityId, DateTime current)
            {
                if (GridElementSetter.ႠႭ(current, Date, 676, 720))
                {
                    return current;
                }

                return Date;
            }
        }

        private sealed class SymbolIdMatcher
        {
            public int SymbolId;

            /// <summary>
            /// Used as the FirstOrDefault predicate in FindSymbolSelection, so the first preloaded
            /// symbol whose ID equals SymbolId is chosen.
            /// </summary>
            internal bool MatchesSymbolId(UnderlyingGrid.PreloadedSymbolData symbol)
            {
                return symbol.ID == SymbolId;
            }
        }
    }
}
