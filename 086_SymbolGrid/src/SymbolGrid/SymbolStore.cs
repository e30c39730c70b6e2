/*
 * Caches symbol metadata read from a MySQL database and turns it into SymbolSelection objects for
 * the data feed. ReloadAll opens one connection and runs the loaders in a fixed order: the combo
 * lists, a settings step, a securities preload, the id maps, and then the symbol, option and
 * futures records, which read those maps to override ids as rows are stored. LoadingFlag stays
 * raised for the whole reload. GetSymbolSelection waits on that flag, looks up the preloaded
 * symbol data and hands it to BuildSymbolSelection. That method merges the cached symbol, option
 * and futures records that share the security ID. Expiry and rollover lookups read their own
 * dictionaries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SymbolGrid
{
    internal static partial class SymbolStore
    {
        /// <summary>
        /// Three host strings, set once in the static constructor from the primary, secondary and
        /// tertiary host getters, in that order.
        /// </summary>
        public static string[] Hosts;

        /// <summary>
        /// Filled by the first query in LoadComboItems with one item per row, using column 2 as the
        /// text and column 0 as the number; cleared at the start of each load.
        /// </summary>
        public static List<ComboItem> ComboItems;

        /// <summary>
        /// Filled like ComboItems but by the second query in LoadComboItems; both lists are cleared
        /// before either query runs, so a failure in the first query leaves this one empty.
        /// </summary>
        public static List<ComboItem> LoadedComboItems;

        /// <summary>
        /// Maps column 2 to column 3 of the first LoadIdMaps query. LoadDerivatives uses it to
        /// replace a SymbolInfo's Id, so it must be loaded first.
        /// </summary>
        public static ConcurrentDictionary<int, int> PriceIdMap;

        /// <summary>
        /// Maps column 2 to column 3 of the second LoadIdMaps query; LoadDerivatives looks it up by
        /// a futures row's SymbolManagerId and, on a hit, overwrites that record's BrokerCostsId.
        /// </summary>
        public static ConcurrentDictionary<int, int> TickIdMap;

        /// <summary>
        /// Maps column 2 to column 3 of the third LoadIdMaps query; LoadDerivatives looks it up by
        /// an option's own Id and, on a hit, overwrites its BrokerCostsId.
        /// </summary>
        public static ConcurrentDictionary<int, int> GroupIdMap;

        /// <summary>
        /// Symbol records keyed by column 2 of the symbol query; BuildSymbolSelection reads it by
        /// security ID to replace Symbol and to set BrokerCostsID.
        /// </summary>
        public static ConcurrentDictionary<int, SymbolInfo> SymbolInfos;

        /// <summary>
        /// Option records grouped under column 2 of the option query, in read order;
        /// BuildSymbolSelection uses only the first record of each list.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionInfo>> OptionEntries;

        /// <summary>
        /// Futures records grouped under column 2 of the futures query; BuildSymbolSelection turns
        /// every non-null record of a list into one FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesInfo>> FuturesEntries;

        /// <summary>
        /// True while ReloadAll runs; GetSymbolSelection polls it so that lookups do not read the
        /// caches while they are being cleared and refilled.
        /// </summary>
        public static readonly ThreadSafeBool LoadingFlag;

        /// <summary>
        /// Expiry dates by symbol ID, read by GetExpiry; a missing key yields DateTime.MinValue.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> ExpiryDates;

        /// <summary>
        /// Rollover dates by symbol ID, read by GetRollover with the same fallback as ExpiryDates.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> RolloverDates;

        /// <summary>
        /// Rebuilds every cache over a single connection. When b is true, the connection is first
        /// passed to PrepareConnection. The steps run in order inside one try block, so an
        /// exception in any step is logged and the remaining steps are skipped. The caches of the
        /// skipped loaders keep their previous contents, because each loader clears its own
        /// collections only when it starts.
        /// </summary>
        public static void ReloadAll(bool b = false)
        {
            // Raised before the connection is obtained, so waiting readers stay blocked for the
            // whole reload.
            LoadingFlag.Value = true;
            // The connection comes back typed as object and is cast to MySqlConnection wherever it
            // is used.
            object f = Messages.ForceMySQLConnection(default(Connection.ForcedDBPermissions), CollectionChecks.DecodeText(16, 8, 1019076442, 9), 0L, 434, 465);
            MySqlConnection mySqlConnection;
            try
            {
                try
                {
                    if (b)
                    {
                        mySqlConnection = (MySqlConnection)f;
                        Obbeno.Properties.Resources.PrepareConnection(mySqlConnection, 594, 611);
                    }
                    // Each loader checks by itself that the connection is non-null and open, and
                    // returns without touching its caches if it is not.
                    LoadComboItems((MySqlConnection)f);
                    CellWriter.ApplySetting<MySqlConnection, string>((MySqlConnection)f, true, CollectionChecks.DecodeText(13, 6, 1019076433, 11), '\u000f', 116);
                    SymbolEditor.PreloadSecurities(f as MySqlConnection, Obbeno.Resources.Obbeno.GetText(2128347106, 2, 'c', 6), Obbeno.Resources.Obbeno.GetText(2128347101, 8, '\u0019', 15), Obbeno.Resources.Obbeno.GetText(2128347081, 1, '\u0095', 6), 'ʿ', 641);
                    // Must run before LoadDerivatives, which reads PriceIdMap, TickIdMap and
                    // GroupIdMap while it stores each row.
                    LoadIdMaps((MySqlConnection)f);
                    LoadDerivatives((MySqlConnection)f);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFObbeno.Error(ex);
                }
                finally
                {
                    // Cleared in finally so that a failed reload still releases callers waiting in
                    // GetSymbolSelection.
                    LoadingFlag.Value = false;
                    if ((MySqlConnection)f != null)
                    {
                        mySqlConnection = (MySqlConnection)f;
                        mySqlConnection.Close();
                    }
                }
            }
            finally
            {
                // The outer finally disposes the connection after the inner one has closed it,
                // whether or not loading succeeded.
                if ((MySqlConnection)f != null)
                {
                    mySqlConnection = (MySqlConnection)f;
                    mySqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Refills ComboItems and LoadedComboItems from two queries. Each query is filtered by the
        /// current UserInfo.SymbolManagerID, passed as an Int32 parameter. Nothing happens when the
        /// connection is null or not open. Exceptions are logged and not rethrown, so a failure
        /// part way through leaves the lists holding only the rows added before it.
        /// </summary>
        private static void LoadComboItems(MySqlConnection b)
        {
            object obj, obj2;
            if (b != null)
            {
                if (b.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        // Both lists are cleared before any query runs, so rows from an earlier
                        // reload are never mixed with new ones.
                        ComboItems.Clear();
                        LoadedComboItems.Clear();
                        string text = SelectionHolder.DecodeString(6, 277568885, null);
                        using (MySqlCommand mySqlCommand = new MySqlCommand(text, b))
                        {
                            mySqlCommand.Parameters.Add(new MySqlParameter(CollectionChecks.DecodeText(29, 6, 1019076452, 0), MySqlDbType.Int32)
                            {
                                Value = calneVo.UserInfo.SymbolManagerID
                            });
                            using (MySqlDataReader mySqlDataReader = SymbolSelectionDialog.RunReader(mySqlCommand, '͂', 'ͼ'))
                            {
                                while (mySqlDataReader.Read())
                                {
                                    // Column 2 supplies the item's text and column 0 its numeric
                                    // value.
                                    obj = new ComboItem(SymbolSelectionDialog.ReadStringColumn(mySqlDataReader, 2, 'Á', '²'), mySqlDataReader.GetInt32(0));
                                    ComboItems.Add((ComboItem)obj);
                                }
                                SymbolGridPanel.CloseReader(mySqlDataReader, 'Ȁ', 562);
                            }
                        }
                        // The second query follows the same pattern as the first and fills
                        // LoadedComboItems from the same columns.
                        text = Obbeno.Resources.Obbeno.GetText(2128347071, 7, 'Í', 3);
                        using (MySqlCommand mySqlCommand = new MySqlCommand(text, b))
                        {
                            mySqlCommand.Parameters.Add(new MySqlParameter(CollectionChecks.DecodeText(21, 1, 1019076451, 9), MySqlDbType.Int32)
                            {
                                Value = calneVo.UserInfo.SymbolManagerID
                            });
                            using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                            {
                                while (mySqlDataReader.Read())
                                {
                                    obj2 = new ComboItem(mySqlDataReader.GetString(2), mySqlDataReader.GetInt32(0));
                                    LoadedComboItems.Add(obj2 as ComboItem);
                                }
                                mySqlDataReader.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        obj = ex;
                        Logger.DFObbeno.Error((Exception)obj);
                    }
                }
            }
        }

        /// <summary>
        /// Refills SymbolInfos, OptionEntries and FuturesEntries from three queries, run in that
        /// order. Ids in each row can be overridden from the maps built by LoadIdMaps, so those
        /// maps must already hold current data. Nothing happens when the connection is null or not
        /// open. An exception is logged and stops the remaining queries, leaving the caches partly
        /// filled.
        /// </summary>
        private static void LoadDerivatives(MySqlConnection b)
        {
            object obj4;
            if (b != null)
            {
                if (b.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        SymbolInfos.Clear();
                        OptionEntries.Clear();
                        FuturesEntries.Clear();
                        // The symbol query text depends on the user data path: an empty value
                        // selects a fixed text, and otherwise FormatMessage builds the text from a
                        // template and the path.
                        string k = (string)ValueTriple.GetUserDataPath(172, 250);
                        if (SymbolSelectionDialog.IsEmptyValue(k, 'ș', 631))
                        {
                            obj4 = Obbeno.Resources.Obbeno.GetText(2128347005, 8, 'ò', 7);
                        }
                        else
                        {
                            obj4 = SymbolGridPanel.FormatMessage<string, object>(SelectionHolder.DecodeString(1, 277568782, null), k, '\u0004', 'B');
                        }
                        using (MySqlCommand mySqlCommand = new MySqlCommand(obj4 as string, b))
                        {
                            using (MySqlDataReader mySqlDataReader = SymbolSelectionDialog.RunReader(mySqlCommand, '\u0002', '<'))
                            {
                                while (mySqlDataReader.Read())
                                {
                                    // Column 2 is the cache key and column 4 the default Id, which
                                    // is replaced below when PriceIdMap has the key. For example,
                                    // a row with 12 in column 2 and 30 in column 4, where
                                    // PriceIdMap[12] = 55, stores Id 55. BuildSymbolSelection
                                    // later copies that Id into BrokerCostsID.
                                    int symbolManagerID = mySqlDataReader.GetInt32(2);
                                    SymbolInfo symbolInfo = new SymbolInfo
                                    {
                                        Symbol = SymbolSelectionDialog.ReadStringColumn(mySqlDataReader, 3, 'ȸ', 'ɋ'),
                                        Id = mySqlDataReader.GetInt32(4)
                                    };
                                    if (PriceIdMap.TryGetValue(symbolManagerID, out var value))
                                    {
                                        symbolInfo.Id = value;
                                    }
                                    // A later row with the same key replaces the earlier record.
                                    SymbolInfos.AddOrUpdate(symbolManagerID, symbolInfo, (key, oldValue) => symbolInfo);
                                }
                                SymbolGridPanel.CloseReader(mySqlDataReader, 'Ĵ', 262);
                            }
                        }
                        obj4 = Bootstrap.GetText(448979219, typeof(SymbolSelectionForm.DelegateCache), 7);
                        using (MySqlCommand mySqlCommand = new MySqlCommand(obj4 as string, b))
                        {
                            using (MySqlDataReader mySqlDataReader = SymbolSelectionDialog.RunReader(mySqlCommand, '̳', '̍'))
                            {
                                while (mySqlDataReader.Read())
                                {
                                    // Option rows are grouped under column 2; OptionClass and
                                    // CalcMethod are given fixed values rather than read from the
                                    // row.
                                    int symbolManagerID = mySqlDataReader.GetInt32(2);
                                    OptionInfo optionInfo = new OptionInfo
                                    {
                                        Id = mySqlDataReader.GetInt32(0),
                                        CategoryId = mySqlDataReader.GetInt32(3),
                                        PointValue = LiquiditySummary.ReadDoubleValue(mySqlDataReader, 4, 106, 34),
                                        LotSize = LiquiditySummary.ReadDoubleValue(mySqlDataReader, 5, 986, 914),
                                        OptionClass = OptionClass.EUROPEAN,
                                        CalcMethod = OptionCalcMethod.BLACKSCHOLES,
                                        MarketId = mySqlDataReader.GetInt32(8),
                                        UnderlyingId = mySqlDataReader.GetInt32(9),
                                        TickId = mySqlDataReader.GetInt32(10),
                                        BrokerCostsId = mySqlDataReader.GetInt32(15)
                                    };
                                    // Column 14 holds the underlying list; when it is null, the
                                    // record keeps its empty Underlying list.
                                    if (!ControlHelpers.IsColumnNull(mySqlDataReader, 14, 818, '̳'))
                                    {
                                        ParseUnderlyings(SymbolSelectionDialog.ReadStringColumn(mySqlDataReader, 14, 'Ɓ', 'ǲ'), ref optionInfo.Underlying);
                                    }
                                    // GroupIdMap is keyed by the option's own Id from column 0,
                                    // not by the grouping key, and a hit replaces the
                                    // BrokerCostsId read from column 15.
                                    if (GroupIdMap.TryGetValue(optionInfo.Id, out var groupId))
                                    {
                                        optionInfo.BrokerCostsId = groupId;
                                    }
                                    // The first row for a key creates a one-element list, and
                                    // later rows append to the existing list; a null stored list
                                    // is replaced by a new one. Three rows with key 5 give a list
                                    // of three records in read order.
                                    OptionEntries.AddOrUpdate(symbolManagerID, new List<OptionInfo> { optionInfo }, (key, list) =>
                                    {
                                        if (list == null)
                                        {
                                            return new List<OptionInfo> { optionInfo };
                                        }
                                        list.Add(optionInfo);
                                        return list;
                                    });
                                }
                                SymbolGridPanel.CloseReader(mySqlDataReader, '̷', 773);
                            }
                        }
                        obj4 = CollectionChecks.DecodeText(7, 2, 1019076475, 8);
                        using (MySqlCommand mySqlCommand = new MySqlCommand((string)obj4, b))
                        {
                            using (MySqlDataReader mySqlDataReader = SymbolSelectionDialog.RunReader(mySqlCommand, 'Ĕ', 'Ī'))
                            {
                                while (mySqlDataReader.Read())
                                {
                                    // Futures rows are grouped under column 2, while column 0
                                    // becomes SymbolManagerId, the key used for the TickIdMap
                                    // lookup below.
                                    int symbolManagerID = mySqlDataReader.GetInt32(2);
                                    FuturesInfo futuresInfo = new FuturesInfo
                                    {
                                        SymbolManagerId = mySqlDataReader.GetInt32(0),
                                        PointValue = LiquiditySummary.ReadDoubleValue(mySqlDataReader, 3, 44, 100),
                                        LotSize = LiquiditySummary.ReadDoubleValue(mySqlDataReader, 4, 852, 796),
                                        MarketId = mySqlDataReader.GetInt32(5),
                                        CategoryId = mySqlDataReader.GetInt32(6),
                                        TickId = mySqlDataReader.GetInt32(7),
                                        BrokerCostsId = mySqlDataReader.GetInt32(12)
                                    };
                                    // Group stays string.Empty when column 11 is null.
                                    if (!mySqlDataReader.IsDBNull(11))
                                    {
                                        futuresInfo.Group = mySqlDataReader.GetString(11);
                                    }
                                    // Currency is looked up by CategoryId in
                                    // Connection.currencies; when there is no entry, or the entry
                                    // is null, Currency keeps its string.Empty default.
                                    if (!Connection.currencies.TryGetValue(futuresInfo.CategoryId, out var value2))
                                    {
                                        value2 = null;
                                    }
                                    if (value2 != null)
                                    {
                                        futuresInfo.Currency = value2.Name;
                                    }
                                    // A TickIdMap hit replaces the BrokerCostsId read from column
                                    // 12.
                                    if (TickIdMap.TryGetValue(futuresInfo.SymbolManagerId, out var value3))
                                    {
                                        futuresInfo.BrokerCostsId = value3;
                                    }
                                    // Grouping works as it does for options: the first row for a
                                    // key makes a one-element list and later rows append to it.
                                    FuturesEntries.AddOrUpdate(symbolManagerID, new List<FuturesInfo>
                                    {
                                        futuresInfo
                                    }, (key, list) =>
                                    {
                                        if (list == null)
                                        {
                                            return new List<FuturesInfo> { futuresInfo };
                                        }
                                        list.Add(futuresInfo);
                                        return list;
                                    });
                                }
                                mySqlDataReader.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        obj4 = ex;
                        Logger.DFObbeno.Error((Exception)obj4);
                    }
                }
            }
        }

        /// <summary>
        /// Refills PriceIdMap, TickIdMap and GroupIdMap from three queries. Each query is filtered
        /// by UserInfo.SymbolManagerID and maps column 2 to column 3. Nothing happens when the
        /// connection is null or not open. An exception is logged and not rethrown.
        /// </summary>
        private static void LoadIdMaps(MySqlConnection b)
        {
            object obj4, obj5;
            if (b != null)
            {
                if (b.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        // All three maps are cleared up front. If a query fails, the maps after it
                        // stay empty, and LoadDerivatives then keeps the row values for the ids
                        // those maps would have overridden.
                        PriceIdMap.Clear();
                        TickIdMap.Clear();
                        GroupIdMap.Clear();
                        obj4 = new MySqlCommand(Bootstrap.GetText(448979317, typeof(Bootstrap), 3), b);
                        try
                        {
                            ((MySqlCommand)obj4).Parameters.Add(new MySqlParameter(CollectionChecks.DecodeText(9, 5, 1019076455, 13), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            using (MySqlDataReader mySqlDataReader = SymbolSelectionDialog.RunReader((MySqlCommand)obj4, 'Ð', 'î'))
                            {
                                while (mySqlDataReader.Read())
                                {
                                    int num = mySqlDataReader.GetInt32(2);
                                    int priceId = mySqlDataReader.GetInt32(3);
                                    // With duplicate keys, the value from the last row read is
                                    // kept.
                                    PriceIdMap.AddOrUpdate(num, priceId, (key, oldValue) => priceId);
                                }
                                SymbolGridPanel.CloseReader(mySqlDataReader, 'ȸ', 522);
                            }
                        }
                        finally
                        {
                            ((MySqlCommand)obj4)?.Dispose();
                        }
                        using (MySqlCommand mySqlCommand = new MySqlCommand(Bootstrap.GetText(448979399, typeof(ConnectionState), 5), b))
                        {
                            mySqlCommand.Parameters.Add(new MySqlParameter(CollectionChecks.DecodeText(26, 8, 1019076458, 4), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            using (MySqlDataReader mySqlDataReader = SymbolSelectionDialog.RunReader(mySqlCommand, 'ţ', 'ŝ'))
                            {
                                while (mySqlDataReader.Read())
                                {
                                    int num = mySqlDataReader.GetInt32(2);
                                    int tickId = mySqlDataReader.GetInt32(3);
                                    // As with PriceIdMap, the last row read for a key wins.
                                    TickIdMap.AddOrUpdate(num, tickId, (key, oldValue) => tickId);
                                }
                                SymbolGridPanel.CloseReader(mySqlDataReader, '\u0097', 165);
                            }
                        }
                        obj4 = SelectionHolder.DecodeString(2, 277568788, null);
                        using (MySqlCommand mySqlCommand = new MySqlCommand((string)obj4, b))
                        {
                            mySqlCommand.Parameters.Add(new MySqlParameter(CollectionChecks.DecodeText(3, 7, 1019076453, 5), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                            {
                                while (mySqlDataReader.Read())
                                {
                                    int key = mySqlDataReader.GetInt32(2);
                                    int groupId = mySqlDataReader.GetInt32(3);
                                    // As with the other two maps, the last row read for a key
                                    // wins.
                                    GroupIdMap.AddOrUpdate(key, groupId, (k, oldValue) => groupId);
                                }
                                mySqlDataReader.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        obj5 = ex;
                        Logger.DFObbeno.Error(obj5 as Exception);
                    }
                }
            }
        }

        /// <summary>
        /// Fills conditions from a '|'-separated string. Nothing happens when the list is null.
        /// Otherwise existing entries are removed first and empty segments are dropped by the
        /// split. Each remaining part goes through StringSearch.NormalizeText and is added only if
        /// the result is not empty. For "A||B" the split yields two parts, A and B, and each is
        /// checked after normalising.
        /// </summary>
        private static void ParseUnderlyings(string b, ref List<string> conditions)
        {
            if (conditions != null)
            {
                conditions.Clear();
                string[] parts = SelectionHolder.SplitText(b, new char[1] { '|' }, StringSplitOptions.RemoveEmptyEntries, 854, '͘') as string[];
                for (int i = 0; i < parts.Length; i++)
                {
                    string text = StringSearch.NormalizeText(parts[i], 182, 223) as string;
                    if (!SymbolSelectionDialog.IsEmptyValue(text, '©', 199))
                    {
                        conditions.Add(text);
                    }
                }
            }
        }

        /// <summary>
        /// Collects price-feed data for a given symbol request.
        /// </summary>
        /// <param name="b">Source symbol object.</param>
        /// <returns>Data-Feed's corresponding symbol object.</returns>
        public static SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData b, BrokerOrderParameters f)
        {
            // Any exception is logged and turns into a null result, the same result as a null b.
            try
            {
                if (b != null)
                {
                    // The selection carries a single market id, taken from the preloaded data.
                    var value = new List<int> { b.MarketID };
                    SymbolSelection selection = new SymbolSelection
                    {
                        DataFeed = Obbeno.Resources.Obbeno.GetText(2128347109, 5, 'ù', 4),
                        Symbol = b.Symbol,
                        ID = b.Symbol
                    };
                    Obbeno.Properties.Resources.SetSelectionName(selection, b.Name, 917, 917);
                    // A null expiry becomes default(DateTime), which equals DateTime.MinValue.
                    selection.Expiry = ((DateTime?)b.Expiry).GetValueOrDefault();
                    selection.PointValue = b.PointValue;
                    selection.LotSize = b.LotSize;
                    selection.TickID = b.TickID;
                    selection.MarketIDs = value;
                    selection.CategoryID = b.CategoryID;
                    selection.CurrencyID = b.CurrencyID;
                    selection.SectorID = b.SectorID;
                    // ETFRatio is always 1.0 here.
                    selection.ETFRatio = 1.0;
                    selection.SecurityID = b.ID;
                    selection.ISIN = b.Isin;
                    selection.UseBidAskForRealtime = b.UseBidAsk;
                    selection.BrokerOrderParameters = f;
                    // A SymbolInfos entry for the security ID replaces the preloaded Symbol and
                    // sets BrokerCostsID to the entry's Id, which may have come from PriceIdMap.
                    // Without an entry, BrokerCostsID is not assigned here.
                    if (SymbolInfos.TryGetValue(b.ID, out var value2) && value2 != null)
                    {
                        selection.Symbol = value2.Symbol;
                        selection.BrokerCostsID = value2.Id;
                    }
                    // Only the first option record for the security ID is used. OptionsData is not
                    // assigned when the list is missing or empty, or when its first element is
                    // null.
                    if (!OptionEntries.TryGetValue(b.ID, out var value3))
                    {
                        value3 = null;
                    }
                    if (value3 != null && value3.Count > 0)
                    {
                        OptionInfo optionInfo = value3[0];
                        if (optionInfo != null)
                        {
                            selection.OptionsData = new OptionsSymbol
                            {
                                CategoryID = optionInfo.CategoryId,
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
                            // T3_Exclude and T3_Search are emptied after construction, so the new
                            // OptionsData starts with no search or exclude entries.
                            selection.OptionsData.T3_Exclude.Clear();
                            selection.OptionsData.T3_Search.Clear();
                            selection.OptionsData.PointValue = optionInfo.PointValue;
                            selection.OptionsData.LotSize = optionInfo.LotSize;
                            selection.OptionsData.MarketIDs = new List<int> { optionInfo.MarketId };
                            selection.OptionsData.TickID = optionInfo.TickId;
                            selection.OptionsData.T3_Underlying = optionInfo.Underlying;
                            selection.OptionsData.BrokerCostsID = optionInfo.BrokerCostsId;
                        }
                    }
                    // Every non-null futures record for the security ID becomes its own
                    // FuturesSymbol in FuturesData, in list order.
                    if (!FuturesEntries.TryGetValue(b.ID, out var value4))
                    {
                        value4 = null;
                    }
                    if (value4 != null && value4.Count > 0)
                    {
                        foreach (FuturesInfo futuresInfo in value4)
                        {
                            if (futuresInfo == null)
                            {
                                continue;
                            }
                            FuturesSymbol futuresSymbol = new FuturesSymbol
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
                            futuresSymbol.SymbolManagerID = futuresInfo.SymbolManagerId;
                            futuresSymbol.PointValue = futuresInfo.PointValue;
                            futuresSymbol.LotSize = futuresInfo.LotSize;
                            futuresSymbol.MarketID = futuresInfo.MarketId;
                            futuresSymbol.IB_Currency = futuresInfo.Currency;
                            futuresSymbol.TickID = futuresInfo.TickId;
                            futuresSymbol.T3_Group = futuresInfo.Group;
                            futuresSymbol.BrokerCostsID = futuresInfo.BrokerCostsId;
                            // FuturesData is created only when the first record is added, so with
                            // no usable futures records it is not assigned here.
                            if (selection.FuturesData == null)
                            {
                                selection.FuturesData = new List<FuturesSymbol>();
                            }
                            selection.FuturesData.Add(futuresSymbol);
                        }
                    }
                    return selection;
                }
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Collects price-feed data for a given symbol ID.
        /// </summary>
        /// <param name="b">Symbol's ID</param>
        /// <returns>Data-Feed's corresponding symbol object.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection GetSymbolSelection(int b, BrokerOrderParameters f)
        {
            // Blocks the caller while a reload is in progress, calling Pause between checks, so
            // the caches are never read half-filled. The loop has no limit and keeps waiting for
            // as long as the flag stays raised.
            while (ValueTriple.GetBoolValue(LoadingFlag, 905, 1016))
            {
                Obbeno.Resources.Obbeno.Pause(50, 922, 'Ͻ');
            }
            // The preloaded data lookup is given b; a result that is not a List of
            // PreloadedSymbolData yields null.
            var obj = UnderlyingGrid.GetPreloadedSymbols(Obbeno.Resources.Obbeno.GetText(2128347110, 6, 'V', b));
            if (!(obj is List<UnderlyingGrid.PreloadedSymbolData>))
            {
                return null;
            }
            // When no entry has an ID equal to b, FirstOrDefault yields null and
            // BuildSymbolSelection then returns null too.
            return BuildSymbolSelection(obj.FirstOrDefault(symbol => symbol.ID == b), f);
        }

        /// <summary>
        /// Gets the expiry date of a given symbol ID.
        /// </summary>
        /// <param name="b">Symbol's ID</param>
        /// <returns>Symbol's expiry.</returns>
        public static DateTime GetExpiry(int b)
        {
            // Ids below 1 return DateTime.MinValue without a lookup. An id missing from
            // ExpiryDates returns the same value, so callers cannot tell the two cases apart.
            if (b < 1)
            {
                return DateTime.MinValue;
            }
            if (ExpiryDates.TryGetValue(b, out DateTime value))
            {
                return value;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Gets the rollover date of a given symbol ID.
        /// </summary>
        /// <param name="b">Symbol's ID</param>
        /// <returns>Symbol's rollover date.</returns>
        public static DateTime GetRollover(int b)
        {
            // Same rules as GetExpiry: ids below 1 and unknown ids both give DateTime.MinValue.
            if (b < 1)
            {
                return DateTime.MinValue;
            }
            if (RolloverDates.TryGetValue(b, out DateTime value))
            {
                return value;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Runs once, before first use of the class. Bootstrap.Initialize comes first and then
        /// every field is created, so all collections are non-null and LoadingFlag is false before
        /// any method runs.
        /// </summary>
        static SymbolStore()
        {
            Bootstrap.Initialize();
            Hosts = new string[3]
            {
                Obbeno.Resources.Obbeno.GetPrimaryHost(),
                Obbeno.Resources.Obbeno.GetSecondaryHost(),
                Obbeno.Resources.Obbeno.GetTertiaryHost()
            };
            ComboItems = new List<ComboItem>();
            LoadedComboItems = new List<ComboItem>();
            PriceIdMap = new ConcurrentDictionary<int, int>();
            TickIdMap = new ConcurrentDictionary<int, int>();
            GroupIdMap = new ConcurrentDictionary<int, int>();
            SymbolInfos = new ConcurrentDictionary<int, SymbolInfo>();
            OptionEntries = new ConcurrentDictionary<int, List<OptionInfo>>();
            FuturesEntries = new ConcurrentDictionary<int, List<FuturesInfo>>();
            LoadingFlag = new ThreadSafeBool(false);
            ExpiryDates = new ConcurrentDictionary<int, DateTime>();
            RolloverDates = new ConcurrentDictionary<int, DateTime>();
        }

        /// <summary>
        /// Pairs a set of broker order parameters with an integer index.
        /// </summary>
        public sealed class SymbolContext
        {
            public BrokerOrderParameters Parameters;

            public int Index;
        }

        /// <summary>
        /// Per-symbol record held in SymbolInfos; its Id becomes the BrokerCostsID of a selection
        /// built for that symbol.
        /// </summary>
        public sealed class SymbolInfo
        {
            public int Id;

            public string Symbol = string.Empty;
        }

        /// <summary>
        /// Per-option record held in OptionEntries. The field initialisers are only defaults:
        /// LoadDerivatives sets every field except Underlying from the row, and Underlying is
        /// filled only when column 14 is not null.
        /// </summary>
        public sealed class OptionInfo
        {
            public int Id;

            public int MarketId;

            public int TickId;

            public int UnderlyingId;

            public int BrokerCostsId;

            public int CategoryId = 4;

            public double PointValue = 1d;

            public double LotSize = 1d;

            public OptionClass OptionClass = OptionClass.EUROPEAN;

            public OptionCalcMethod CalcMethod = OptionCalcMethod.BLACKSCHOLES;

            /// <summary>
            /// Filled in place by ParseUnderlyings and handed to OptionsData.T3_Underlying by
            /// BuildSymbolSelection.
            /// </summary>
            public List<string> Underlying = new List<string>();
        }

        /// <summary>
        /// Per-futures record held in FuturesEntries. LoadDerivatives sets every numeric field from
        /// the row. Currency keeps its empty default when no currency is found, and Group keeps it
        /// when column 11 is null.
        /// </summary>
        public sealed class FuturesInfo
        {
            public int SymbolManagerId;

            public int MarketId;

            public int CategoryId;

            public int TickId;

            public int BrokerCostsId;

            public double PointValue = 1d;

            public double LotSize = 1d;

            public string Currency = string.Empty;

            public string Group = string.Empty;
        }
    }
}
