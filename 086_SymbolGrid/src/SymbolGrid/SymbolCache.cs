/*
 * Loads symbol reference data from a MySQL database into static in-memory caches and turns a
 * preloaded symbol record into a SymbolSelection carrying its cost, option and futures settings.
 * RefreshSymbolCache opens one connection, raises IsLoading and runs the loaders in a fixed order.
 * GetMarketIDs has to run before GetCustomFuturesData, because the latter reads TickIdLookup,
 * CategoryLookup and BrokerCostLookup to override broker cost ids. Each of the three loaders
 * defined here clears its own caches first, so a refresh replaces their contents rather than
 * merging into them. FindSymbolSelection waits for IsLoading to drop, finds the preloaded record
 * by id and passes it to BuildSymbolSelection, which reads CostEntries, OptionsBySymbol and
 * FuturesBySymbol.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;

using DataFeed;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using UnderlyingGrid = SymbolManagerConnector.UnderlyingGrid;

using beeUI;
using Obbeno.Properties;
using calneVo;
using zalneBex;

namespace SymbolGrid
{
    static class SymbolCache
    {
        public static string[] SourceNames = new string[] { "Source1", "Source2", "Source3" };
        /// <summary>
        /// Filled by GetFuturesData from the SL_GetMonthNames query, with column 2 as the item text
        /// and column 0 as its integer value.
        /// </summary>
        public static List<ComboItem> ComboItems = new List<ComboItem>();
        /// <summary>
        /// Filled by GetFuturesData from the SL_GetBrokerCosts query, using the same text/value
        /// column layout as ComboItems.
        /// </summary>
        public static List<ComboItem> CurrencyItems = new List<ComboItem>();

        /// <summary>
        /// Filled by GetMarketIDs from columns 2 and 3 of SL_GetMarketIDs. GetCustomFuturesData
        /// reads it, keyed by the symbol map's security id, to replace a CostEntry's BrokerCostsID.
        /// </summary>
        public static ConcurrentDictionary<int, int> TickIdLookup = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Maps column 2 to column 3 of SL_GetCurrencyIDs. GetCustomFuturesData looks it up by a
        /// futures row's SymbolManagerID to override that record's BrokerCostsID.
        /// </summary>
        public static ConcurrentDictionary<int, int> BrokerCostLookup = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Maps column 2 to column 3 of SL_GetCategoryIDs. GetCustomFuturesData looks it up by an
        /// option row's UnderlyingID to override that record's BrokerCostsID.
        /// </summary>
        public static ConcurrentDictionary<int, int> CategoryLookup = new ConcurrentDictionary<int, int>();

        public static ConcurrentDictionary<int, CostEntry> CostEntries = new ConcurrentDictionary<int, CostEntry>();
        /// <summary>
        /// Each security id maps to every option row read for it, in reader order;
        /// BuildSymbolSelection uses only the first entry.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsBySymbol = new ConcurrentDictionary<int, List<OptionRecord>>();
        /// <summary>
        /// Each security id maps to every futures row read for it, in reader order;
        /// BuildSymbolSelection turns each non-null entry into a FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesBySymbol = new ConcurrentDictionary<int, List<FuturesRecord>>();

        /// <summary>
        /// True for the whole of RefreshSymbolCache, including when a step throws, because the
        /// finally block clears it. FindSymbolSelection polls this flag before reading the caches.
        /// </summary>
        public static readonly ThreadSafeBool IsLoading = new ThreadSafeBool(false);
        public static readonly ConcurrentDictionary<int, DateTime> ExpiryByKey = new ConcurrentDictionary<int, DateTime>();
        public static readonly ConcurrentDictionary<int, DateTime> SettlementByKey = new ConcurrentDictionary<int, DateTime>();

        public static void RefreshSymbolCache(bool force = false)
        {
            // Raised before the connection is opened, so callers of FindSymbolSelection block even
            // while the connection is being created.
            IsLoading.Value = true;
            // The `as` cast yields null if the returned object is not a MySqlConnection. Each
            // loader then returns at its null/Open check, and the finally block skips Close.
            using (var con = Messages.ForceMySQLConnection(default(SymbolManagerConnector.Connection.ForcedDBPermissions), "SymbolCache", 0L, 898, 897) as MySqlConnection)
            {
                try
                {
                    // Runs only on a forced refresh and before the other steps, so they all work
                    // on one connection that has already been through this call.
                    if (force)
                        OrderRecord.ReadSharedConnectionData(con, 'Ν', 952);

                    // Each loader catches and logs its own exceptions, so a failure inside one
                    // does not stop the later steps. This outer catch only sees errors thrown by
                    // the calls into other types.
                    GetFuturesData(con);
                    LineSplitter.LoadDefaults(con, true, "Opening Database Connection. Query Symbol Map", 568, 'Ȏ');
                    QuoteSnapshot.PreloadSymbolSecurities(con, "PreloadKey", "PreloadQuery", "PreloadFilter", 670, 'ˌ');
                    // Must come before GetCustomFuturesData, which reads the three lookups filled
                    // here. If this step failed or was skipped, cost ids would keep the values
                    // read from their own rows.
                    GetMarketIDs(con);
                    GetCustomFuturesData(con);
                }
                catch (Exception ex)
                {
                    Logger.DFObbeno.Error(ex);
                }
                finally
                {
                    IsLoading.Value = false;
                    // The `is` check also rejects null, so a failed cast does not cause a
                    // NullReferenceException here. The using block still disposes the connection
                    // afterwards.
                    if (con is MySqlConnection)
                        con.Close();
                }
            }
        }

        /// <summary>
        /// Fills ComboItems and CurrencyItems from two queries, both parameterised with the current
        /// user's SymbolManagerID.
        /// </summary>
        private static void GetFuturesData(MySqlConnection con)
        {
            // Ensure the connection is valid and open
            if (con == null || con.State != System.Data.ConnectionState.Open)
                return;
            
            try
            {
                // Clear the lists before accessing them to prevent duplicates
                ComboItems.Clear();
                CurrencyItems.Clear();
                
                using (var command = new MySqlCommand(Resources.SL_GetMonthNames, con))
                {
                    var parameter = new MySqlParameter("@symbolManagerID", MySqlDbType.Int32);
                    parameter.Value = UserInfo.SymbolManagerID;
                    command.Parameters.Add(parameter);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 2 becomes the display text and column 0 the integer value of
                            // the item.
                            ComboItem item = new ComboItem(reader.GetString(2), reader.GetInt32(0));
                            ComboItems.Add(item);
                        }
                        reader.Close();
                    }
                }
                
                using (var command2 = new MySqlCommand(Resources.SL_GetBrokerCosts, con))
                {
                    var parameter2 = new MySqlParameter("@symbolManagerID", MySqlDbType.Int32);
                    parameter2.Value = UserInfo.SymbolManagerID;
                    command2.Parameters.Add(parameter2);

                    using (var reader2 = command2.ExecuteReader())
                    {
                        while (reader2.Read())
                        {
                            var v = new ComboItem(reader2.GetString(2), reader2.GetInt32(0));
                            CurrencyItems.Add(v);
                        }
                        reader2.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DFObbeno.Error(e);
            }
        }

        /// <summary>
        /// Rebuilds the three id lookups from three queries, all filtered by the user's
        /// SymbolManagerID. Each one maps column 2 to column 3 of its result set.
        /// </summary>
        private static void GetMarketIDs(MySqlConnection con)
        {
            if (con == null || con.State != System.Data.ConnectionState.Open)
                return;
            try
            {
                // All three lookups are emptied before the first query runs. An exception in a
                // later query therefore leaves that lookup, and any after it, empty.
                TickIdLookup.Clear();
                BrokerCostLookup.Clear();
                CategoryLookup.Clear();
                
                using (var command = new MySqlCommand(Resources.SL_GetMarketIDs, con))
                {
                    var parameter = new MySqlParameter("@symbolManagerID", MySqlDbType.Int32);
                    parameter.Value = UserInfo.SymbolManagerID;
                    command.Parameters.Add(parameter);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int tickID = reader.GetInt32(2);
                            int marketID = reader.GetInt32(3);
                            // If a key appears twice, the later row wins. For example, rows (5,
                            // 10) and then (5, 12) leave 5 mapped to 12.
                            TickIdLookup.AddOrUpdate(tickID, marketID, (key, value) => marketID);
                        }
                        reader.Close();
                    }
                }
                
                using (var command2 = new MySqlCommand(Resources.SL_GetCurrencyIDs, con))
                {
                    var parameter2 = new MySqlParameter("@symbolManagerID", MySqlDbType.Int32);
                    parameter2.Value = UserInfo.SymbolManagerID;
                    command2.Parameters.Add(parameter2);

                    using (var reader2 = command2.ExecuteReader())
                    {
                        while (reader2.Read())
                        {
                            int securityID = reader2.GetInt32(2);
                            int currencyID = reader2.GetInt32(3);
                            BrokerCostLookup.AddOrUpdate(securityID, currencyID, (key, value) => currencyID);
                        }
                        reader2.Close();
                    }
                }
                
                using (var command3 = new MySqlCommand(Resources.SL_GetCategoryIDs, con))
                {
                    var parameter3 = new MySqlParameter("@symbolManagerID", MySqlDbType.Int32);
                    parameter3.Value = UserInfo.SymbolManagerID;
                    command3.Parameters.Add(parameter3);

                    using (var reader3 = command3.ExecuteReader())
                    {
                        while (reader3.Read())
                        {
                            int securityID = reader3.GetInt32(2);
                            int categoryID = reader3.GetInt32(3);
                            CategoryLookup.AddOrUpdate(securityID, categoryID, (key, value) => categoryID);
                        }
                        reader3.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DFObbeno.Error(e);
            }
        }

        /// <summary>
        /// Rebuilds CostEntries, OptionsBySymbol and FuturesBySymbol. Cost ids read from the rows
        /// are overridden by the lookups that GetMarketIDs filled earlier on the same refresh.
        /// </summary>
        private static void GetCustomFuturesData(MySqlConnection con)
        {
            if (con == null || con.State != System.Data.ConnectionState.Open)
                return;
            
            try
            {
                CostEntries.Clear();
                OptionsBySymbol.Clear();
                FuturesBySymbol.Clear();

                // A blank or whitespace-only filter selects the unfiltered symbol map query.
                // Otherwise the filter is substituted into the filtered query text with
                // string.Format.
                var filter = OrderRecord.GetUserDbFilter(278, 283);
                string query;
                if (string.IsNullOrWhiteSpace(filter))
                    query = Resources.SL_GetSymbolMap;
                else
                    query = string.Format(Resources.SL_GetSymbolMapFiltered, filter);

                using (var command = new MySqlCommand(query, con))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int securityID = reader.GetInt32(2);
                            var cost = new CostEntry()
                            {
                                Symbol = reader.GetString(3),
                                BrokerCostsID = reader.GetInt32(4)
                            };

                            // When the security id is a key in TickIdLookup, the mapped value
                            // replaces the BrokerCostsID taken from column 4.
                            if (TickIdLookup.TryGetValue(securityID, out var brokerCostsID))
                                cost.BrokerCostsID = brokerCostsID;

                            // A duplicate security id replaces the earlier entry, so the last row
                            // read for that id is kept.
                            CostEntries.AddOrUpdate(securityID, cost, (key, value) => cost);
                        }
                        reader.Close();
                    }
                }

                using (var command2 = new MySqlCommand(Resources.SL_GetCustomOptionsData, con))
                {
                    using (var reader2 = command2.ExecuteReader())
                    {
                        while (reader2.Read())
                        {
                            int securityID = reader2.GetInt32(2);
                            var data = new OptionRecord();
                            data.UnderlyingID = reader2.GetInt32(0);
                            data.CategoryID = reader2.GetInt32(3);
                            data.PointValue = reader2.GetDouble(4);
                            data.LotSize = reader2.GetDouble(5);
                            // Every option record is set to the European class and the
                            // Black-Scholes method; no column is read for either.
                            data.ClassKind = OptionClass.EUROPEAN;
                            data.CalcMethod = OptionCalcMethod.BLACKSCHOLES;
                            data.MarketID = reader2.GetInt32(8);
                            data.ExtraCode = reader2.GetInt32(9);
                            data.TickID = reader2.GetInt32(10);
                            data.BrokerCostsID = reader2.GetInt32(15);

                            // Column 14 holds pipe-separated names. A database null leaves
                            // T3Underlying as the empty list it was created with.
                            if (!reader2.IsDBNull(14))
                                UT_CopyTo(reader2.GetString(14), ref data.T3Underlying);

                            // The lookup is keyed by the option's UnderlyingID, not by its
                            // security id. A hit replaces the cost id read from column 15.
                            if (CategoryLookup.TryGetValue(data.UnderlyingID, out var brokerCostsID))
                                data.BrokerCostsID = brokerCostsID;

                            // The first row for a security id creates a one-element list. Later
                            // rows for the same id are appended to the existing list, so two rows
                            // for id 7 give a list of two records in read order.
                            OptionsBySymbol.AddOrUpdate(securityID, new List<OptionRecord>() {data}, (key, value) =>
                            {
                                if (value == null)
                                    return new List<OptionRecord>() {data};

                                value.Add(data);
                                return value;
                            });
                        }
                        reader2.Close();
                    }
                }

                using (var command3 = new MySqlCommand(Resources.SL_GetCustomFuturesData, con))
                {
                    using (var reader3 = command3.ExecuteReader())
                    {
                        while (reader3.Read())
                        {
                            int securityID = reader3.GetInt32(2);
                            var data = new FuturesRecord();
                            data.SymbolManagerID = reader3.GetInt32(0);
                            data.PointValue = reader3.GetDouble(3);
                            data.LotSize = reader3.GetDouble(4);
                            data.MarketID = reader3.GetInt32(5);
                            data.CurrencyID = reader3.GetInt32(6);
                            data.TickID = reader3.GetInt32(7);
                            data.BrokerCostsID = reader3.GetInt32(12);

                            if (!reader3.IsDBNull(11))
                                data.T3Group = reader3.GetString(11);

                            // A currency id not found in the connector's currency table leaves
                            // IbCurrency at its default empty string.
                            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(data.CurrencyID, out var currency))
                                currency = null;

                            if (currency != null)
                                data.IbCurrency = currency.Name;

                            // Overrides the cost id from column 12 when the record's
                            // SymbolManagerID (column 0) is present in BrokerCostLookup.
                            if (BrokerCostLookup.TryGetValue(data.SymbolManagerID, out var brokerCostsID))
                                data.BrokerCostsID = brokerCostsID;

                            FuturesBySymbol.AddOrUpdate(securityID, new List<FuturesRecord>() {data}, (key, value) =>
                            {
                                if (value == null)
                                    return new List<FuturesRecord>() {data};

                                value.Add(data);
                                return value;
                            });
                        }
                        reader3.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DFObbeno.Error(e);
            }
        }
        
    
        /// <summary>
        /// Replaces the list's contents in place with the trimmed, non-blank pipe-separated parts
        /// of input; a null list is left untouched. For example, "A | |B" splits into "A ", " " and
        /// "B" and ends as ["A", "B"].
        /// </summary>
        private static void UT_CopyTo(string input, ref List<string> list)
        {
            if (list == null) return;
            
            list.Clear();
            // RemoveEmptyEntries drops only zero-length parts. Parts made only of spaces survive
            // the split and are dropped by the whitespace check below.
            var split = input.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);

            for(int i=0; i<split.Length; i++)
            {
                string value = split[i].Trim();
                if (string.IsNullOrWhiteSpace(value))
                    continue;
                
                list.Add(value);
            }
        }

        /// <summary>
        /// Returns null for a null item or for any exception, which is logged. Otherwise it maps
        /// the preloaded fields and then layers cached cost, option and futures data on top.
        /// </summary>
        public static SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData item, BrokerOrderParameters orderParams)
        {
            try
            {
                if (item == null)
                    return null;

#pragma warning disable CS0618 // Type or member is obsolete
                // Symbol and ID both start as the preloaded symbol; only Symbol can be replaced
                // later by the cost cache. A missing expiry becomes DateTime.MinValue, and the
                // market id list holds only the item's single market id.
                var uws = new SymbolSelection()
                {
                    DataFeed = "obbeno",
                    Symbol = item.Symbol,
                    ID = item.Symbol,
                    Name = item.Name,
                    Expiry = item.Expiry ?? DateTime.MinValue,
                    PointValue = item.PointValue,
                    LotSize = item.LotSize,
                    TickID = item.TickID,
                    MarketIDs = new List<int>() {item.MarketID},
                    CategoryID = item.CategoryID,
                    CurrencyID = item.CurrencyID,
                    SectorID = item.SectorID,
                    ETFRatio = 1.0D,
                    SecurityID = item.ID,
                    ISIN = item.Isin,
                    UseBidAskForRealtime = item.UseBidAsk
                };
#pragma warning restore CS0618 // Type or member is obsolete

                uws.BrokerOrderParameters = orderParams;

                // CostEntries is keyed by the preloaded record's ID. With no entry, BrokerCostsID
                // is left at whatever SymbolSelection initialises it to.
                if (CostEntries.TryGetValue(item.ID, out var sym))
                {
                }
                else
                    sym = null;
                
                if (sym != null)
                {
                    uws.Symbol = sym.Symbol;
                    uws.BrokerCostsID = sym.BrokerCostsID;
                }

                // Missing, null and empty option lists are all treated alike as "no options data".
                if (!OptionsBySymbol.TryGetValue(item.ID, out var optionsData) || optionsData == null ||
                    optionsData.Count <= 0)
                    optionsData = null;

                if (optionsData?.Count > 0)
                {
                    // Only the first cached option record for the security is used; any further
                    // records for the same id are ignored.
                    var f = optionsData[0];
                    if (f != null)
                    {
                        uws.OptionsData = new OptionsSymbol()
                        {
                            CategoryID = f.CategoryID,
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

                        // The search and exclude lists are emptied on each build, so neither
                        // carries entries into the new options data.
                        uws.OptionsData.T3_Exclude.Clear();
                        uws.OptionsData.T3_Search.Clear();
                        uws.OptionsData.PointValue = f.PointValue;
                        uws.OptionsData.LotSize = f.LotSize;
                        uws.OptionsData.MarketIDs = new List<int>()
                        {
                            f.MarketID
                        };
                        uws.OptionsData.TickID = f.TickID;
                        uws.OptionsData.T3_Underlying = f.T3Underlying;
                        uws.OptionsData.BrokerCostsID = f.BrokerCostsID;
                    }
                }

                // As with options, a missing, null or empty futures list means no futures data is
                // attached.
                if (!FuturesBySymbol.TryGetValue(item.ID, out var futData) || futData == null ||
                    futData.Count <= 0)
                    futData = null;

                if (futData != null)
                {
                    // The enumerator is walked by hand, and the finally block disposes it even if
                    // building a FuturesSymbol throws.
                    var enumerator = futData.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            var f = enumerator.Current;
                            if (f == null)
                                continue;

                            var fu = new FuturesSymbol()
                            {
                                IB_Currency = string.Empty,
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
                                Zenvirel_UnderlyingStockCode = string.Empty
                            };

#pragma warning disable CS0618 // Type or member is obsolete
                            fu.SymbolManagerID = f.SymbolManagerID;
                            fu.PointValue = f.PointValue;
                            fu.LotSize = f.LotSize;
                            fu.MarketID = f.MarketID;
                            // Replaces the empty IB_Currency set in the initializer above with the
                            // currency name resolved during loading, which is itself empty when
                            // the currency was not found.
                            fu.IB_Currency = f.IbCurrency;
                            fu.TickID = f.TickID;
                            fu.T3_Group = f.T3Group;
                            fu.BrokerCostsID = f.BrokerCostsID;
#pragma warning restore CS0618 // Type or member is obsolete

                            // The list is created only when the first non-null record is added, so
                            // a cached list holding nothing but nulls leaves FuturesData
                            // untouched.
                            if (uws.FuturesData == null)
                                uws.FuturesData = new List<FuturesSymbol>();

                            uws.FuturesData.Add(fu);
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                }


                return uws;
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up the preloaded "CustListing" symbol whose ID equals securityID and builds its
        /// selection. The result is null when the listing is unavailable or no symbol matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection FindSymbolSelection(int securityID, BrokerOrderParameters orderParams)
        {
            var temp = new SymbolIdMatcher();
            temp.SymbolId = securityID;
            
            // Blocks the calling thread, checking every 50 ms, for as long as a refresh holds
            // IsLoading. The wait is meant to stop BuildSymbolSelection from reading caches while
            // a refresh is clearing and refilling them.
            while (IsLoading.Value)
                Thread.Sleep(50);
            
            var data = UnderlyingGrid.GetPreloadedSymbols("CustListing");
            
            if (data == null)
            {
                return null;
            }
            
            // Takes the first record with a matching ID. With no match, item is null and
            // BuildSymbolSelection returns null.
            var item = data.FirstOrDefault(temp.Matches);
            return BuildSymbolSelection(item, orderParams);
        }

        /// <summary>
        /// Returns DateTime.MinValue both for ids below 1 and for ids with no stored expiry, so
        /// callers cannot tell those two cases apart.
        /// </summary>
        public static DateTime GetExpiry(int securityID)
        {
            if (securityID < 1)
                return DateTime.MinValue;

            if (!ExpiryByKey.TryGetValue(securityID, out var value))
                return DateTime.MinValue;

            return value;
        }

        /// <summary>
        /// Follows the same rules as GetExpiry, but reads SettlementByKey.
        /// </summary>
        public static DateTime GetSettlement(int securityID)
        {
            if (securityID < 1)
                return DateTime.MinValue;

            if (!SettlementByKey.TryGetValue(securityID, out var value))
                return DateTime.MinValue;

            return value;
        }

        public sealed class LoadContext
        {
            public BrokerOrderParameters BrokerParams;
            public int Attempts;
        }

        /// <summary>
        /// One row of the symbol map; BuildSymbolSelection copies its Symbol and BrokerCostsID onto
        /// the selection.
        /// </summary>
        public sealed class CostEntry
        {
            public int BrokerCostsID;
            public string Symbol = string.Empty;
        }

        /// <summary>
        /// One custom option row; GetCustomFuturesData assigns each numeric field from its row, so
        /// these initial values are replaced on every record it builds.
        /// </summary>
        public sealed class OptionRecord
        {
            public int UnderlyingID;
            public int MarketID;
            public int TickID;
            public int ExtraCode;
            public int BrokerCostsID;
            public int CategoryID = 4;
            public double PointValue = 1d;
            public double LotSize = 1d;
            public OptionClass ClassKind = OptionClass.EUROPEAN;
            public OptionCalcMethod CalcMethod = OptionCalcMethod.BLACKSCHOLES;
            /// <summary>
            /// Starts as an empty list because UT_CopyTo does nothing when given a null list.
            /// </summary>
            public List<string> T3Underlying = new List<string>();
        }

        /// <summary>
        /// One custom futures row; IbCurrency and T3Group stay empty when the currency lookup
        /// misses or the group column is null.
        /// </summary>
        public sealed class FuturesRecord
        {
            public int SymbolManagerID;
            public int MarketID;
            public int CurrencyID;
            public int TickID;
            public int BrokerCostsID;
            public double PointValue = 1d;
            public double LotSize = 1d;
            public string IbCurrency = string.Empty;
            public string T3Group = string.Empty;
        }
        
        /// <summary>
        /// Holds the id to search for, so that Matches can be passed straight to FirstOrDefault as
        /// the predicate.
        /// </summary>
        sealed class SymbolIdMatcher
        {
            public int SymbolId;

            public bool Matches(UnderlyingGrid.PreloadedSymbolData obj)
            {
                return obj.ID == SymbolId;
            }
        }
    }
}
