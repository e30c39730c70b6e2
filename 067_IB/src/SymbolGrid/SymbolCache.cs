/*
 * Loads symbol, option, futures, combo-list and trade-date data from a MySQL database into static
 * concurrent dictionaries and lists, then builds a SymbolSelection for a preloaded symbol from
 * those caches. RefreshCaches opens one connection and runs the loaders in a fixed order: combo
 * items, ID mappings, symbols, then trade dates. LoadSymbols must follow LoadIdMappings because it
 * reads ContractIds to override each symbol's broker-costs id. LoadSymbols reads several result
 * sets into local row classes and joins them in memory to build the per-underlying option and
 * futures lists. IsLoading is shared between RefreshCaches, which proceeds only when a check on it
 * passes and clears it afterwards, and GetSymbolSelection, which loops while another check on it
 * returns true.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SymbolGrid
{
    internal static partial class SymbolCache
    {
        /// <summary>
        /// Maps the integer in column 2 of the first ID query to the one in column 3, for the
        /// current UserInfo.SymbolManagerID. LoadSymbols reads it to replace a symbol's
        /// broker-costs id, so it must be filled before LoadSymbols runs.
        /// </summary>
        public static ConcurrentDictionary<int, int> ContractIds;

        /// <summary>
        /// Filled by the second query in LoadIdMappings with the same layout (key from column 2,
        /// value from column 3) and rebuilt on every refresh.
        /// </summary>
        public static ConcurrentDictionary<int, int> UnderlyingIds;

        /// <summary>
        /// Filled by the third query in LoadIdMappings, key column 2 to value column 3; cleared at
        /// the start of every mapping load, even when the connection turns out not to be open.
        /// </summary>
        public static ConcurrentDictionary<int, int> FutureIds;

        /// <summary>
        /// Symbol details keyed by the id in column 2 of the symbol query; BuildSymbolSelection
        /// looks entries up by the preloaded symbol's ID.
        /// </summary>
        public static ConcurrentDictionary<int, SymbolInfo> SymbolsById;

        /// <summary>
        /// Option records grouped by UnderlyingRecord.SymbolId; several chains for one symbol
        /// append to the same list, but BuildSymbolSelection only uses the first entry.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionRecord>> OptionsByUnderlying;

        /// <summary>
        /// Futures records grouped by LegRecord.UnderlyingId; BuildSymbolSelection turns every
        /// non-null entry of a symbol's list into a FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesRecord>> FuturesByUnderlying;

        /// <summary>
        /// RefreshCaches clears this flag in a finally once it has passed its opening check, and
        /// GetSymbolSelection keeps looping while a check on it returns true.
        /// </summary>
        public static readonly ThreadSafeBool IsLoading;

        /// <summary>
        /// Expiration dates per id from LoadTradeDates, stored with Kind set to Utc;
        /// GetExpirationDate returns DateTime.MinValue for ids not present.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> ExpirationDates;

        /// <summary>
        /// Last trade dates per id, filled by the same query as ExpirationDates; rows of kind Both
        /// go into both dictionaries.
        /// </summary>
        public static readonly ConcurrentDictionary<int, DateTime> LastTradeDates;

        /// <summary>
        /// Plain lists, not concurrent collections, cleared and refilled in place by
        /// LoadComboItems; each item pairs the text in column 2 with the integer in column 0.
        /// </summary>
        public static List<ComboItem> SecurityComboItems;

        /// <summary>
        /// Filled by the second query in LoadComboItems in the same way; when the connection is not
        /// open the previous contents are kept rather than cleared.
        /// </summary>
        public static List<ComboItem> ContractComboItems;

        /// <summary>
        /// Creates every collection up front, so lookups made before the first refresh find empty
        /// caches instead of null references.
        /// </summary>
        static SymbolCache()
        {
            ContractIds = new ConcurrentDictionary<int, int>();
            UnderlyingIds = new ConcurrentDictionary<int, int>();
            FutureIds = new ConcurrentDictionary<int, int>();
            SymbolsById = new ConcurrentDictionary<int, SymbolInfo>();
            OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionRecord>>();
            FuturesByUnderlying = new ConcurrentDictionary<int, List<FuturesRecord>>();
            IsLoading = new ThreadSafeBool(false);
            ExpirationDates = new ConcurrentDictionary<int, DateTime>();
            LastTradeDates = new ConcurrentDictionary<int, DateTime>();
            SecurityComboItems = new List<ComboItem>();
            ContractComboItems = new List<ComboItem>();
        }

        /// <summary>
        /// Reloads every cache over one database connection. forceReload only adds an extra call on
        /// the connection before loading; it does not bypass the IsLoading check.
        /// </summary>
        public static void RefreshCaches(bool forceReload = false)
        {
            // Proceeds only when this call, given IsLoading with false and true, returns true;
            // returning here happens before the try, so the finally below does not run and
            // IsLoading is left as it is.
            if (!IB.ctlBookSettings.ႠႥ<ThreadSafeBool>(IsLoading, false, true, 'Ė', 'Ń')) return;

            // The finally clears IsLoading whatever happens below, including an exception from
            // obtaining or casting the connection, which is not caught here and propagates to the
            // caller.
            try
            {
                // The connection comes from this call cast to MySqlConnection; the using block
                // disposes it after the inner finally has closed it.
                using (MySqlConnection connection = (MySqlConnection)IB.Resources.IB.ႳႷ<string>(default(Connection.ForcedDBPermissions),
                    StringDecoder.DecryptString('×', 399805347, null, 3), 0L, 556, 612))
                {
                    // LoadIdMappings has no handler of its own, so a failure there is logged here
                    // and skips LoadSymbols and LoadTradeDates, whose caches then keep their
                    // previous contents; the other loaders catch and log their own errors.
                    try
                    {
                        if (forceReload) IB.SerializationSupport.Ⴅ<MySqlConnection>(connection, 765, 677);

                        LoadComboItems(connection);
                        LoadingForm.ApplyConnectionDefaults(connection, true, StringDecoder.DecryptString('Ü', 399805355, null, 8), 66, 100);
                        CommandHelper.ႭႰ(connection, CommandHelper.Ⴜ(4, 731007990, null), IB.SerializationSupport.Ⴓ(7L, 2, 2143622530, null), CommandHelper.Ⴜ(2, 731007980, null), 'ǖ', 'ƭ');

                        // Must run before LoadSymbols, which reads ContractIds to override each
                        // symbol's broker-costs id.
                        LoadIdMappings(connection);
                        LoadSymbols(connection);
                        // Trade dates come from their own query and do not depend on the caches
                        // built above.
                        LoadTradeDates(connection);
                    }
                    catch (Exception ex) { StringDecoder.GetLogger(457, 482).Error(ex); }
                    finally
                    {
                        if (connection != null) connection.Close();
                    }
                }
            }
            finally
            {
                IsLoading.Value = false;
            }
        }

        /// <summary>
        /// Rebuilds the three ID dictionaries from three queries, each filtered by
        /// UserInfo.SymbolManagerID, using column 2 as key and column 3 as value.
        /// </summary>
        private static void LoadIdMappings(MySqlConnection connection)
        {
            // Clearing happens before the connection check, so with a null or closed connection
            // the mappings end up empty rather than stale.
            ContractIds.Clear();
            UnderlyingIds.Clear();
            FutureIds.Clear();

            if (connection == null || connection.State != ConnectionState.Open) return;

            using (MySqlCommand command = new MySqlCommand(IB.ctlBookSettings.Ⴅ(0, 1355202003, null, 15L), connection))
            {
                MySqlParameter parameter = new MySqlParameter(BookSettingsPanel.DecodeText(6, 1855320836, null), MySqlDbType.Int32);
                // Each query is bound to the current UserInfo.SymbolManagerID, so only that user's
                // mappings are loaded.
                parameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        int value = reader.GetInt32(3);
                        // For a duplicate key the last row read wins: rows (5, 10) then (5, 12)
                        // leave 5 mapped to 12.
                        ContractIds.AddOrUpdate(key, value, (x, y) => value);
                    }

                    reader.Close();
                }
            }

            // Second query, with the same parameter and column layout, feeding UnderlyingIds.
            using (MySqlCommand command = new MySqlCommand(StringDecoder.DecryptString('Ú', 399805362, null, 2), connection))
            {
                MySqlParameter parameter = new MySqlParameter(BookSettingsPanel.DecodeText(2, 1855320832, null), MySqlDbType.Int32);
                parameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        int value = reader.GetInt32(3);
                        UnderlyingIds.AddOrUpdate(key, value, (x, y) => value);
                    }

                    reader.Close();
                }
            }

            // Third query, same layout, feeding FutureIds.
            using (MySqlCommand command = new MySqlCommand(CommandHelper.Ⴜ(5, 731007963, null), connection))
            {
                MySqlParameter parameter = new MySqlParameter(BookSettingsPanel.DecodeText(0, 1855320834, null), MySqlDbType.Int32);
                parameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int key = reader.GetInt32(2);
                        int value = reader.GetInt32(3);
                        FutureIds.AddOrUpdate(key, value, (x, y) => value);
                    }

                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Reloads both combo-item lists from two queries filtered by UserInfo.SymbolManagerID,
        /// pairing the column 2 text with the column 0 integer.
        /// </summary>
        private static void LoadComboItems(MySqlConnection connection)
        {
            if (connection == null) return;

            // Unlike LoadIdMappings, the lists are cleared only when the connection is open, so a
            // closed connection leaves the previous items in place.
            if (connection.State == ConnectionState.Open)
            {
                // An exception is logged and swallowed; a failure in the second query leaves
                // SecurityComboItems filled and ContractComboItems only partly filled.
                try
                {
                    SecurityComboItems.Clear();
                    ContractComboItems.Clear();

                    using (MySqlCommand command = new MySqlCommand(ContractReaders.Ⴓ(12, 2021841669, 0), connection))
                    {
                        MySqlParameter parameter = new MySqlParameter(BookSettingsPanel.DecodeText(8, 1855320842, null), MySqlDbType.Int32);
                        parameter.Value = UserInfo.SymbolManagerID;
                        command.Parameters.Add(parameter);

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // GetString throws on a NULL in column 2, which ends both loops
                                // through the catch below.
                                ComboItem item = new ComboItem(reader.GetString(2), reader.GetInt32(0));
                                SecurityComboItems.Add(item);
                            }

                            reader.Close();
                        }
                    }

                    using (MySqlCommand command = new MySqlCommand(IB.ctlBookSettings.Ⴅ(2, 1355201937, null, 1L), connection))
                    {
                        MySqlParameter parameter = new MySqlParameter(BookSettingsPanel.DecodeText(1, 1855320835, null), MySqlDbType.Int32);
                        parameter.Value = UserInfo.SymbolManagerID;
                        command.Parameters.Add(parameter);

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ComboItem item = new ComboItem(reader.GetString(2), reader.GetInt32(0));
                                ContractComboItems.Add(item);
                            }

                            reader.Close();
                        }
                    }
                }
                catch (Exception ex) { Logger.DFIB.Error(ex); }
            }
        }

        /// <summary>
        /// Rebuilds SymbolsById, OptionsByUnderlying and FuturesByUnderlying. SymbolsById is filled
        /// straight from the first query; six more result sets are read into local lists and then
        /// joined in memory to build the option and futures dictionaries.
        /// </summary>
        private static void LoadSymbols(MySqlConnection connection)
        {
            if (connection == null) return;

            if (connection.State == ConnectionState.Open)
            {
                // One try covers the whole load: an exception is logged and ends it, leaving the
                // dictionaries cleared above holding only what was added before the failure.
                try
                {
                    SymbolsById.Clear();
                    OptionsByUnderlying.Clear();
                    FuturesByUnderlying.Clear();

                    string sql = string.Empty;
                    // The symbol query depends on this setting: when the check on it returns true
                    // a fixed query text is used, otherwise the text comes from another call
                    // combined with the setting.
                    string setting = IB.Resources.IB.ႳႳ('ȍ', 637) as string;

                    if (IB.SerializationSupport.Ⴃ<string>(setting, 556, 580)) sql = ContractReaders.Ⴐ(6, 1114228149, 20, null);
                    else sql = IB.Resources.IB.ႳႠ<object, string>(IB.Resources.IB.Ⴗ(6, 1373077639, null, null), setting, 935, 'ϩ');

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 2 is the symbol id, used as the key both here and for the
                            // ContractIds override.
                            int id = reader.GetInt32(2);

                            // Columns 10, 7 and 3 are read without NULL checks, so a NULL there
                            // throws and ends the whole load.
                            SymbolInfo symbol = new SymbolInfo
                            {
                                BrokerCostsId = reader.GetInt32(10),
                                Multiplier = reader.GetDouble(7),
                                Symbol = reader.GetString(3)
                            };

                            // NULL columns are skipped, leaving the empty-string defaults of
                            // SymbolInfo.
                            if (!reader.IsDBNull(4)) symbol.Exchange = reader.GetString(4);
                            if (!reader.IsDBNull(5)) symbol.PrimaryExchange = reader.GetString(5);
                            if (!reader.IsDBNull(6)) symbol.StrExpiry = reader.GetString(6);

                            // int.MinValue marks a missing mapping, so a mapping whose stored
                            // value is itself int.MinValue also leaves column 10's value in place.
                            // Example: id 7 mapped to 40 in ContractIds gives BrokerCostsId 40
                            // whatever column 10 held.
                            if (!ContractIds.TryGetValue(id, out int brokerCostsId)) brokerCostsId = int.MinValue;
                            if (brokerCostsId != int.MinValue) symbol.BrokerCostsId = brokerCostsId;

                            // Duplicate ids keep the last row read.
                            SymbolsById.AddOrUpdate(id, symbol, (x, y) => symbol);
                        }

                        reader.Close();
                    }

                    // Underlying rows; ChainId is the key that option chains are matched on below.
                    List<UnderlyingRecord> underlyings = new List<UnderlyingRecord>();
                    sql = CommandHelper.Ⴜ(7, 731007873, null);

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            UnderlyingRecord underlying = new UnderlyingRecord();
                            underlying.ChainId = reader.GetInt32(0);
                            underlying.ContractId = reader.GetInt32(1);
                            underlying.SymbolId = reader.GetInt32(2);
                            underlying.CategoryId = reader.GetInt32(3);
                            underlying.PointValue = reader.GetDouble(4);
                            underlying.LotSize = reader.GetDouble(5);
                            // MarketId and TickId are set to fixed values here instead of being
                            // read, and columns 6 and 7 of the row are not read.
                            underlying.MarketId = 1;
                            underlying.TickId = 4;
                            underlying.CurrencyId = reader.GetInt32(8);
                            underlying.BrokerCostsId = reader.GetInt32(9);
                            underlying.OrderTypeId = reader.GetInt32(10);
                            underlyings.Add(underlying);
                        }

                        reader.Close();
                    }

                    // Leg rows; LegId is matched against each security's CategoryId when building
                    // futures.
                    List<LegRecord> legs = new List<LegRecord>();
                    sql = StringDecoder.DecryptString('o', 399805436, null, 4);

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            LegRecord leg = new LegRecord();
                            leg.LegId = reader.GetInt32(0);
                            leg.ParentId = reader.GetInt32(1);
                            leg.UnderlyingId = reader.GetInt32(2);
                            leg.Weight = reader.GetDouble(3);
                            leg.LotSize = reader.GetDouble(4);
                            leg.CategoryId = reader.GetInt32(5);
                            leg.TickId = reader.GetInt32(6);
                            leg.BrokerCostsId = reader.GetInt32(7);
                            legs.Add(leg);
                        }

                        reader.Close();
                    }

                    // Option chain rows; any column read without a NULL check must be non-NULL or
                    // the load stops.
                    List<OptionChainRecord> chains = new List<OptionChainRecord>();
                    sql = IB.ctlBookSettings.Ⴅ(8, 1355201872, null, 7L);

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            OptionChainRecord chain = new OptionChainRecord
                            {
                                DayId = reader.GetInt32(0),
                                Kind = reader.GetInt32(1),
                                ChainId = reader.GetInt32(2),
                                Symbol = reader.GetString(3)
                            };
                            chain.Exchange = reader.IsDBNull(4) ? null : reader.GetString(4);
                            chain.PrimaryExchange = reader.IsDBNull(5) ? null : reader.GetString(5);
                            chain.Multiplier = reader.GetDouble(6);
                            chain.TradingClass = reader.IsDBNull(7) ? null : reader.GetString(7);
                            chain.MarketId = reader.GetInt32(8);
                            chain.PointValue = reader.GetDouble(9);
                            // The integer is cast to the enum without a range check, so values
                            // outside its members pass through as plain numbers.
                            chain.ChainDownloadMode = (OptionsChainDownloadMode)reader.GetInt32(11);
                            // Any nonzero value counts as true.
                            chain.IncludeExpired = reader.GetInt32(12) != 0;

                            // OptionalId stays null when column 10 is NULL.
                            if (!reader.IsDBNull(10)) chain.OptionalId = new int?(reader.GetInt32(10));

                            chains.Add(chain);
                        }

                        reader.Close();
                    }

                    // Contract rows; the query text depends on the call result, and the second
                    // form is built with UserInfo.SymbolManagerID.
                    List<ContractRecord> contracts = new List<ContractRecord>();

                    if (IB.frmLoginNotice.ႨႰ('ƺ', 'ǖ')) sql = CommandHelper.Ⴜ(8, 731007842, null);
                    else sql = IB.Resources.IB.ႳႠ<object, string>(ContractReaders.Ⴐ(0, 1114228135, 23, null), UserInfo.SymbolManagerID, 913, 'ϟ');

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ContractRecord contract = new ContractRecord
                            {
                                ContractId = reader.GetInt32(0),
                                OrderTypeId = reader.GetInt32(1),
                                SymbolId = reader.GetInt32(2),
                                ExpiryId = reader.GetInt32(3)
                            };
                            contracts.Add(contract);
                        }

                        reader.Close();
                    }

                    // Security rows, each turned into one futures record later when a leg matches.
                    List<SecurityRecord> securities = new List<SecurityRecord>();
                    sql = StringDecoder.DecryptString('z', 399805404, null, 0);

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SecurityRecord security = new SecurityRecord
                            {
                                CurrencyId = reader.GetInt32(0),
                                UnderlyingId = reader.GetInt32(1),
                                CategoryId = reader.GetInt32(2),
                                Symbol = reader.GetString(3)
                            };
                            security.Exchange = reader.IsDBNull(4) ? null : reader.GetString(4);
                            security.Currency = reader.IsDBNull(5) ? null : reader.GetString(5);
                            security.Multiplier = reader.GetDouble(6);
                            security.TradingClass = reader.IsDBNull(7) ? null : reader.GetString(7);
                            security.BrokerCostsId = reader.GetInt32(8);
                            securities.Add(security);
                        }

                        reader.Close();
                    }

                    // Expiry rows, matched to securities by comparing ContractId with the
                    // security's CategoryId.
                    List<ExpiryRecord> expiries = new List<ExpiryRecord>();

                    if (IB.frmLoginNotice.ႨႰ('ˏ', 'ʣ')) sql = IB.Resources.IB.Ⴗ(3, 1373077658, null, null);
                    else sql = IB.Resources.IB.ႳႠ<object, string>(CommandHelper.Ⴜ(7, 731007783, null), UserInfo.SymbolManagerID, 753, 'ʿ');

                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ExpiryRecord expiry = new ExpiryRecord
                            {
                                ExpiryId = reader.GetInt32(0),
                                MarketId = reader.GetInt32(1),
                                ContractId = reader.GetInt32(2),
                                Month = reader.GetInt32(3)
                            };
                            expiries.Add(expiry);
                        }

                        reader.Close();
                    }

                    // Joins each chain to the first underlying with the same ChainId; chains with
                    // no such underlying produce no option. Each lookup scans the whole list, so
                    // the cost grows with chains times underlyings.
                    foreach (OptionChainRecord chain in chains)
                    {
                        UnderlyingRecord underlying = underlyings.FirstOrDefault(x => x.ChainId == chain.ChainId);
                        if (underlying == null) continue;

                        OptionRecord option = new OptionRecord();
                        option.UnderlyingId = chain.ChainId;
                        option.CategoryId = underlying.CategoryId;
                        option.PointValue = underlying.PointValue;
                        option.LotSize = underlying.LotSize;
                        option.ChainId = underlying.MarketId;
                        option.RecordId = underlying.TickId;
                        option.CurrencyId = underlying.BrokerCostsId;
                        option.TickId = underlying.OrderTypeId;
                        option.Symbol = chain.Symbol;
                        option.Multiplier = chain.Multiplier;
                        option.BrokerCostsId = chain.MarketId;
                        option.MarketId = underlying.CurrencyId;
                        option.Exchange = chain.Exchange;
                        option.PrimaryExchange = chain.PrimaryExchange;
                        option.TradingClass = chain.TradingClass;
                        option.StrikeMultiplier = chain.PointValue;
                        option.OptionalValue = chain.OptionalId;
                        option.ChainDownloadMode = chain.ChainDownloadMode;
                        option.IsEnabled = chain.IncludeExpired;

                        // Category and currency are looked up in Connection's dictionaries; when
                        // the id is absent, SecurityType and Currency keep their empty-string
                        // defaults.
                        if (!Connection.categories.TryGetValue(option.CategoryId, out CategoryDescription category)) category = null;
                        if (category != null) option.SecurityType = category.Abbreviation;

                        if (!Connection.currencies.TryGetValue(option.CurrencyId, out CurrencyDescription currency)) currency = null;
                        if (currency != null) option.Currency = currency.Name;

                        // If a contract whose SymbolId equals the chain id exists, its ExpiryId
                        // replaces the BrokerCostsId set from the chain above; only the first such
                        // contract counts.
                        ContractRecord contract = contracts.FirstOrDefault(x => x.SymbolId == chain.ChainId);
                        if (contract != null) option.BrokerCostsId = contract.ExpiryId;

                        // Options are grouped by the underlying's SymbolId. The dictionary was
                        // cleared above, so the first option for a key gets a new one-element list
                        // and later ones are appended to that list in place.
                        OptionsByUnderlying.AddOrUpdate(underlying.SymbolId, new List<OptionRecord> { option }, (x, list) =>
                        {
                            if (list == null) return new List<OptionRecord> { option };

                            list.Add(option);
                            return list;
                        });
                    }

                    // Each security is matched to the first leg whose LegId equals the security's
                    // CategoryId; securities without one are skipped.
                    foreach (SecurityRecord security in securities)
                    {
                        LegRecord leg = legs.FirstOrDefault(x => x.LegId == security.CategoryId);
                        if (leg == null) continue;

                        FuturesRecord future = new FuturesRecord();
                        future.SymbolManagerId = leg.LegId;
                        future.PointValue = leg.Weight;
                        future.LotSize = leg.LotSize;
                        future.MarketId = leg.CategoryId;
                        future.ContractId = leg.TickId;
                        future.TickId = leg.BrokerCostsId;
                        future.IbSymbol = security.Symbol;
                        future.IbMultiplier = security.Multiplier;
                        future.BrokerCostsId = security.BrokerCostsId;
                        future.IbExchange = security.Exchange;
                        future.IbPrimaryExchange = security.Currency;
                        future.IbTradingClass = security.TradingClass;

                        // IbCurrency stays empty when the currency dictionary has no entry for the
                        // id.
                        if (!Connection.currencies.TryGetValue(future.ContractId, out CurrencyDescription currency)) currency = null;
                        if (currency != null) future.IbCurrency = currency.Name;

                        // The first expiry whose ContractId equals the security's CategoryId
                        // supplies its Month as BrokerCostsId, replacing the security's value.
                        ExpiryRecord expiry = expiries.FirstOrDefault(x => x.ContractId == security.CategoryId);
                        if (expiry != null) future.BrokerCostsId = expiry.Month;

                        // Futures are grouped by the leg's UnderlyingId and appended in the order
                        // the securities were read.
                        FuturesByUnderlying.AddOrUpdate(leg.UnderlyingId, new List<FuturesRecord> { future }, (x, list) =>
                        {
                            if (list == null) return new List<FuturesRecord> { future };

                            list.Add(future);
                            return list;
                        });
                    }
                }
                catch (Exception ex) { Logger.DFIB.Error(ex); }
            }
        }

        /// <summary>
        /// Reloads both date dictionaries from one query with a single string parameter; column 1
        /// names the kind, column 2 is the id and column 3 the date.
        /// </summary>
        private static void LoadTradeDates(MySqlConnection connection)
        {
            if (connection == null || connection.State != ConnectionState.Open) return;

            try
            {
                // Clearing happens inside the try and after the connection check, so a closed
                // connection keeps the previous dates.
                LastTradeDates.Clear();
                ExpirationDates.Clear();

                using (MySqlCommand command = new MySqlCommand(CommandHelper.Ⴜ(4, 731007739, null), connection))
                {
                    MySqlParameter parameter = new MySqlParameter(SerializationHelper.DecryptString(null, 6, 83101380), MySqlDbType.String);
                    parameter.Value = CommandHelper.Ⴜ(2, 731007984, null);
                    command.Parameters.Add(parameter);

                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows whose kind text matches no enum name exactly come back as None
                            // and are skipped.
                            SecurityKind kind = EnumLookup.FindByName(reader.GetString(1));
                            if (kind == SecurityKind.None) continue;

                            int id = reader.GetInt32(2);
                            DateTime date = reader.GetDateTime(3);
                            // SpecifyKind only labels the value as UTC; the clock time read from
                            // the database is not shifted.
                            date = DateTime.SpecifyKind(date, DateTimeKind.Utc);

                            if (kind == SecurityKind.LastTradeDate || kind == SecurityKind.Both)
                            {
                                // For a duplicate id the existing date is kept when the helper
                                // call, given the existing and the new date, returns true;
                                // otherwise the new date replaces it.
                                LastTradeDates.AddOrUpdate(id, date, (x, existing) => ColumnSortHelper.Ⴃ(existing, date, 323, 307) ? existing : date);
                            }

                            if (kind == SecurityKind.ExpirationDate || kind == SecurityKind.Both)
                            {
                                ExpirationDates.AddOrUpdate(id, date, (x, existing) => ColumnSortHelper.Ⴃ(existing, date, 488, 408) ? existing : date);
                            }
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception ex) { Logger.DFIB.Error(ex); }
        }

        /// <summary>
        /// Builds a SymbolSelection for one preloaded symbol by copying its fields and filling
        /// symbol, option and futures details from the caches. Returns null for a null input, and
        /// on any exception, which is logged.
        /// </summary>
        public static SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData symbolData, BrokerOrderParameters parameters)
        {
            try
            {
                if (symbolData == null) return null;

                // The selection carries a single market id, the symbol's own.
                List<int> marketIds = new List<int> { symbolData.MarketID };

                SymbolSelection selection = new SymbolSelection
                {
                    ID = symbolData.ID.ToString(),
                    Name = symbolData.Name,
                    Strike = 0,
                    Right = string.Empty,
                    LocalSymbol = string.Empty,
                    PointValue = symbolData.PointValue,
                    LotSize = symbolData.LotSize,
                    TickID = symbolData.TickID,
                    IncludeExpired = false,
                    DataFeed = CommandHelper.Ⴜ(4, 731007990, null),
                    MarketIDs = marketIds,
                    CategoryID = symbolData.CategoryID,
                    CurrencyID = symbolData.CurrencyID,
                    SectorID = symbolData.SectorID,
                    ETFRatio = 1,
                    ISIN = symbolData.Isin,
                    SecurityID = symbolData.ID,
                    Exchange = string.Empty,
                    PrimaryExchange = string.Empty,
                    UseBidAskForRealtime = symbolData.UseBidAsk
                };

                selection.BrokerOrderParameters = parameters;

                // SecurityType and Currency stay unset when the category or currency id has no
                // entry.
                if (!Connection.categories.TryGetValue(symbolData.CategoryID, out CategoryDescription category)) category = null;
                if (category != null) selection.SecurityType = category.Abbreviation;

                if (!Connection.currencies.TryGetValue(symbolData.CurrencyID, out CurrencyDescription currency)) currency = null;
                if (currency != null) selection.Currency = currency.Name;

                // Without a SymbolsById entry, Exchange and PrimaryExchange keep the empty strings
                // set above, and Symbol, Multiplier and BrokerCostsID are not set.
                if (!SymbolsById.TryGetValue(symbolData.ID, out SymbolInfo symbol)) symbol = null;

                if (symbol != null)
                {
                    selection.Symbol = symbol.Symbol;
                    selection.Exchange = symbol.Exchange;
                    selection.PrimaryExchange = symbol.PrimaryExchange;
                    selection.strExpiry = symbol.StrExpiry;
                    // Invariant culture keeps the decimal point fixed: 0.5 becomes "0.5" even
                    // where the current culture would write "0,5".
                    selection.Multiplier = symbol.Multiplier.ToString(CultureInfo.InvariantCulture);
                    selection.BrokerCostsID = symbol.BrokerCostsId;
                }

                // Only the first option record for the symbol is used; any others in the list are
                // ignored.
                if (!OptionsByUnderlying.TryGetValue(symbolData.ID, out List<OptionRecord> options)) options = null;

                if (options != null && options.Count > 0)
                {
                    OptionRecord option = options[0];

                    if (option != null)
                    {
                        selection.OptionsData = new OptionsSymbol
                        {
                            CategoryID = option.CategoryId,
                            IW_Symbol = string.Empty,
                            PointValue = option.PointValue,
                            LotSize = option.LotSize,
                            MarketIDs = new List<int> { option.MarketId },
                            TickID = option.TickId,
                            BrokerCostsID = option.BrokerCostsId,
                            ChainDownloadMode = option.ChainDownloadMode
                        };

                        // Called with the option's ChainId and RecordId, which LoadSymbols filled
                        // from the underlying's MarketId and TickId.
                        ContractSnapshot.ApplyStyleFromDb(selection.OptionsData, option.ChainId, option.RecordId, 399, 'Ɲ');

                        // These two collections are emptied after the preceding call, so they end
                        // up empty whatever it put there.
                        selection.OptionsData.T3_Exclude.Clear();
                        selection.OptionsData.T3_Search.Clear();

                        // The nested selection for the option side takes point value, lot size,
                        // tick and broker-costs id from OptionsData rather than from the option
                        // record, and shares the parent's BrokerOrderParameters object.
                        SymbolSelection optionSymbol = new SymbolSelection
                        {
                            DataFeed = CommandHelper.Ⴜ(4, 731007990, null),
                            Expiry = DateTime.MinValue,
                            IncludeExpired = false,
                            LocalSymbol = string.Empty,
                            OptionsData = null,
                            OrderType = 0,
                            Overnight = false,
                            Right = string.Empty,
                            strExpiry = string.Empty,
                            Strike = 0,
                            Timezone = string.Empty,
                            Weight = 1,
                            BrokerOrderParameters = selection.BrokerOrderParameters,
                            CategoryID = option.CategoryId,
                            SecurityType = option.SecurityType,
                            PointValue = selection.OptionsData.PointValue,
                            LotSize = selection.OptionsData.LotSize,
                            Currency = option.Currency,
                            CurrencyID = option.CurrencyId,
                            TickID = selection.OptionsData.TickID,
                            Symbol = option.Symbol,
                            Exchange = option.Exchange,
                            PrimaryExchange = option.PrimaryExchange,
                            Multiplier = option.Multiplier.ToString(CultureInfo.InvariantCulture),
                            TradingClass = option.TradingClass,
                            BrokerCostsID = selection.OptionsData.BrokerCostsID,
                            StrikeMultiplier = option.StrikeMultiplier
                        };

                        // The option's IsEnabled flag, taken from the chain's IncludeExpired
                        // column, is passed along with the nested selection.
                        BookSettingsPanel.ApplySmartExchange(optionSymbol, option.IsEnabled, 960, 'ϩ');
                        selection.OptionsData.IB_Symbol = optionSymbol;

                        selection.OptionsData.IB_Symbol.MarketIDs.Clear();
                    }
                }

                // Every non-null futures record becomes one FuturesSymbol; FuturesData stays null
                // when the symbol has no futures list.
                if (!FuturesByUnderlying.TryGetValue(symbolData.ID, out List<FuturesRecord> futures)) futures = null;

                if (futures != null)
                {
                    foreach (FuturesRecord future in futures)
                    {
                        if (future == null) continue;

                        FuturesSymbol futuresSymbol = new FuturesSymbol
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
                            IB_Currency = future.IbCurrency,
                            TickID = future.TickId,
                            IB_Symbol = future.IbSymbol,
                            IB_Exchange = future.IbExchange,
                            IB_PrimaryExchange = future.IbPrimaryExchange,
                            IB_Multiplier = future.IbMultiplier.ToString(CultureInfo.InvariantCulture),
                            IB_TradingClass = future.IbTradingClass,
                            BrokerCostsID = future.BrokerCostsId
                        };

                        if (selection.FuturesData == null) selection.FuturesData = new List<FuturesSymbol>();
                        selection.FuturesData.Add(futuresSymbol);
                    }
                }

                // The finished selection passes through this call before it is returned; an
                // exception from it yields null through the catch.
                IB.IBDataFeed.AdjustFTMIBFutures(selection);

                return selection;
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the selection for one preloaded symbol id, or null when the preloaded data is
        /// not a List of PreloadedSymbolData or holds no entry with that id.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SymbolSelection GetSymbolSelection(int id, BrokerOrderParameters parameters)
        {
            // Keeps running the call below while the check on IsLoading returns true, so the
            // caches are read only after that check returns false.
            while (CommandHelper.ႭႨ<ThreadSafeBool>(IsLoading, 'ä', 225))
            {
                IB.SerializationSupport.Ⴜ(50, 58, 92);
            }

            // The as cast yields null for any other collection type, which returns null instead of
            // throwing.
            List<UnderlyingGrid.PreloadedSymbolData> symbols = UnderlyingGrid.GetPreloadedSymbols(CommandHelper.Ⴜ(4, 731007990, null)) as List<UnderlyingGrid.PreloadedSymbolData>;
            if (symbols == null) return null;

            // A missing id makes FirstOrDefault return null, which BuildSymbolSelection turns into
            // a null result.
            return BuildSymbolSelection(symbols.FirstOrDefault(x => x.ID == id), parameters);
        }

        /// <summary>
        /// Builds three paths under a common root, passes the first two to a helper, creates the
        /// third, then runs the same per-file routine over all three.
        /// </summary>
        public static void CreateLogDirectories()
        {
            string root = Path.Combine(CommandHelper.ႭႣ(323, 367), BookSettingsPanel.DecodeText(1, 1855320842, null));

            string first = Path.Combine(root, IB.SerializationSupport.Ⴓ(0L, 4, 2143622529, null));
            string second = Path.Combine(root, ContractReaders.Ⴐ(5, 1114228217, 27, null));
            string third = Path.Combine(root, SerializationHelper.DecryptString(null, 0, 83101384));

            ArgumentChecks.ႥႥ<string>(first, 693, 675);
            ArgumentChecks.ႥႥ<string>(second, 460, 474);
            // CreateDirectory also creates missing parent folders and does nothing if the folder
            // already exists.
            Directory.CreateDirectory(third);

            // The routine stops early when the first check on the path returns true or the second
            // returns false; otherwise it passes each file in the folder to a helper.
            Action<string> cleanDirectory = path =>
            {
                if (IB.SerializationSupport.Ⴃ<string>(path, 66, 42)) return;
                if (!ContractReaders.Ⴗ<string>(path, 'ɿ', 593)) return;

                DirectoryInfo directory = new DirectoryInfo(path);

                // EnumerateFiles with no search option lists only the top level, so files in
                // subfolders are not passed on.
                foreach (FileInfo file in directory.EnumerateFiles())
                {
                    if (file == null) continue;

                    AtomicHelpers.Ⴗ<FileSystemInfo>(file, 830, 881);
                }
            };

            cleanDirectory(first);
            cleanDirectory(second);
            cleanDirectory(third);
        }

        /// <summary>
        /// Returns DateTime.MinValue both for ids below 1 and for unknown ids, so callers cannot
        /// tell the two cases apart.
        /// </summary>
        public static DateTime GetExpirationDate(int id)
        {
            if (id < 1) return DateTime.MinValue;

            if (ExpirationDates.TryGetValue(id, out DateTime date) == false) date = DateTime.MinValue;

            return date;
        }

        /// <summary>
        /// Follows the same rules as GetExpirationDate but reads LastTradeDates; ids 0 and below
        /// are never looked up.
        /// </summary>
        public static DateTime GetLastTradeDate(int id)
        {
            if (id < 1) return DateTime.MinValue;

            if (LastTradeDates.TryGetValue(id, out DateTime date) == false) date = DateTime.MinValue;

            return date;
        }

        /// <summary>
        /// Matches text against enum member names with an exact, case-sensitive comparison; null,
        /// empty or unmatched text gives SecurityKind.None. Example: "ExpirationDate" returns that
        /// member, while "expirationdate" returns None.
        /// </summary>
        public static class EnumLookup
        {
            public static SecurityKind FindByName(string name)
            {
                foreach (SecurityKind kind in Enum.GetValues(typeof(SecurityKind)).Cast<SecurityKind>())
                {
                    if (kind.ToString() == name)
                    {
                        return kind;
                    }
                }

                return SecurityKind.None;
            }
        }

        /// <summary>
        /// Cached details for one symbol; Multiplier defaults to 1 and the strings to empty, so
        /// columns skipped as NULL leave usable values.
        /// </summary>
        public sealed class SymbolInfo
        {
            public int BrokerCostsId;
            public string Symbol = string.Empty;
            public string Exchange = string.Empty;
            public string PrimaryExchange = string.Empty;
            public string StrExpiry = string.Empty;
            public double Multiplier = 1d;
        }

        /// <summary>
        /// Option data joined from a chain row and its underlying row in LoadSymbols; IsEnabled
        /// defaults to true but is set there from the chain's IncludeExpired column.
        /// </summary>
        public sealed class OptionRecord
        {
            public int UnderlyingId;
            public int CategoryId;
            public string SecurityType = string.Empty;
            public double PointValue = 1d;
            public int ChainId;
            public double LotSize = 1d;
            public int RecordId;
            public string Currency = string.Empty;
            public int MarketId;
            public int CurrencyId;
            public string Symbol = string.Empty;
            public string Exchange = string.Empty;
            public string PrimaryExchange = string.Empty;
            public double Multiplier = 1d;
            public string TradingClass = string.Empty;
            public int TickId;
            public int BrokerCostsId;
            public double StrikeMultiplier = 1d;
            public int? OptionalValue;
            public OptionsChainDownloadMode ChainDownloadMode;
            public bool IsEnabled = true;
        }

        /// <summary>
        /// Futures data joined from a security row, its leg and an optional expiry row in
        /// LoadSymbols.
        /// </summary>
        public sealed class FuturesRecord
        {
            public int SymbolManagerId;
            public int MarketId;
            public double PointValue = 1d;
            public double LotSize = 1d;
            public string IbCurrency = string.Empty;
            public int TickId;
            public string IbSymbol = string.Empty;
            public string IbExchange = string.Empty;
            public string IbPrimaryExchange = string.Empty;
            public int ContractId;
            public double IbMultiplier = 1d;
            public string IbTradingClass = string.Empty;
            public int BrokerCostsId;
        }

        /// <summary>
        /// One row of the underlying query; ChainId links it to option chains, and SymbolId is the
        /// key in OptionsByUnderlying.
        /// </summary>
        public sealed class UnderlyingRecord
        {
            public int ChainId;
            public int ContractId;
            public int SymbolId;
            public int CategoryId;
            public double PointValue;
            public double LotSize;
            public int MarketId;
            public int TickId;
            public int CurrencyId;
            public int BrokerCostsId;
            public int OrderTypeId;
        }

        /// <summary>
        /// One row of the option-chain query; PointValue defaults to 1, but LoadSymbols reads it
        /// from column 9.
        /// </summary>
        public sealed class OptionChainRecord
        {
            public int DayId;
            public int Kind;
            public int ChainId;
            public string Symbol;
            public string Exchange;
            public string PrimaryExchange;
            public double Multiplier;
            public string TradingClass;
            public int MarketId;
            public int? OptionalId;
            public OptionsChainDownloadMode ChainDownloadMode;
            public bool IncludeExpired;
            public double PointValue = 1d;
        }

        /// <summary>
        /// Contract row; LoadSymbols matches SymbolId against a chain's id and takes ExpiryId from
        /// the match.
        /// </summary>
        public sealed class ContractRecord
        {
            public int ContractId;
            public int OrderTypeId;
            public int SymbolId;
            public int ExpiryId;
        }

        /// <summary>
        /// Leg row; LegId is matched against a security's CategoryId, and UnderlyingId is the key
        /// in FuturesByUnderlying.
        /// </summary>
        public sealed class LegRecord
        {
            public int LegId;
            public int ParentId;
            public int UnderlyingId;
            public double Weight;
            public double LotSize;
            public int CategoryId;
            public int TickId;
            public int BrokerCostsId;
        }

        /// <summary>
        /// Security row; CategoryId is the join key for both legs and expiries, and strings read
        /// with a NULL check stay null when the column is NULL.
        /// </summary>
        public sealed class SecurityRecord
        {
            public int CurrencyId;
            public int UnderlyingId;
            public int CategoryId;
            public string Symbol;
            public string Exchange;
            public string Currency;
            public double Multiplier;
            public string TradingClass;
            public int BrokerCostsId;
        }

        /// <summary>
        /// Expiry row; ContractId is matched against a security's CategoryId, and Month becomes the
        /// future's BrokerCostsId.
        /// </summary>
        public sealed class ExpiryRecord
        {
            public int ExpiryId;
            public int MarketId;
            public int ContractId;
            public int Month;
        }
    }
}
