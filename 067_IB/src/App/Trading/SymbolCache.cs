/*
 * Loads symbol, option, future and trading-date data from a MySQL database into static concurrent
 * dictionaries and lists, and builds SymbolSelection objects from that cached data on request.
 * RefreshCaches opens one connection and runs the loaders in a fixed order while the IsLoading
 * flag is set. LoadGroupCounts must run before LoadSymbols, because LoadSymbols reads
 * MarketGroupIds while it builds each SymbolRecord. GetSymbolSelection waits until IsLoading is
 * false, then hands one preloaded symbol to BuildSymbolSelection, which joins it with SymbolsById,
 * OptionsByUnderlying and FuturesByUnderlying. GetExpirationDate and GetLastTradeDate read the
 * date maps filled by LoadTradingDates, and PrepareDirectories creates and empties three working
 * folders.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using MySql.Data.MySqlClient;
using DataFeed;
using calneVo;
using zalneBex;
using beeUI;
using SymbolManagerConnector;
using IB;

namespace App.Trading
{
    /// <summary>
    /// All state here is static, so every thread in the process shares one copy of each cache, and
    /// each refresh replaces the contents of that copy.
    /// </summary>
    internal static class SymbolCache
    {
        /// <summary>
        /// Maps the int in column 2 of the first group query to the int in column 3. LoadSymbols
        /// uses it to replace SymbolRecord.BrokerCostsID, so it has to be filled before symbols
        /// load.
        /// </summary>
        public static ConcurrentDictionary<int, int> MarketGroupIds = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Filled the same way as MarketGroupIds, from the second group query. This class writes it
        /// but never reads it.
        /// </summary>
        public static ConcurrentDictionary<int, int> SectorGroupIds = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Filled the same way from the third group query. This class writes it but never reads it.
        /// </summary>
        public static ConcurrentDictionary<int, int> CategoryGroupIds = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Keyed by the int in column 2 of the symbol query. BuildSymbolSelection looks entries up
        /// by PreloadedSymbolData.ID, so the two ids must share one numbering.
        /// </summary>
        public static ConcurrentDictionary<int, SymbolRecord> SymbolsById = new ConcurrentDictionary<int, SymbolRecord>();
        /// <summary>
        /// Each key holds a plain List of OptionRecord, keyed by ComboRecord.CategoryId. The lists
        /// are mutated in place while LoadSymbols runs, and BuildSymbolSelection uses only the
        /// first entry of a list.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionRecord>>();
        /// <summary>
        /// Each key holds a plain List of FutureRecord, keyed by IndexRecord.ExpiryId.
        /// BuildSymbolSelection turns every entry of the list into a FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FutureRecord>> FuturesByUnderlying = new ConcurrentDictionary<int, List<FutureRecord>>();
        /// <summary>
        /// Stays true for the whole of RefreshCaches. GetSymbolSelection polls it, so readers never
        /// start building a selection while a refresh is running.
        /// </summary>
        public static readonly ThreadSafeBool IsLoading = new ThreadSafeBool(false);
        /// <summary>
        /// Maps an id to the latest expiration date seen for it. Every value carries
        /// DateTimeKind.Utc.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> ExpirationDates = new ConcurrentDictionary<int, DateTime>();
        /// <summary>
        /// Maps an id to the latest last-trade date seen for it, also marked as UTC.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> LastTradeDates = new ConcurrentDictionary<int, DateTime>();
        /// <summary>
        /// Plain lists, not concurrent ones, cleared and refilled by LoadComboItems. Each item
        /// shows the text from column 2 and carries the boxed int from column 0.
        /// </summary>
        public static List<ComboItem> FuturesComboItems = new List<ComboItem>();
        public static List<ComboItem> OptionComboItems = new List<ComboItem>();

        /// <summary>
        /// Reloads every cache over one database connection, in the order the calls appear below.
        /// Pass skipScript as true to leave out only the script step.
        /// </summary>
        public static void RefreshCaches(bool skipScript = false)
        {
            // While a refresh is already running, a second call returns at once without waiting,
            // so that caller continues before the running refresh has finished.
            if (IsLoading.Value) return;
            IsLoading.Value = true;

            try
            {
                // If CreateConnection throws, the exception leaves this method. The outer finally
                // still clears IsLoading.
                using (DbConnection connection = ctlBookSettings.CreateConnection(default(SymbolManagerConnector.Connection.ForcedDBPermissions), CharTableControl.ReadCachedString(158029552, typeof(ExchangeMarker), 4), 0L))
                {
                    try
                    {
                        // When skipScript is true, only the script step is skipped; all the
                        // loading steps below still run.
                        if (!skipScript)
                        {
                            GenericConverterHelper.RunScript(connection as MySqlConnection, 'D', 12);
                        }

                        // LoadComboItems, LoadSymbols and LoadTradingDates catch their own errors.
                        // An exception from any other step jumps to the catch below, and the steps
                        // after it do not run.
                        LoadComboItems(connection as MySqlConnection);
                        // These direct casts throw InvalidCastException when the connection is not
                        // a MySqlConnection. The `as` casts on the other lines give null instead,
                        // and the loaders then return early.
                        CharTableControl.LoadDefaultValues((MySqlConnection)connection, true, CharTableControl.ReadCachedString(158029559, typeof(CategoryMarker), 0), '͕', 830);
                        CharTableControl.PreloadSecurities((MySqlConnection)connection, TwsRequestQueue.LookupCachedString(7, 5, 222258894, '\u0095'), CharTableControl.ReadCachedAltString(7, typeof(GenericConverterHelper.KeyMarker), 2105431380), TwsRequestQueue.LookupCachedString(14, 6, 222258897, '\u0013'), 'ų', 349);
                        // LoadGroupCounts has no catch of its own. If it fails, LoadSymbols and
                        // LoadTradingDates are skipped, and the three group maps may be left
                        // partly filled.
                        LoadGroupCounts(connection as MySqlConnection);
                        LoadSymbols(connection as MySqlConnection);
                        LoadTradingDates(connection as MySqlConnection);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and not rethrown. Callers get no signal that the
                        // refresh failed, and the caches may hold partial data.
                        Logger.DFIB.Error(ex);
                    }
                    finally
                    {
                        // The connection is closed here, and then disposed again when the using
                        // block ends.
                        MySqlConnection mySqlConnection = connection as MySqlConnection;
                        if (mySqlConnection != null) mySqlConnection.Close();
                    }
                }
            }
            finally
            {
                // Clearing the flag in finally matters. If it stayed set after an exception, every
                // call to GetSymbolSelection would poll forever.
                IsLoading.Value = false;
            }
        }

        /// <summary>
        /// Runs three queries of the same shape, each given UserInfo.SymbolManagerID as an Int32
        /// parameter. For each query, every row maps its column 2 to its column 3 in one of the
        /// three maps.
        /// </summary>
        private static void LoadGroupCounts(MySqlConnection connection)
        {
            // The maps are cleared before the connection check. A null or closed connection
            // therefore leaves all three empty, while the other loaders return first and keep
            // their old data.
            MarketGroupIds.Clear();
            SectorGroupIds.Clear();
            CategoryGroupIds.Clear();

            if (connection == null) return;
            if (connection.State != ConnectionState.Open) return;

            using (MySqlCommand command = new MySqlCommand(EventRaiser.LookupString(2091355761, null, 6, 4L), connection))
            {
                // The id goes in as a typed parameter, not as text joined into the SQL string.
                command.Parameters.Add(new MySqlParameter(EventRaiser.LookupText(13L, 1308318954, 6, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        int count = reader.GetInt32(3);
                        // When a key repeats, the later row wins. For example, rows (5, 3) and
                        // then (5, 8) leave 5 mapped to 8.
                        MarketGroupIds.AddOrUpdate(key, count, (k, v) => count);
                    }

                    // Closing the reader before the next command runs matters, because a MySQL
                    // connection allows only one open reader at a time.
                    reader.Close();
                }
            }

            // Second query: sector rows go into SectorGroupIds under the same rules as the market
            // rows.
            using (MySqlCommand command = new MySqlCommand(CharTableControl.ReadCachedString(158029543, typeof(LoaderMarker), 3), connection))
            {
                command.Parameters.Add(new MySqlParameter(EventRaiser.LookupText(9L, 1308318956, 0, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        int total = reader.GetInt32(3);
                        // When a key repeats, the later row overwrites the earlier one, as in the
                        // market map.
                        SectorGroupIds.AddOrUpdate(key, total, (k, v) => total);
                    }

                    reader.Close();
                }
            }

            // Third query: category rows go into CategoryGroupIds.
            using (MySqlCommand command = new MySqlCommand(TwsRequestQueue.LookupCachedString(13, 5, 222258914, 'ÿ'), connection))
            {
                command.Parameters.Add(new MySqlParameter(EventRaiser.LookupText(9L, 1308318948, 8, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        int amount = reader.GetInt32(3);
                        CategoryGroupIds.AddOrUpdate(key, amount, (k, v) => amount);
                    }

                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Refills the two combo item lists from two queries, each given UserInfo.SymbolManagerID
        /// as a parameter.
        /// </summary>
        private static void LoadComboItems(MySqlConnection connection)
        {
            // The method returns before clearing anything, so an unusable connection keeps the
            // previous items.
            if (connection == null) return;
            if (connection.State != ConnectionState.Open) return;

            try
            {
                // The clears happen inside the try. If the second query fails, FuturesComboItems
                // is already refilled, while OptionComboItems stays empty or partly filled.
                FuturesComboItems.Clear();
                OptionComboItems.Clear();

                using (MySqlCommand command = new MySqlCommand(GenericConverterHelper.LookupString(0, null, 474959133), connection))
                {
                    command.Parameters.Add(new MySqlParameter(EventRaiser.LookupText(11L, 1308318958, 2, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The text comes from column 2 and the value is the int from column 0,
                            // boxed to object.
                            FuturesComboItems.Add(new ComboItem(reader.GetString(2), (object)reader.GetInt32(0)));
                        }

                        reader.Close();
                    }
                }

                using (MySqlCommand command = new MySqlCommand(EventRaiser.LookupString(2091355703, null, 0, 12L), connection))
                {
                    command.Parameters.Add(new MySqlParameter(EventRaiser.LookupText(2L, 1308318955, 7, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Same layout as the futures items: text from column 2, value from
                            // column 0.
                            OptionComboItems.Add(new ComboItem(reader.GetString(2), (object)reader.GetInt32(0)));
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged, and RefreshCaches goes on to its next step.
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Runs seven queries. The first fills SymbolsById directly. The next six read rows into
        /// local lists, and two joins over those lists then build OptionsByUnderlying and
        /// FuturesByUnderlying.
        /// </summary>
        private static void LoadSymbols(MySqlConnection connection)
        {
            if (connection == null) return;
            if (connection.State != ConnectionState.Open) return;

            try
            {
                // All three maps are emptied up front. If a later query throws, SymbolsById may
                // already be full while the option and future maps stay empty.
                SymbolsById.Clear();
                OptionsByUnderlying.Clear();
                FuturesByUnderlying.Clear();

                string query = string.Empty;
                // With no filter, a fixed query is used. Otherwise the filter text is put into the
                // {0} slot of a format string.
                string filter = FloatHelper.GetSymbolFilter(227, '¹');

                if (string.IsNullOrEmpty(filter))
                {
                    query = IB.Properties.Resources.LookupString('^', null, 1111862092, 0);
                }
                else
                {
                    query = string.Format(GenericConverterHelper.LookupText(320024133, null, 2), filter);
                }

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 2 is the cache key. BrokerCostsID starts as column 10 and may
                            // be replaced below.
                            int id = reader.GetInt32(2);
                            SymbolRecord record = new SymbolRecord()
                            {
                                BrokerCostsID = reader.GetInt32(10),
                                Multiplier = reader.GetDouble(7),
                                Symbol = reader.GetString(3)
                            };

                            // When columns 4 to 6 are NULL, the fields keep their string.Empty
                            // defaults rather than becoming null.
                            if (!reader.IsDBNull(4)) record.Exchange = reader.GetString(4);
                            if (!reader.IsDBNull(5)) record.PrimaryExchange = reader.GetString(5);
                            if (!reader.IsDBNull(6)) record.Expiry = reader.GetString(6);

                            int groupId;
                            // int.MinValue marks "no group entry", so any real value from
                            // MarketGroupIds, including 0, counts as found.
                            if (!MarketGroupIds.TryGetValue(id, out groupId))
                            {
                                groupId = int.MinValue;
                            }

                            // For example, if id 42 has an entry of 7 in MarketGroupIds,
                            // BrokerCostsID becomes 7. Without an entry it keeps the column 10
                            // value.
                            if (groupId != int.MinValue)
                            {
                                record.BrokerCostsID = groupId;
                            }

                            // When an id repeats, the later row replaces the earlier record.
                            SymbolsById.AddOrUpdate(id, record, (key, existing) => record);
                        }

                        reader.Close();
                    }
                }

                // Columns 6 and 7 of this query are not read.
                List<ComboRecord> combos = new List<ComboRecord>();
                query = TwsRequestQueue.LookupCachedString(4, 6, 222258873, '\u0088');

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ComboRecord combo = new ComboRecord();
                            combo.UnderlyingId = reader.GetInt32(0);
                            combo.ContractId = reader.GetInt32(1);
                            combo.CategoryId = reader.GetInt32(2);
                            combo.CurrencyId = reader.GetInt32(3);
                            combo.PointValue = reader.GetDouble(4);
                            combo.LotSize = reader.GetDouble(5);
                            // Every combo gets TickId 1 and BrokerCostsId 4. These become
                            // OptionRecord.ContractMonthId and SecurityId, which are later passed
                            // to ApplyStyle.
                            combo.TickId = 1;
                            combo.BrokerCostsId = 4;
                            combo.ExpiryDays = reader.GetInt32(8);
                            combo.Ratio = reader.GetInt32(9);
                            combo.MarketId = reader.GetInt32(10);
                            combos.Add(combo);
                        }

                        reader.Close();
                    }
                }

                // Index rows are read in full here and matched to currency records in the futures
                // join below.
                List<IndexRecord> indexes = new List<IndexRecord>();
                query = CharTableControl.ReadCachedString(158029483, typeof(EventRaiser.KeyMarker), 7);

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            IndexRecord index = new IndexRecord();
                            index.MarketId = reader.GetInt32(0);
                            index.StrikeId = reader.GetInt32(1);
                            index.ExpiryId = reader.GetInt32(2);
                            index.Strike = reader.GetDouble(3);
                            index.Weight = reader.GetDouble(4);
                            index.TickId = reader.GetInt32(5);
                            index.BrokerCostsId = reader.GetInt32(6);
                            index.SymbolManagerId = reader.GetInt32(7);
                            indexes.Add(index);
                        }

                        reader.Close();
                    }
                }

                // Contract rows drive the options join. Each one yields at most one OptionRecord.
                List<ContractRecord> contracts = new List<ContractRecord>();
                query = EventRaiser.LookupString(2091355899, null, 7, 15L);

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ContractRecord contract = new ContractRecord()
                            {
                                SymbolId = reader.GetInt32(0),
                                ContractMonthId = reader.GetInt32(1),
                                CategoryId = reader.GetInt32(2),
                                Symbol = reader.GetString(3)
                            };

                            // Unlike SymbolRecord, NULL text columns become null here. That null
                            // then replaces the string.Empty defaults of OptionRecord.
                            contract.LocalSymbol = reader.IsDBNull(4) ? null : reader.GetString(4);
                            contract.Right = reader.IsDBNull(5) ? null : reader.GetString(5);
                            contract.Strike = reader.GetDouble(6);
                            contract.Timezone = reader.IsDBNull(7) ? null : reader.GetString(7);
                            contract.MarketId = reader.GetInt32(8);
                            contract.Weight = reader.GetDouble(9);
                            // The int is cast to the enum without a range check, so any stored
                            // number is accepted.
                            contract.ChainDownloadMode = (OptionsChainDownloadMode)reader.GetInt32(11);
                            // Any nonzero value means true.
                            contract.UseBidAsk = reader.GetInt32(12) != 0;

                            // Column 10 may be NULL. In that case StrikeGroupId stays null, and so
                            // does OptionRecord.ExpiryDays.
                            if (!reader.IsDBNull(10))
                            {
                                contract.StrikeGroupId = reader.GetInt32(10);
                            }

                            contracts.Add(contract);
                        }

                        reader.Close();
                    }
                }

                List<ExpiryRecord> expiries = new List<ExpiryRecord>();

                // UseSharedSymbols selects a fixed query. Otherwise the SymbolManagerID is
                // formatted into the query text.
                if (ContractFieldSetters.UseSharedSymbols(540, 'ɜ'))
                {
                    query = TwsRequestQueue.LookupCachedString(12, 0, 222258771, '\n');
                }
                else
                {
                    query = string.Format(IB.Properties.Resources.LookupString('ï', null, 1111862107, 3), (object)UserInfo.SymbolManagerID);
                }

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            expiries.Add(new ExpiryRecord()
                            {
                                ContractId = reader.GetInt32(0),
                                ExpiryId = reader.GetInt32(1),
                                CategoryId = reader.GetInt32(2),
                                DaysToExpiry = reader.GetInt32(3)
                            });
                        }

                        reader.Close();
                    }
                }

                // Currency rows drive the futures join. Each one yields at most one FutureRecord.
                List<CurrencyRecord> currencyRecords = new List<CurrencyRecord>();
                query = CharTableControl.ReadCachedString(158029448, typeof(SymbolGridPanel.IdFilter), 0);

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CurrencyRecord currencyRecord = new CurrencyRecord()
                            {
                                CategoryId = reader.GetInt32(0),
                                CurrencyId = reader.GetInt32(1),
                                MarketId = reader.GetInt32(2),
                                Symbol = reader.GetString(3)
                            };

                            currencyRecord.Exchange = reader.IsDBNull(4) ? null : reader.GetString(4);
                            currencyRecord.PrimaryExchange = reader.IsDBNull(5) ? null : reader.GetString(5);
                            currencyRecord.Multiplier = reader.GetDouble(6);
                            currencyRecord.TradingClass = reader.IsDBNull(7) ? null : reader.GetString(7);
                            currencyRecord.BrokerCostsId = reader.GetInt32(8);
                            currencyRecords.Add(currencyRecord);
                        }

                        reader.Close();
                    }
                }

                // As with expiries, UseSharedSymbols decides between a fixed query and one that
                // contains SymbolManagerID.
                List<SessionRecord> sessions = new List<SessionRecord>();

                if (ContractFieldSetters.UseSharedSymbols(844, '̌'))
                {
                    query = GenericConverterHelper.LookupText(320024157, null, 2);
                }
                else
                {
                    query = string.Format(TwsRequestQueue.LookupCachedString(1, 6, 222258719, '>'), (object)UserInfo.SymbolManagerID);
                }

                using (MySqlCommand command = new MySqlCommand(query, connection))
                {
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            sessions.Add(new SessionRecord()
                            {
                                MarketId = reader.GetInt32(0),
                                CategoryId = reader.GetInt32(1),
                                CurrencyId = reader.GetInt32(2),
                                TickId = reader.GetInt32(3)
                            });
                        }

                        reader.Close();
                    }
                }

                // Each contract is paired with the first combo whose UnderlyingId equals the
                // contract's CategoryId, and contracts with no match are dropped. FirstOrDefault
                // is a linear scan, so the join costs contracts times combos.
                foreach (ContractRecord contract in contracts)
                {
                    ComboRecord combo = combos.FirstOrDefault(c => c.UnderlyingId == contract.CategoryId);
                    if (combo == null) continue;

                    OptionRecord option = new OptionRecord();
                    // The field names on the two sides differ. The assignments below are exactly
                    // what BuildSymbolSelection later reads; for example, OptionRecord.Multiplier
                    // comes from ContractRecord.Strike, and TradingClass comes from Timezone.
                    option.MarketID = contract.CategoryId;
                    option.CategoryID = combo.CurrencyId;
                    option.PointValue = combo.PointValue;
                    option.LotSize = combo.LotSize;
                    option.ContractMonthId = combo.TickId;
                    option.SecurityId = combo.BrokerCostsId;
                    option.CurrencyID = combo.Ratio;
                    option.TickID = combo.MarketId;
                    option.Symbol = contract.Symbol;
                    option.Multiplier = contract.Strike;
                    // This value can be replaced further down by the DaysToExpiry of a matching
                    // expiry row.
                    option.BrokerCostsID = contract.MarketId;
                    option.SecondaryMarketID = combo.ExpiryDays;
                    option.Exchange = contract.LocalSymbol;
                    option.PrimaryExchange = contract.Right;
                    option.TradingClass = contract.Timezone;
                    option.StrikeMultiplier = contract.Weight;
                    option.ExpiryDays = contract.StrikeGroupId;
                    option.ChainDownloadMode = contract.ChainDownloadMode;
                    option.UseBidAskForRealtime = contract.UseBidAsk;

                    CategoryDescription category;
                    // The category is looked up by option.CategoryID, which holds
                    // combo.CurrencyId. If it is absent, SecurityType keeps string.Empty.
                    if (!SymbolManagerConnector.Connection.categories.TryGetValue(option.CategoryID, out category))
                    {
                        category = null;
                    }

                    if (category != null)
                    {
                        option.SecurityType = category.Abbreviation;
                    }

                    CurrencyDescription currency;
                    // The currency is looked up by option.CurrencyID, which holds combo.Ratio. If
                    // it is absent, Currency keeps string.Empty.
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(option.CurrencyID, out currency))
                    {
                        currency = null;
                    }

                    if (currency != null)
                    {
                        option.Currency = currency.Name;
                    }

                    // The first expiry row with the contract's CategoryId overrides BrokerCostsID.
                    // Later matching rows are ignored.
                    ExpiryRecord expiry = expiries.FirstOrDefault(e => e.CategoryId == contract.CategoryId);
                    if (expiry != null)
                    {
                        option.BrokerCostsID = expiry.DaysToExpiry;
                    }

                    // Options are keyed by combo.CategoryId. The first option for a key creates a
                    // one-item list, and later ones are added to that same list; for example, two
                    // contracts that match a combo with CategoryId 9 leave a list of two under 9.
                    OptionsByUnderlying.AddOrUpdate(combo.CategoryId, new List<OptionRecord>() { option }, (key, list) =>
                    {
                        if (list == null) return new List<OptionRecord>() { option };
                        list.Add(option);
                        return list;
                    });
                }

                // Each currency record is paired with the first index whose MarketId equals its
                // own MarketId. Records with no match are skipped.
                foreach (CurrencyRecord currencyRecord in currencyRecords)
                {
                    IndexRecord index = indexes.FirstOrDefault(i => i.MarketId == currencyRecord.MarketId);
                    if (index == null) continue;

                    FutureRecord future = new FutureRecord();
                    future.SymbolManagerId = index.MarketId;
                    future.PointValue = index.Strike;
                    future.LotSize = index.Weight;
                    future.MarketId = index.TickId;
                    future.LocalSymbolId = index.BrokerCostsId;
                    future.TickId = index.SymbolManagerId;
                    future.IBSymbol = currencyRecord.Symbol;
                    future.IBMultiplier = currencyRecord.Multiplier;
                    future.BrokerCostsId = currencyRecord.BrokerCostsId;
                    future.IBExchange = currencyRecord.Exchange;
                    future.IBPrimaryExchange = currencyRecord.PrimaryExchange;
                    future.IBTradingClass = currencyRecord.TradingClass;

                    CurrencyDescription currency;
                    // The currency is looked up by LocalSymbolId, which came from
                    // index.BrokerCostsId, not from currencyRecord.CurrencyId.
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(future.LocalSymbolId, out currency))
                    {
                        currency = null;
                    }

                    if (currency != null)
                    {
                        future.IBCurrency = currency.Name;
                    }

                    // A session is matched when its CurrencyId equals the currency record's
                    // MarketId. Its TickId then replaces the BrokerCostsId copied just above.
                    SessionRecord session = sessions.FirstOrDefault(s => s.CurrencyId == currencyRecord.MarketId);
                    if (session != null)
                    {
                        future.BrokerCostsId = session.TickId;
                    }

                    // Futures are grouped under index.ExpiryId. BuildSymbolSelection reads them
                    // back with symbol.ID, and several currency records can add to one key's list.
                    FuturesByUnderlying.AddOrUpdate(index.ExpiryId, new List<FutureRecord>() { future }, (key, list) =>
                    {
                        if (list == null) return new List<FutureRecord>() { future };
                        list.Add(future);
                        return list;
                    });
                }
            }
            catch (Exception ex)
            {
                // The error is logged. The maps keep whatever had been built before the failure.
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Fills LastTradeDates and ExpirationDates from one query that takes one string parameter.
        /// Column 1 holds a kind name, column 2 an id, and column 3 a date.
        /// </summary>
        private static void LoadTradingDates(MySqlConnection connection)
        {
            if (connection == null) return;
            if (connection.State != ConnectionState.Open) return;

            try
            {
                // These clears run only after the connection check passes, so an unusable
                // connection keeps the old dates.
                LastTradeDates.Clear();
                ExpirationDates.Clear();

                using (MySqlCommand command = new MySqlCommand(TwsRequestQueue.LookupCachedString(8, 3, 222259141, '$'), connection))
                {
                    command.Parameters.Add(new MySqlParameter(DateTimeHelper.LookupString(1145121495, null, '\u000F', 8), MySqlDbType.String) { Value = TwsRequestQueue.LookupCachedString(3, 8, 222258883, 'T') });

                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Names that FindByName does not recognise give DateKind.None, and
                            // those rows are skipped.
                            DateKind kind = ExchangeLookup.FindByName(reader.GetString(1));
                            if (kind == DateKind.None) continue;

                            int id = reader.GetInt32(2);
                            // SpecifyKind only relabels the value as UTC. The clock value itself
                            // is not shifted.
                            DateTime date = DateTime.SpecifyKind(reader.GetDateTime(3), DateTimeKind.Utc);

                            // A row of kind All is written to both maps.
                            if (kind == DateKind.LastTradeDate || kind == DateKind.All)
                            {
                                // When an id repeats, the later of the two dates is kept whatever
                                // the row order, so the maps always hold the latest date per id.
                                LastTradeDates.AddOrUpdate(id, date, (key, existing) => existing > date ? existing : date);
                            }

                            if (kind == DateKind.ExpirationDate || kind == DateKind.All)
                            {
                                ExpirationDates.AddOrUpdate(id, date, (key, existing) => existing > date ? existing : date);
                            }
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Copies the preloaded symbol into a new SymbolSelection, then adds category and currency
        /// names, the cached SymbolRecord, the first cached option and all cached futures. Any
        /// exception is logged and turns into a null result.
        /// </summary>
        public static SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData symbol, BrokerOrderParameters parameters)
        {
            try
            {
                // A null input gives null. This is also what happens when GetSymbolSelection finds
                // no symbol with the requested id.
                if (symbol == null) return null;

                // The selection always starts with exactly one market id, taken from the symbol
                // itself.
                List<int> marketIds = new List<int>() { symbol.MarketID };

                SymbolSelection selection = new SymbolSelection()
                {
                    ID = symbol.ID.ToString(),
                    Name = symbol.Name,
                    Strike = 0,
                    Right = string.Empty,
                    LocalSymbol = string.Empty,
                    PointValue = symbol.PointValue,
                    LotSize = symbol.LotSize,
                    TickID = symbol.TickID,
                    IncludeExpired = false,
                    DataFeed = TwsRequestQueue.LookupCachedString(1, 4, 222258895, 'æ'),
                    MarketIDs = marketIds,
                    CategoryID = symbol.CategoryID,
                    CurrencyID = symbol.CurrencyID,
                    SectorID = symbol.SectorID,
                    ETFRatio = 1,
                    ISIN = symbol.Isin,
                    SecurityID = symbol.ID,
                    Exchange = string.Empty,
                    PrimaryExchange = string.Empty,
                    UseBidAskForRealtime = symbol.UseBidAsk
                };

                selection.BrokerOrderParameters = parameters;

                CategoryDescription category;

                // If the category is absent, SecurityType stays at whatever the SymbolSelection
                // constructor set.
                if (!SymbolManagerConnector.Connection.categories.TryGetValue(symbol.CategoryID, out category))
                {
                    category = null;
                }

                if (category != null)
                {
                    selection.SecurityType = category.Abbreviation;
                }

                CurrencyDescription currency;

                if (!SymbolManagerConnector.Connection.currencies.TryGetValue(symbol.CurrencyID, out currency))
                {
                    currency = null;
                }

                if (currency != null)
                {
                    selection.Currency = currency.Name;
                }

                SymbolRecord record;

                // Without a cached record, Symbol and the other fields below keep the values from
                // the initializer above.
                if (!SymbolsById.TryGetValue(symbol.ID, out record))
                {
                    record = null;
                }

                if (record != null)
                {
                    selection.Symbol = record.Symbol;
                    selection.Exchange = record.Exchange;
                    selection.PrimaryExchange = record.PrimaryExchange;
                    selection.strExpiry = record.Expiry;
                    // InstalledUICulture sets the decimal separator, so a multiplier of 0.5 can
                    // come out as "0,5" on some systems.
                    selection.Multiplier = record.Multiplier.ToString(CultureInfo.InstalledUICulture);
                    selection.BrokerCostsID = record.BrokerCostsID;
                }

                List<OptionRecord> options;

                // Only the first OptionRecord in the list is used. Any further entries for this id
                // are ignored.
                if (!OptionsByUnderlying.TryGetValue(symbol.ID, out options))
                {
                    options = null;
                }

                if (options != null)
                {
                    if (options.Count > 0)
                    {
                        OptionRecord option = options[0] as OptionRecord;

                        if (option != null)
                        {
                            // The options market list holds the single SecondaryMarketID, which
                            // LoadSymbols took from combo.ExpiryDays.
                            selection.OptionsData = new OptionsSymbol()
                            {
                                CategoryID = option.CategoryID,
                                IW_Symbol = string.Empty,
                                PointValue = option.PointValue,
                                LotSize = option.LotSize,
                                MarketIDs = new List<int>() { option.SecondaryMarketID },
                                TickID = option.TickID,
                                BrokerCostsID = option.BrokerCostsID,
                                ChainDownloadMode = option.ChainDownloadMode
                            };

                            // The values passed here are the fixed TickId 1 and BrokerCostsId 4
                            // that every ComboRecord carries.
                            TwsRequestQueue.ApplyStyle(selection.OptionsData, option.ContractMonthId, option.SecurityId, '̍', '̧');

                            // These two lists are emptied after ApplyStyle, so they end up empty
                            // whatever ApplyStyle put in them.
                            selection.OptionsData.T3_Exclude.Clear();
                            selection.OptionsData.T3_Search.Clear();

                            // optionsSymbol refers to the same object as selection.OptionsData, so
                            // setting IB_Symbol on it changes the selection's options data.
                            OptionsSymbol optionsSymbol = selection.OptionsData;

                            // A nested SymbolSelection that describes the option contract. Its
                            // OptionsData is null, so the nesting stops at this level.
                            SymbolSelection defaultSelection = new SymbolSelection()
                            {
                                DataFeed = TwsRequestQueue.LookupCachedString(13, 2, 222258889, '\u009B'),
                                Expiry = DateTime.MinValue,
                                IncludeExpired = false,
                                LocalSymbol = string.Empty,
                                OptionsData = null,
                                OrderType = default(OrderTypes),
                                Overnight = false,
                                Right = string.Empty,
                                strExpiry = string.Empty,
                                Strike = 0,
                                Timezone = string.Empty,
                                Weight = 1,
                                BrokerOrderParameters = selection.BrokerOrderParameters,
                                CategoryID = option.CategoryID,
                                SecurityType = option.SecurityType,
                                PointValue = selection.OptionsData.PointValue,
                                LotSize = selection.OptionsData.LotSize,
                                Currency = option.Currency,
                                CurrencyID = option.CurrencyID,
                                TickID = selection.OptionsData.TickID,
                                Symbol = option.Symbol,
                                Exchange = option.Exchange,
                                PrimaryExchange = option.PrimaryExchange,
                                Multiplier = option.Multiplier.ToString(CultureInfo.InstalledUICulture),
                                TradingClass = option.TradingClass,
                                BrokerCostsID = selection.OptionsData.BrokerCostsID,
                                StrikeMultiplier = option.StrikeMultiplier
                            };

                            defaultSelection.UseBidAskForRealtime = option.UseBidAskForRealtime;
                            optionsSymbol.IB_Symbol = defaultSelection;
                            // Empties the market list of the nested selection that was just
                            // attached.
                            selection.OptionsData.IB_Symbol.MarketIDs.Clear();
                        }
                    }
                }

                List<FutureRecord> futures;

                if (!FuturesByUnderlying.TryGetValue(symbol.ID, out futures))
                {
                    futures = null;
                }

                if (futures != null)
                {
                    // Every non-null future becomes one FuturesSymbol. The IW, Zenvirel and T3
                    // fields are set to empty values or null.
                    foreach (FutureRecord future in futures)
                    {
                        if (future == null) continue;

                        FuturesSymbol item = new FuturesSymbol()
                        {
                            IW_Market = string.Empty,
                            IW_Search = null,
                            IW_Type = string.Empty,
                            Zenvirel_MarketCode = string.Empty,
                            Zenvirel_UnderlyingMarketCode = string.Empty,
                            Zenvirel_UnderlyingStockCode = string.Empty,
                            T3_Group = string.Empty,
                            SymbolManagerID = future.SymbolManagerId,
                            PointValue = future.PointValue,
                            LotSize = future.LotSize,
                            MarketID = future.MarketId,
                            IB_Currency = future.IBCurrency,
                            TickID = future.TickId,
                            IB_Symbol = future.IBSymbol,
                            IB_Exchange = future.IBExchange,
                            IB_PrimaryExchange = future.IBPrimaryExchange,
                            IB_Multiplier = future.IBMultiplier.ToString(CultureInfo.InstalledUICulture),
                            IB_TradingClass = future.IBTradingClass,
                            BrokerCostsID = future.BrokerCostsId
                        };

                        // FuturesData is created on the first item only, so when there are no
                        // futures it keeps the value the constructor gave it.
                        if (selection.FuturesData == null) selection.FuturesData = new List<FuturesSymbol>();
                        selection.FuturesData.Add(item);
                    }
                }

                // Runs for every selection that is built, whether or not it has futures.
                IBDataFeed.AdjustFTMIBFutures(selection);
                return selection;
            }
            catch (Exception ex)
            {
                // An exception from any step, including AdjustFTMIBFutures, is logged and the
                // caller gets null.
                Logger.DFIB.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// AggressiveInlining is only a hint to the JIT and does not change what the method does.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection GetSymbolSelection(int itemID, BrokerOrderParameters parameters)
        {
            // Polls every 50 ms with no timeout, blocking the calling thread for as long as a
            // refresh runs.
            while (IsLoading.Value)
            {
                Thread.Sleep(50);
            }

            // The lookup key is built from itemID. If the result is not a List of
            // PreloadedSymbolData, the `as` cast gives null and the method returns null.
            List<UnderlyingGrid.PreloadedSymbolData> symbols = UnderlyingGrid.GetPreloadedSymbols(TwsRequestQueue.LookupCachedString(itemID, 0, 222258891, 'i')) as List<UnderlyingGrid.PreloadedSymbolData>;

            if (symbols == null) return null;

            // Takes the first symbol whose ID equals itemID. If there is none, null goes to
            // BuildSymbolSelection, which returns null.
            return BuildSymbolSelection(symbols.FirstOrDefault(s => s.ID == itemID), parameters);
        }

        /// <summary>
        /// Builds three folder paths under one root inside the data folder, creates them, and
        /// deletes the files directly inside each one. There is no catch, so a file that cannot be
        /// deleted throws and stops the remaining cleanup.
        /// </summary>
        public static void PrepareDirectories()
        {
            string root = Path.Combine(ConfigHelper.GetDataFolder(221, 161), EventRaiser.LookupText(13L, 1308318944, 5, null));
            string firstPath = Path.Combine(root, CharTableControl.ReadCachedAltString(7, typeof(IBDataFeed.KeyMarker), 2105431377));
            string secondPath = Path.Combine(root, IB.Properties.Resources.LookupString('\u008A', null, 1111862017, 2));
            string thirdPath = Path.Combine(root, DateTimeHelper.LookupString(1145121488, null, '\u0081', 5));

            // CreateDirectory does nothing when the folder already exists, and it creates any
            // missing parent folders.
            Directory.CreateDirectory(firstPath);
            Directory.CreateDirectory(secondPath);
            Directory.CreateDirectory(thirdPath);

            Action<string> clean = path =>
            {
                // Empty paths and missing folders are skipped, so the helper never throws for an
                // absent directory.
                if (string.IsNullOrEmpty(path)) return;
                if (!Directory.Exists(path)) return;

                DirectoryInfo directory = new DirectoryInfo(path);

                // Only top-level files are deleted. Subfolders and their contents are left in
                // place.
                foreach (FileInfo file in directory.EnumerateFiles())
                {
                    if (file == null) continue;

                    file.Delete();
                }
            };

            clean(firstPath);
            clean(secondPath);
            clean(thirdPath);
        }

        /// <summary>
        /// Ids below 1 and ids with no stored date both return DateTime.MinValue, so callers must
        /// treat MinValue as "no date".
        /// </summary>
        public static DateTime GetExpirationDate(int id)
        {
            if (id < 1) return DateTime.MinValue;

            DateTime date;
            if (!ExpirationDates.TryGetValue(id, out date))
            {
                date = DateTime.MinValue;
            }

            return date;
        }

        /// <summary>
        /// Same rules as GetExpirationDate, but reading LastTradeDates.
        /// </summary>
        public static DateTime GetLastTradeDate(int id)
        {
            if (id < 1) return DateTime.MinValue;

            DateTime date;
            if (!LastTradeDates.TryGetValue(id, out date))
            {
                date = DateTime.MinValue;
            }

            return date;
        }

        /// <summary>
        /// FindByName matches the member names against the text in the date rows. None is its
        /// result for unknown names, and All sends a date to both maps.
        /// </summary>
        public enum DateKind
        {
            All = 0,
            LastTradeDate = 1,
            ExpirationDate = 2,
            None = 3
        }

        /// <summary>
        /// One row of the main symbol query. The defaults stay in place when the nullable text
        /// columns are NULL.
        /// </summary>
        public sealed class SymbolRecord
        {
            public int BrokerCostsID;
            public string Symbol = string.Empty;
            public string Exchange = string.Empty;
            public string PrimaryExchange = string.Empty;
            public string Expiry = string.Empty;
            public double Multiplier = 1d;
        }

        /// <summary>
        /// Built by joining one ContractRecord with one ComboRecord. The field names do not match
        /// the source columns, so the assignments in LoadSymbols define what each field holds.
        /// </summary>
        public sealed class OptionRecord
        {
            public int MarketID;
            public int CategoryID;
            public int ContractMonthId;
            public int SecurityId;
            public int SecondaryMarketID;
            public int CurrencyID;
            public int TickID;
            public int BrokerCostsID;
            /// <summary>
            /// Nullable because it comes from ContractRecord.StrikeGroupId, which is null when its
            /// column is NULL.
            /// </summary>
            public int? ExpiryDays;
            public OptionsChainDownloadMode ChainDownloadMode;
            public string SecurityType = string.Empty;
            public double PointValue = 1d;
            public double LotSize = 1d;
            public string Currency = string.Empty;
            public string Symbol = string.Empty;
            public string Exchange = string.Empty;
            public string PrimaryExchange = string.Empty;
            public double Multiplier = 1d;
            public string TradingClass = string.Empty;
            public double StrikeMultiplier = 1d;
            /// <summary>
            /// The true default is always overwritten from ContractRecord.UseBidAsk when
            /// LoadSymbols creates the record.
            /// </summary>
            public bool UseBidAskForRealtime = true;
        }

        /// <summary>
        /// Built by joining one CurrencyRecord with one IndexRecord. BuildSymbolSelection copies it
        /// field by field into a FuturesSymbol.
        /// </summary>
        public sealed class FutureRecord
        {
            public int SymbolManagerId;
            public int MarketId;
            public int LocalSymbolId;
            public int TickId;
            public int BrokerCostsId;
            public double PointValue = 1d;
            public double LotSize = 1d;
            public string IBCurrency = string.Empty;
            public string IBSymbol = string.Empty;
            public string IBExchange = string.Empty;
            public string IBPrimaryExchange = string.Empty;
            public double IBMultiplier = 1d;
            public string IBTradingClass = string.Empty;
        }

        /// <summary>
        /// One row of the combo query. The join matches on UnderlyingId and groups options under
        /// CategoryId.
        /// </summary>
        public sealed class ComboRecord
        {
            public int UnderlyingId;
            public int ContractId;
            public int CategoryId;
            public int CurrencyId;
            public double PointValue;
            public double LotSize;
            public int TickId;
            public int BrokerCostsId;
            public int ExpiryDays;
            public int Ratio;
            public int MarketId;
        }

        /// <summary>
        /// One contract row. Nullable text columns are stored as null.
        /// </summary>
        public sealed class ContractRecord
        {
            public int SymbolId;
            public int ContractMonthId;
            public int CategoryId;
            public string Symbol;
            public string LocalSymbol;
            public string Right;
            public double Strike;
            public string Timezone;
            public int MarketId;
            /// <summary>
            /// Null when column 10 is NULL. It is carried through to OptionRecord.ExpiryDays.
            /// </summary>
            public int? StrikeGroupId;
            public OptionsChainDownloadMode ChainDownloadMode;
            public bool UseBidAsk;
            public double Weight = 1d;
        }

        /// <summary>
        /// One expiry row. The options join reads only CategoryId and DaysToExpiry.
        /// </summary>
        public sealed class ExpiryRecord
        {
            public int ContractId;
            public int ExpiryId;
            public int CategoryId;
            public int DaysToExpiry;
        }

        /// <summary>
        /// One index row. The futures join matches on MarketId and groups futures under ExpiryId.
        /// </summary>
        public sealed class IndexRecord
        {
            public int MarketId;
            public int StrikeId;
            public int ExpiryId;
            public double Strike;
            public double Weight;
            public int TickId;
            public int BrokerCostsId;
            public int SymbolManagerId;
        }

        /// <summary>
        /// One currency row. It drives the futures join, one FutureRecord at most per record.
        /// </summary>
        public sealed class CurrencyRecord
        {
            public int CategoryId;
            public int CurrencyId;
            public int MarketId;
            public string Symbol;
            public string Exchange;
            public string PrimaryExchange;
            public double Multiplier;
            public string TradingClass;
            public int BrokerCostsId;
        }

        /// <summary>
        /// One session row. It is matched on CurrencyId, and its TickId becomes a future's
        /// BrokerCostsId.
        /// </summary>
        public sealed class SessionRecord
        {
            public int MarketId;
            public int CategoryId;
            public int CurrencyId;
            public int TickId;
        }

        /// <summary>
        /// Turns the kind text from a date row into a DateKind value.
        /// </summary>
        public static class ExchangeLookup
        {
            public static DateKind FindByName(string name)
            {
                // string.Equals here is ordinal and case-sensitive, so "lasttradedate" gives None.
                // A row whose text is "None" also gives None and is skipped.
                foreach (DateKind kind in Enum.GetValues(typeof(DateKind)).Cast<DateKind>())
                {
                    if (string.Equals(kind.ToString(), name))
                    {
                        return kind;
                    }
                }

                return DateKind.None;
            }
        }
    }
}
