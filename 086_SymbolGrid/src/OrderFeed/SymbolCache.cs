/*
 * Loads symbol, option and future metadata from a MySQL database into static in-memory tables,
 * then builds SymbolSelection objects from preloaded grid rows on request. Refresh opens one
 * connection and runs the loaders in order. The combo lists and the three id maps are filled
 * first, because BuildSymbolData reads those maps to override broker cost ids while it fills
 * CachedSymbols, OptionsByUnderlying and FuturesByUnderlying. IsLoading stays true for the whole
 * refresh, and FindSymbolSelection polls it so lookups wait until the tables are rebuilt.
 * BuildSymbolSelection then joins a grid row with these tables by security id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace OrderFeed
{
    /// <summary>
    /// All state is held in public static fields, so every caller shares one cache, and each
    /// Refresh clears and rebuilds it.
    /// </summary>
    internal static class SymbolCache
    {
        public sealed class SelectionContext
        {
            public BrokerOrderParameters BrokerParameters;
            public int ContextId;
        }

        /// <summary>
        /// Per-security overlay that BuildSymbolSelection applies on top of the grid row's symbol
        /// text and broker cost id.
        /// </summary>
        public sealed class CachedSymbol
        {
            /// <summary>
            /// Taken from the query's fifth column, unless OptionIdMap holds an entry for the
            /// security id.
            /// </summary>
            public int BrokerCostsID;
            public string Symbol = string.Empty;
        }

        /// <summary>
        /// One option row from the database, stored in a list under its underlying security id.
        /// BuildSymbolSelection reads only the first record of each list.
        /// </summary>
        public sealed class OptionRecord
        {
            public int OptionID;
            public int MarketID;
            public int TickID;
            public int ContractID;
            public int BrokerCostsID;
            public int CategoryID = 4;
            public double PointValue = 1;
            public double LotSize = 1;
            public OptionClass OptionClass = OptionClass.European;
            public OptionCalcMethod CalcMethod = OptionCalcMethod.HestonNandi2000;
            /// <summary>
            /// Filled by ParseUnderlyingNames from a pipe-separated column; it stays empty when
            /// that column is NULL.
            /// </summary>
            public List<string> UnderlyingNames = new List<string>();
        }

        /// <summary>
        /// One future row, grouped under its underlying security id. Unlike options, every record
        /// in the list becomes its own FuturesSymbol.
        /// </summary>
        public sealed class FutureRecord
        {
            public int SymbolManagerID;
            public int MarketID;
            public int ContractID;
            public int TickID;
            public int BrokerCostsID;
            public double PointValue = 1;
            public double LotSize = 1;
            /// <summary>
            /// Resolved from Connection.currencies using ContractID as the key. It stays empty when
            /// no description is found.
            /// </summary>
            public string Currency = string.Empty;
            public string GroupName = string.Empty;
        }

        /// <summary>
        /// Carries the id to look for, so that MatchesId can be passed as the predicate to
        /// FirstOrDefault in FindSymbolSelection.
        /// </summary>
        private sealed class SymbolIdMatcher
        {
            public int TargetId;

            internal bool MatchesId(UnderlyingGrid.PreloadedSymbolData row)
            {
                return row.ID == TargetId;
            }
        }

        /// <summary>
        /// Three display names, read once when the class is initialised.
        /// </summary>
        public static string[] SourceNames =
        {
            Obbeno.Resources.Obbeno.GetSourceName1(),
            Obbeno.Resources.Obbeno.GetSourceName2(),
            Obbeno.Resources.Obbeno.GetSourceName3()
        };
        /// <summary>
        /// Plain lists, not concurrent ones. BuildComboLists clears them and then refills them row
        /// by row.
        /// </summary>
        public static List<ComboItem> FuturesComboItems = new List<ComboItem>();
        public static List<ComboItem> CurrencyComboItems = new List<ComboItem>();
        /// <summary>
        /// Maps column 2 to column 3 of a query filtered by UserInfo.SymbolManagerID.
        /// BuildSymbolData uses it to replace CachedSymbol.BrokerCostsID, keyed by security id.
        /// </summary>
        public static ConcurrentDictionary<int, int> OptionIdMap = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Keyed by FutureRecord.SymbolManagerID. A hit replaces that future's BrokerCostsID.
        /// </summary>
        public static ConcurrentDictionary<int, int> FutureIdMap = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Keyed by OptionRecord.OptionID. A hit replaces that option's BrokerCostsID.
        /// </summary>
        public static ConcurrentDictionary<int, int> ContractIdMap = new ConcurrentDictionary<int, int>();
        public static ConcurrentDictionary<int, CachedSymbol> CachedSymbols = new ConcurrentDictionary<int, CachedSymbol>();
        /// <summary>
        /// Key is the security id from column 2. The value collects every option row that has that
        /// id, in reader order.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionRecord>>();
        public static ConcurrentDictionary<int, List<FutureRecord>> FuturesByUnderlying = new ConcurrentDictionary<int, List<FutureRecord>>();
        /// <summary>
        /// Set only by Refresh. FindSymbolSelection sleeps in 50 ms steps while it is true.
        /// </summary>
        public static readonly ThreadSafeBool IsLoading = new ThreadSafeBool(false);

        /// <summary>
        /// Read by GetOptionExpiry and GetFutureExpiry. Nothing in this class fills these two maps.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> OptionExpiries = new ConcurrentDictionary<int, DateTime>();
        public static readonly ConcurrentDictionary<int, DateTime> FutureExpiries = new ConcurrentDictionary<int, DateTime>();

        /// <summary>
        /// Loads all lookup lists and symbol data from the database.
        /// Run it once and all should be ready to fetch data.
        /// </summary>
        public static void Refresh(bool force = false)
        {
            // This is raised before the connection opens, so callers of FindSymbolSelection wait
            // even while the connect step is running.
            IsLoading.Value = true;

            // If OpenConnection returns something that is not a MySqlConnection, cnn is null. Each
            // Build method then returns at once, because cnn?.State is null and null does not
            // equal Open.
            using (MySqlConnection cnn = Guard.OpenConnection(Connection.ForcedDBPermissions.None, Guard.DecodeString(1704879387, typeof(Obbeno.Obbeno.OptionChainLoader), null, 4), 0L, 506, 474) as MySqlConnection)
            {
                try
                {
                    // Only a forced refresh calls PrepareConnection on the connection before
                    // loading.
                    if (force)
                        Obbeno.Properties.Resources.PrepareConnection(cnn, 15, 98);

                    // The Build methods log their own exceptions and return, so a failure in one
                    // does not stop the later steps. Only exceptions from the two calls below
                    // reach the catch here.
                    BuildComboLists(cnn);
                    SymbolDetailsPanel.ReadConnectionDefaults(cnn, true, Guard.DecodeString(1704879390, typeof(ColorHelper), null, 4), 362, 322);
                    Guard.LoadReferenceData(cnn, PriceQuote.DecodeString(1267797805, 5, 8), PriceQuote.DecodeString(1267797790, 3, 6), PriceQuote.DecodeString(1267797761, 1, 7), 549, 513);
                    // This must run before BuildSymbolData, which looks up OptionIdMap,
                    // FutureIdMap and ContractIdMap while it reads its rows.
                    BuildIdMaps(cnn);
                    BuildSymbolData(cnn);
                }
                catch (Exception ex)
                {
                    // An exception from ReadConnectionDefaults or LoadReferenceData skips every
                    // remaining step and leaves the tables as they were after the last completed
                    // step.
                    Logger.DFObbeno.Error(ex);
                }
                finally
                {
                    // Cleared in finally, so waiting lookups resume even after a failure.
                    // cnn?.Close covers the case where the connection came back null.
                    IsLoading.Value = false;
                    cnn?.Close();
                }
            }
        }

        private static void BuildComboLists(MySqlConnection cnn)
        {
            // The check also returns early when the connection is null.
            if (cnn?.State != ConnectionState.Open)
                return;

            try
            {
                // Both lists are emptied before the queries run. If the first query throws, both
                // stay empty, or partly filled, until the next refresh.
                FuturesComboItems.Clear();
                CurrencyComboItems.Clear();

                using (DbCommand cmd1 = new MySqlCommand(SymbolDetailsPanel.DecodeString(null, 769081349, 1, 17), cnn))
                {
                    // Each query is restricted to the current user's SymbolManagerID.
                    cmd1.Parameters.Add(new MySqlParameter(Guard.DecodeString(1704879407, typeof(SymbolSelectionForm.ShowOnlyPredefinedState), null, 0), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (DbDataReader reader = cmd1.ExecuteReader())
                    {
                        // Each ComboItem takes its text from column 2 and its integer value from
                        // column 0.
                        while (reader.Read())
                            FuturesComboItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));

                        reader.Close();
                    }
                }

                using (DbCommand cmd2 = new MySqlCommand(PriceQuote.DecodeString(1267797878, 6, 12), cnn))
                {
                    cmd2.Parameters.Add(new MySqlParameter(Guard.DecodeString(1704879404, typeof(FeedSession.RecordParser), null, 3), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (DbDataReader reader = cmd2.ExecuteReader())
                    {
                        while (reader.Read())
                            CurrencyComboItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));

                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
        }

        /// <summary>
        /// Fills the three id maps from three queries of the same shape, each filtered by
        /// UserInfo.SymbolManagerID. Column 2 is the key and column 3 the value.
        /// </summary>
        private static void BuildIdMaps(MySqlConnection cnn)
        {
            if (cnn?.State != ConnectionState.Open)
                return;

            try
            {
                // The maps are cleared first, so ids that are gone from the database do not
                // survive a refresh.
                OptionIdMap.Clear();
                FutureIdMap.Clear();
                ContractIdMap.Clear();

                using (DbCommand cmd1 = new MySqlCommand(BrokerSymbolSelectionWindow.ResolveCachedStringB(6, '_', 275942134), cnn))
                {
                    cmd1.Parameters.Add(new MySqlParameter(Guard.DecodeString(1704879399, typeof(Obbeno.Obbeno.ChainRequest), null, 8), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (DbDataReader reader = cmd1.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(2);
                            int value = reader.GetInt32(3);
                            // The update delegate returns the new value, so the last row wins on a
                            // duplicate key. For example, rows (7, 100) and then (7, 200) leave
                            // OptionIdMap[7] = 200.
                            OptionIdMap.AddOrUpdate(id, value, (key, oldValue) => value);
                        }

                        reader.Close();
                    }
                }

                using (DbCommand cmd2 = new MySqlCommand(BrokerSymbolSelectionWindow.ResolveCachedStringB(5, 'C', 275941953), cnn))
                {
                    cmd2.Parameters.Add(new MySqlParameter(Guard.DecodeString(1704879400, typeof(MarketOrderForm), null, 7), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (DbDataReader reader = cmd2.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(2);
                            int value = reader.GetInt32(3);
                            FutureIdMap.AddOrUpdate(id, value, (key, oldValue) => value);
                        }

                        reader.Close();
                    }
                }

                using (DbCommand cmd3 = new MySqlCommand(SymbolDetailsPanel.DecodeString(null, 769081445, 4, 29), cnn))
                {
                    cmd3.Parameters.Add(new MySqlParameter(Guard.DecodeString(1704879404, typeof(SharedHelpers), null, 3), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (DbDataReader reader = cmd3.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(2);
                            int value = reader.GetInt32(3);
                            ContractIdMap.AddOrUpdate(id, value, (key, oldValue) => value);
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
        }

        /// <summary>
        /// Fills the three symbol tables. It relies on the id maps that BuildIdMaps has already
        /// filled, and on Connection.currencies for future currencies.
        /// </summary>
        private static void BuildSymbolData(MySqlConnection cnn)
        {
            if (cnn?.State != ConnectionState.Open)
                return;

            try
            {
                // Cleared together at the start. An exception partway through leaves only the rows
                // read before it.
                CachedSymbols.Clear();
                OptionsByUnderlying.Clear();
                FuturesByUnderlying.Clear();

                string prefix = PriceQuote.ResolveFilterText('Ð', 130);
                // The command text depends on the filter: an empty or null prefix selects one
                // fixed command, and any other prefix is formatted into the second one.
                string sqlString = string.IsNullOrEmpty(prefix)
                    ? PriceQuote.DecodeString(1267797944, 5, 8)
                    : string.Format(SymbolDetailsPanel.DecodeString(null, 769081470, 6, 9), prefix);

                using (DbCommand cmd1 = new MySqlCommand(sqlString, cnn))
                {
                    using (DbDataReader reader = cmd1.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 2 is the security id used as the key. Columns 3 and 4 give
                            // the symbol text and the default broker cost id.
                            int securityID = reader.GetInt32(2);
                            CachedSymbol cached = new CachedSymbol
                            {
                                Symbol = reader.GetString(3),
                                BrokerCostsID = reader.GetInt32(4)
                            };

                            // An OptionIdMap entry for this security id takes precedence over
                            // column 4.
                            if (OptionIdMap.TryGetValue(securityID, out int brokerCostsID))
                                cached.BrokerCostsID = brokerCostsID;

                            // A repeated security id replaces the earlier entry, so the last row
                            // read wins.
                            CachedSymbols.AddOrUpdate(securityID, cached, (key, oldValue) => cached);
                        }

                        reader.Close();
                    }
                }

                using (DbCommand cmd2 = new MySqlCommand(BrokerSymbolSelectionWindow.ResolveCachedStringB(6, '>', 275942036), cnn))
                {
                    using (DbDataReader reader = cmd2.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Options are grouped by the underlying security id in column 2.
                            // OptionID comes from column 0, and the broker cost id defaults to
                            // column 15.
                            int securityID = reader.GetInt32(2);
                            OptionRecord option = new OptionRecord
                            {
                                OptionID = reader.GetInt32(0),
                                CategoryID = reader.GetInt32(3),
                                PointValue = reader.GetDouble(4),
                                LotSize = reader.GetDouble(5),
                                OptionClass = OptionClass.European,
                                CalcMethod = OptionCalcMethod.HestonNandi2000,
                                MarketID = reader.GetInt32(8),
                                ContractID = reader.GetInt32(9),
                                TickID = reader.GetInt32(10),
                                BrokerCostsID = reader.GetInt32(15)
                            };

                            // Column 14 may be NULL. In that case UnderlyingNames keeps its empty
                            // list.
                            if (!reader.IsDBNull(14))
                                ParseUnderlyingNames(reader.GetString(14), ref option.UnderlyingNames);

                            // ContractIdMap is looked up by OptionID, not by the security id. A
                            // hit overrides column 15.
                            if (ContractIdMap.TryGetValue(option.OptionID, out int brokerCostsID))
                                option.BrokerCostsID = brokerCostsID;

                            // The first row for a security id stores a one-element list. Later
                            // rows fall into the update delegate, which appends to the existing
                            // list, so record order follows reader order.
                            OptionsByUnderlying.AddOrUpdate(
                                securityID,
                                new List<OptionRecord> { option },
                                (key, oldValue) =>
                                {
                                    // This covers a null list stored under the key, by starting a
                                    // fresh list in its place.
                                    if (oldValue == null)
                                        return new List<OptionRecord> { option };

                                    oldValue.Add(option);
                                    return oldValue;
                                });
                        }

                        reader.Close();
                    }
                }

                using (DbCommand cmd3 = new MySqlCommand(Guard.DecodeString(1704879410, typeof(SymbolIdMatcher), null, 6), cnn))
                {
                    using (DbDataReader reader = cmd3.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Futures are grouped like options, by the security id in column 2.
                            // SymbolManagerID comes from column 0, and the broker cost id defaults
                            // to column 12.
                            int securityID = reader.GetInt32(2);
                            FutureRecord future = new FutureRecord
                            {
                                SymbolManagerID = reader.GetInt32(0),
                                PointValue = reader.GetDouble(3),
                                LotSize = reader.GetDouble(4),
                                MarketID = reader.GetInt32(5),
                                ContractID = reader.GetInt32(6),
                                TickID = reader.GetInt32(7),
                                BrokerCostsID = reader.GetInt32(12)
                            };

                            // Column 11 may be NULL. GroupName then stays the empty string.
                            if (!reader.IsDBNull(11))
                                future.GroupName = reader.GetString(11);

                            // A missing currency entry, or a null one, leaves Currency as the
                            // empty string.
                            if (Connection.currencies.TryGetValue(future.ContractID, out CurrencyDescription currency) && currency != null)
                                future.Currency = currency.Name;

                            // FutureIdMap is keyed by this future's SymbolManagerID, and a hit
                            // overrides column 12.
                            if (FutureIdMap.TryGetValue(future.SymbolManagerID, out int brokerCostsID))
                                future.BrokerCostsID = brokerCostsID;

                            // Appends to the list for this security id in the same way as the
                            // options table. Each record is later turned into one FuturesSymbol.
                            FuturesByUnderlying.AddOrUpdate(
                                securityID,
                                new List<FutureRecord> { future },
                                (key, oldValue) =>
                                {
                                    if (oldValue == null)
                                        return new List<FutureRecord> { future };

                                    oldValue.Add(future);
                                    return oldValue;
                                });
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
        }

        /// <summary>
        /// Splits b on '|' and refills f with the trimmed, non-empty parts. For example, "A | B||
        /// |C " gives A, B, C. RemoveEmptyEntries drops the empty string between the two pipes, and
        /// the check below drops the part that is only spaces.
        /// </summary>
        private static void ParseUnderlyingNames(string b, ref List<string> f)
        {
            // A null list is left untouched and nothing is parsed.
            if (f == null) return;
            // Earlier contents are discarded, so the list holds only the names from b.
            f.Clear();
            string[] array = b.Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            while (i < array.Length)
            {
                string text = array[i].Trim();
                if (!string.IsNullOrEmpty(text))
                    f.Add(text);

                i++;
            }
        }

        /// <summary>
        /// Builds a SymbolSelection from a grid row, overlaid with the cache tables by row.ID. Any
        /// exception is logged and returns null, so a caller never receives a partly built object.
        /// </summary>
        public static SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData row, BrokerOrderParameters brokerOrderParameters)
        {
            SymbolSelection selectedSymbol = null;
            try
            {
                // A null row returns null. FindSymbolSelection passes null when no row matches its
                // id.
                if (row == null)
                    return null;

                // Base values come from the grid row. A null Expiry becomes DateTime.MinValue, and
                // ETFRatio is always 1.
                selectedSymbol = new SymbolSelection
                {
                    DataFeed = DataFeed.Resources.Resources.DF_Obbeno_Code,
                    Symbol = row.Symbol,
                    ID = row.Symbol,
                    Name = row.Name,
                    Expiry = row.Expiry ?? DateTime.MinValue,
                    PointValue = row.PointValue,
                    LotSize = row.LotSize,
                    TickID = row.TickID,
                    MarketIDs = new List<int> {row.MarketID},
                    CategoryID = row.CategoryID,
                    CurrencyID = row.CurrencyID,
                    SectorID = row.SectorID,
                    ETFRatio = 1,
                    SecurityID = row.ID,
                    ISIN = row.Isin,
                    UseBidAskForRealtime = row.UseBidAsk,
                    _TotalReturn = row.TotalReturn
                };

                selectedSymbol.BrokerOrderParameters = brokerOrderParameters;

                // The cached symbol text and broker cost id replace those from the row when the
                // security id is in CachedSymbols.
                if (CachedSymbols.TryGetValue(row.ID, out CachedSymbol cached) && cached != null)
                {
                    selectedSymbol.Symbol = cached.Symbol;
                    selectedSymbol.BrokerCostsID = cached.BrokerCostsID;
                }

                // Only the first option record feeds OptionsData. Further records under the same
                // id are ignored. When there is no list, or its first entry is null, OptionsData
                // is not set here.
                if (OptionsByUnderlying.TryGetValue(row.ID, out List<OptionRecord> optionsData)
                    && optionsData != null && optionsData.Count > 0 && optionsData[0] != null)
                {
                    OptionRecord optionsDataFirst = optionsData[0];
                    selectedSymbol.OptionsData = new OptionsSymbol
                    {
                        CategoryID = optionsDataFirst.CategoryID,
                        IB_Symbol = null,
                        IW_Symbol = string.Empty,
                        IW_AdvSearchMarket = string.Empty,
                        IW_AdvSearchNumMonths = -1,
                        IW_AdvSearchSubtype = 0,
                        IW_AdvSearchSymbol = string.Empty,
                        IW_AdvSearchType = 0,
                        IW_AdvSearchTypeFilter = 0,
                        IW_OptChainStyles = 0,
                        Zenvirel_MarketCode = string.Empty,
                        Zenvirel_UnderlyingMarketCode = string.Empty,
                        Zenvirel_UnderlyingStockCode = string.Empty
                    };
                    // Both collections are cleared before the option fields are copied in.
                    selectedSymbol.OptionsData.T3_Exclude.Clear();
                    selectedSymbol.OptionsData.T3_Search.Clear();
                    selectedSymbol.OptionsData.PointValue = optionsDataFirst.PointValue;
                    selectedSymbol.OptionsData.LotSize = optionsDataFirst.LotSize;
                    selectedSymbol.OptionsData.MarketIDs = new List<int> { optionsDataFirst.MarketID };
                    selectedSymbol.OptionsData.TickID = optionsDataFirst.TickID;
                    // Receives the record's UnderlyingNames list as parsed by
                    // ParseUnderlyingNames.
                    selectedSymbol.OptionsData.T3_Underlying = optionsDataFirst.UnderlyingNames;
                    selectedSymbol.OptionsData.BrokerCostsID = optionsDataFirst.BrokerCostsID;
                }

                // Every non-null future record for this id becomes one FuturesSymbol. The record's
                // values replace the empty provider fields.
                if (FuturesByUnderlying.TryGetValue(row.ID, out List<FutureRecord> futuresRootData)
                    && futuresRootData != null && futuresRootData.Count > 0)
                {
                    foreach (FutureRecord future in futuresRootData)
                    {
                        if (future == null)
                            continue;

                        FuturesSymbol futuresSymbol = new FuturesSymbol
                        {
                            IB_Exchange = string.Empty,
                            IB_Multiplier = string.Empty,
                            IB_PrimaryExchange = string.Empty,
                            IB_Symbol = string.Empty,
                            IB_TradingClass = string.Empty,
                            IW_Market = string.Empty,
                            IW_Search = null,
                            IW_Type = string.Empty,
                            Zenvirel_MarketCode = string.Empty,
                            Zenvirel_UnderlyingMarketCode = string.Empty,
                            Zenvirel_UnderlyingStockCode = string.Empty,
                            SymbolManagerID = future.SymbolManagerID,
                            PointValue = future.PointValue,
                            LotSize = future.LotSize,
                            MarketID = future.MarketID,
                            IB_Currency = future.Currency,
                            TickID = future.TickID,
                            T3_Group = future.GroupName,
                            BrokerCostsID = future.BrokerCostsID
                        };

                        // The list is created lazily. If there are no futures, or all of them are
                        // null, FuturesData is left as it was.
                        if (selectedSymbol.FuturesData == null)
                            selectedSymbol.FuturesData = new List<FuturesSymbol>();

                        selectedSymbol.FuturesData.Add(futuresSymbol);
                    }
                }
            }
            catch (Exception ex)
            {
                // The partly built selection is discarded, so the method returns null on any
                // failure.
                Logger.DFObbeno.Error(ex);
                selectedSymbol = null;
            }

            return selectedSymbol;
        }

        /// <summary>
        /// Fetches the <see cref="UnderlyingGrid.PreloadedSymbolData"/> by <paramref name="symbolId"/>, waiting while the cache is loading.
        /// </summary>
        /// <param name="symbolId"><see cref="UnderlyingGrid.PreloadedSymbolData.ID"/></param>
        /// <param name="brokerOrderParameters">Assigned to the new <see cref="SymbolSelection"/>.</param>
        /// <returns>New <see cref="SymbolSelection"/>, or if failed then null.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection FindSymbolSelection(int symbolId, BrokerOrderParameters brokerOrderParameters)
        {
            // The matcher's instance method is used as the FirstOrDefault predicate. It returns
            // the first preloaded row whose ID equals symbolId.
            SymbolIdMatcher matcher = new SymbolIdMatcher { TargetId = symbolId };

            // Blocks the calling thread until Refresh clears IsLoading, so the lookup never reads
            // tables that are halfway through a rebuild.
            while (IsLoading.Value)
                Thread.Sleep(50);

            // Returns null when GetPreloadedSymbols does not give back a List of
            // PreloadedSymbolData.
            if (UnderlyingGrid.GetPreloadedSymbols(PriceQuote.DecodeString(1267797792, 8, 0)) is List<UnderlyingGrid.PreloadedSymbolData> rows)
                return BuildSymbolSelection(rows.FirstOrDefault(matcher.MatchesId), brokerOrderParameters);

            return null;
        }

        /// <summary>
        /// Returns DateTime.MinValue for ids below 1 and for ids that have no entry. For example,
        /// GetOptionExpiry(0) returns MinValue without looking at the map.
        /// </summary>
        public static DateTime GetOptionExpiry(int securityID)
        {
            if (securityID < 1) return DateTime.MinValue;

            return !OptionExpiries.TryGetValue(securityID, out DateTime d) ? DateTime.MinValue : d;
        }

        /// <summary>
        /// Follows the same rules as GetOptionExpiry, but reads FutureExpiries.
        /// </summary>
        public static DateTime GetFutureExpiry(int securityID)
        {
            if (securityID < 1) return DateTime.MinValue;

            return !FutureExpiries.TryGetValue(securityID, out DateTime d) ? DateTime.MinValue : d;
        }
    }
}
