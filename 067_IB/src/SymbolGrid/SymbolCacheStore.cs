/*
 * Keeps process-wide caches of per-security settings loaded from MySQL, and turns a preloaded
 * symbol into a fully populated DataFeed.SymbolSelection for the IB data feed. RefreshCaches opens
 * one connection and runs the loaders in a fixed order. It raises LoadingFlag for the whole run,
 * so GetSymbolSelectionById waits until the reload ends before reading. BuildSymbolSelection
 * merges the preloaded symbol with SymbolByIdMap, the first option-chain row in ComboListsById and
 * every futures row in OptionListsById. GetExpiry and GetLastUpdate read the timestamp maps filled
 * by LoadBarDates, and EnsureDirectories prepares and empties the working folders.
 */
using DataFeed;
using IB.Properties;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using calneVo;
using MySql.Data.MySqlClient;
using zalneBex;
using beeUI;

namespace SymbolGrid
{
    internal static partial class SymbolCacheStore
    {
        /// <summary>
        /// Start-download value per id_hsymbol, rebuilt from historic_data_start_date on every
        /// refresh. When an id repeats, the value from the last row read is kept.
        /// </summary>
        public static ConcurrentDictionary<int, int> StartDownloadDate = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Holds i_last_update values from historic_data_last_update, keyed by id_hsymbol. It is
        /// cleared and refilled together with StartDownloadDate and TypeIdMap.
        /// </summary>
        public static ConcurrentDictionary<int, int> SecondaryIdMap = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Holds i_required_years values from historic_data_required_years, keyed by id_hsymbol.
        /// </summary>
        public static ConcurrentDictionary<int, int> TypeIdMap = new ConcurrentDictionary<int, int>();
        /// <summary>
        /// Broker details per security ID. When an entry exists, BuildSymbolSelection copies its
        /// symbol, exchanges, expiry text, multiplier and broker-cost ID into the selection.
        /// </summary>
        public static ConcurrentDictionary<int, SymbolDetails> SymbolByIdMap = new ConcurrentDictionary<int, SymbolDetails>();
        /// <summary>
        /// Option-chain rows per security ID. BuildSymbolSelection uses only the first row of a
        /// list to build OptionsData, so further rows in the list have no effect there.
        /// </summary>
        public static ConcurrentDictionary<int, List<OptionChainRow>> ComboListsById = new ConcurrentDictionary<int, List<OptionChainRow>>();
        /// <summary>
        /// Futures contract rows per security ID. BuildSymbolSelection turns each non-null row into
        /// one FuturesSymbol.
        /// </summary>
        public static ConcurrentDictionary<int, List<FuturesContractRow>> OptionListsById = new ConcurrentDictionary<int, List<FuturesContractRow>>();

        /// <summary>
        /// Raised while RefreshCaches runs. GetSymbolSelectionById polls it and blocks until it
        /// drops, so readers do not see maps that are midway through being cleared and refilled.
        /// </summary>
        public readonly static ThreadSafeBool LoadingFlag = new ThreadSafeBool(false);
        /// <summary>
        /// Latest timestamp per security ID among bar-date rows of kind Last or Both, read through
        /// GetExpiry.
        /// </summary>
        public readonly static ConcurrentDictionary<int, DateTime> ExpiryDates = new ConcurrentDictionary<int, DateTime>();
        /// <summary>
        /// Latest timestamp per security ID among bar-date rows of kind First or Both, read through
        /// GetLastUpdate.
        /// </summary>
        public readonly static ConcurrentDictionary<int, DateTime> LastUpdateTimes = new ConcurrentDictionary<int, DateTime>();

        /// <summary>
        /// Broker-cost entries built from connection_brokercost rows, rebuilt by LoadBrokerCosts.
        /// </summary>
        public static List<ComboItem> FutureComboItems = new List<ComboItem>();
        /// <summary>
        /// Market entries built from connection_markets rows, also rebuilt by LoadBrokerCosts.
        /// </summary>
        public static List<ComboItem> ComboItems = new List<ComboItem>();

        #region PUBLIC

        /// <summary>
        /// Reloads all caches over a single connection and skips the work when SetIf on LoadingFlag
        /// does not succeed. A forced refresh also reads connection settings ahead of every loader.
        /// </summary>
        public static void RefreshCaches(Boolean forceOverride = false)
        {
            // This return sits before the try, so the finally below does not run on this path and
            // the flag stays as the other holder left it.
            if (!LoadingFlag.SetIf(true, false)) return;
            try
            {
                using (var connection = (MySqlConnection)ConnectionHolder.CreateConnection())
                {
                    // The loaders run in sequence, and an exception escaping any of them lands in
                    // the catch below and skips every loader after it. LoadBrokerCosts and
                    // LoadBarDates catch their own errors, so a failure inside them does not stop
                    // the chain.
                    try
                    {
                        if (forceOverride)
                            SymbolEditForm.ReadConnectionSettings(connection);

                        LoadBrokerCosts(connection);
                        SymbolGridPanel.ApplyDefaultValues(connection, true, Resources.SP_IW_GetPreloadedSymbols);
                        IB.frmEditHistoricalData.LoadHistoricalSettings(connection, Resources.HistoricalSettingsTable, Resources.HistoricalSettingsKey, Resources.HistoricalSettingsColumn);
                        LoadDataCharacterstics(connection);
                        LoadSymbolData(connection);
                        LoadBarDates(connection);
                    }
                    catch (Exception ex)
                    {
                        Logger.DFIB.Error(ex);
                    }
                    finally
                    {
                        // Closes the connection explicitly before the using block disposes it;
                        // both happen even when a loader threw.
                        if (connection != null)
                            connection.Close();
                    }
                }
            }
            finally
            {
                // Cleared on every path that got past the SetIf check, including failures, so
                // callers waiting in GetSymbolSelectionById are released.
                LoadingFlag.Value = false;
            }
        }

        /// <summary>
        /// Rebuilds StartDownloadDate, SecondaryIdMap and TypeIdMap from three two-column queries.
        /// In each query column 0 is read as the id and column 1 as the value.
        /// </summary>
        private static void LoadDataCharacterstics(MySqlConnection con)
        {
            // The maps are cleared before the connection check, so a null or closed connection
            // leaves all three empty rather than holding earlier values.
            StartDownloadDate.Clear();
            TypeIdMap.Clear();
            SecondaryIdMap.Clear();

            if (con != null && con.State == System.Data.ConnectionState.Open)
            {
                // LOAD Start Download Date
                #region LOAD Start Download Date

                using (var command = new MySqlCommand("SELECT hds.id_hsymbol,hds.i_start_date FROM historic_data_start_date hds", con)) 
                {
                    command.Parameters.Add(new MySqlParameter("@vendordatafeed", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID});

                    using (var reader = command.ExecuteReader())
                    {
                        // GetInt32 throws on a NULL column. The exception leaves this method with
                        // StartDownloadDate partly filled and the later maps empty, and
                        // RefreshCaches then skips its remaining loaders.
                        while (reader.Read())
                        {
                            int securityID = reader.GetInt32(0);
                            int start = reader.GetInt32(1);

                            // For a repeated id the update delegate returns the new value, so the
                            // last row wins. For example, rows (7, 100) then (7, 120) leave 120
                            // stored for id 7.
                            StartDownloadDate.AddOrUpdate(securityID, start, (b, c) => start);
                        }
                        reader.Close();
                    }
                }

                #endregion

                // LOAD - LastUpdate Date
                #region LOAD LastUpdate Date

                using (var command = new MySqlCommand("SELECT hds.id_hsymbol,hds.i_last_update FROM historic_data_last_update hds", con))
                {
                    command.Parameters.Add(new MySqlParameter("@vendordatafeed", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int securityID = reader.GetInt32(0);
                            int start = reader.GetInt32(1);

                            // Follows the same last-row-wins rule as StartDownloadDate.
                            SecondaryIdMap.AddOrUpdate(securityID, start, (b, c) => start);
                        }
                        reader.Close();
                    }
                }

                #endregion

                // LOAD - Required Years
                #region LOAD Required Years

                using (var command = new MySqlCommand("SELECT hds.id_hsymbol,hds.i_required_years FROM historic_data_required_years hds;", con))
                {
                    command.Parameters.Add(new MySqlParameter("@vendordatafeed", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int securityID = reader.GetInt32(0);
                            int start = reader.GetInt32(1);

                            TypeIdMap.AddOrUpdate(securityID, start, (b, c) => start);
                        }
                        reader.Close();
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Rebuilds FutureComboItems and ComboItems from two queries. Errors are logged here and
        /// not rethrown, so RefreshCaches continues with the next loader.
        /// </summary>
        private static void LoadBrokerCosts(MySqlConnection connection)
        {
            if (connection != null && connection.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    // Unlike in LoadDataCharacterstics, the lists are cleared only after the
                    // connection is known to be open, so a closed connection keeps their previous
                    // contents.
                    FutureComboItems.Clear();
                    ComboItems.Clear();

                    //Broker costs
                    #region Broker Costs

                    using (var command = new MySqlCommand("SELECT broker_cost_id,description FROM connection_brokercost", connection)) 
                    {
                        command.Parameters.Add(new MySqlParameter("@vendordatafeed", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The description in column 1 is passed first and the id in column
                                // 0 second. Rows are appended in reader order with no
                                // de-duplication.
                                FutureComboItems.Add(new ComboItem(reader.GetString(1), reader.GetInt32(0)));
                            }
                            reader.Close();
                        }
                    }

                    #endregion

                    //Markets
                    #region Markets

                    using (var command = new MySqlCommand("SELECT market_id,description FROM connection_markets", connection)) 
                    {
                        command.Parameters.Add(new MySqlParameter("@vendordatafeed", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ComboItems.Add(new ComboItem(reader.GetString(1), reader.GetInt32(0)));
                            }
                            reader.Close();
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // If the markets query fails, FutureComboItems stays filled while ComboItems
                    // holds only the rows read before the error.
                    zalneBex.Logger.DFIB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Reads the bar-date rows and keeps, per security ID, the latest timestamp for each date
        /// kind.
        /// </summary>
        private static void LoadBarDates(MySqlConnection con)
        {
            if (con == null || con.State != System.Data.ConnectionState.Open)
                return;

            try
            {
                // Cleared inside the try but after the connection check, so a missing connection
                // keeps the previous timestamps.
                LastUpdateTimes.Clear();
                ExpiryDates.Clear();

                using (var command = new MySqlCommand(Resources.SP_GetHistoricBarDates, con))
                {
                    command.Parameters.Add(new MySqlParameter("@datafeed", MySqlDbType.String) { Value = Resources.IW_Connection });

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 1 names the kind. Text that matches no DateKind name exactly
                            // comes back as None, and the row is skipped.
                            DateKind kind = TypeResolver.Parse(reader.GetString(1));
                            if (kind == DateKind.None)
                                continue;

                            int securityID = reader.GetInt32(2);
                            // SpecifyKind only labels the value as UTC; the clock value read from
                            // column 3 is not shifted.
                            DateTime timestamp = DateTime.SpecifyKind(reader.GetDateTime(3), DateTimeKind.Utc);

                            // A Both row feeds both maps. The update keeps the later of the stored
                            // and incoming values: with T2 stored, a row bringing an earlier T1
                            // leaves T2, while a later T3 replaces it.
                            if (kind == DateKind.First || kind == DateKind.Both)
                                LastUpdateTimes.AddOrUpdate(securityID, timestamp, (b, c) => c > timestamp ? c : timestamp);

                            if (kind == DateKind.Last || kind == DateKind.Both)
                                ExpiryDates.AddOrUpdate(securityID, timestamp, (b, c) => c > timestamp ? c : timestamp);
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // An error mid-read leaves both maps holding only the rows processed before it.
                zalneBex.Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Returns null for a null input, or when any step throws, in which case the partly built
        /// object is discarded.
        /// </summary>
        public static DataFeed.SymbolSelection BuildSymbolSelection(UnderlyingGrid.PreloadedSymbolData scs, DataFeed.BrokerOrderParameters brokerOrderParameters)
        {
            if (scs == null)
                return null;
            DataFeed.SymbolSelection symbolSelection = null;

            try
            {
                // These fields come straight from the preloaded symbol. Exchange and
                // PrimaryExchange start empty and are overwritten only when SymbolByIdMap has an
                // entry, and ETFRatio is fixed at 1.0.
                symbolSelection = new DataFeed.SymbolSelection()
                {
                    ID = scs.ID.ToString(),
                    Name = scs.Name,
                    Strike = 0,
                    Right = string.Empty,
                    LocalSymbol = string.Empty,
                    PointValue = scs.PointValue,
                    LotSize = scs.LotSize,
                    TickID = scs.TickID,
                    IncludeExpired = false,
                    DataFeed = Resources.IW_Connection,
                    MarketIDs = new List<int> { scs.MarketID },
                    CategoryID = scs.CategoryID,
                    CurrencyID = scs.CurrencyID,
                    SectorID = scs.SectorID,
                    ETFRatio = 1.0d,
                    ISIN = scs.Isin,
                    SecurityID = scs.ID,
                    Exchange = string.Empty,
                    PrimaryExchange = string.Empty,
                    UseBidAskForRealtime = scs.UseBidAsk

                };

                symbolSelection.BrokerOrderParameters = brokerOrderParameters;

                CategoryDescription cd = null;
                // The category and currency lookups are optional: on a miss, SecurityType or
                // Currency is simply left unset.
                if (SymbolManagerConnector.Connection.categories.TryGetValue(scs.CategoryID, out cd) && cd != null)
                {
                    symbolSelection.SecurityType = cd.Abbreviation;
                }

                CurrencyDescription cdt = null;
                if (SymbolManagerConnector.Connection.currencies.TryGetValue(scs.CurrencyID, out cdt) && cdt != null)
                {
                    symbolSelection.Currency = cdt.Name;
                }

                SymbolDetails category;
                if (SymbolByIdMap.TryGetValue(scs.ID, out category) && category != null)
                {
                    symbolSelection.Symbol = category.Symbol;
                    symbolSelection.Exchange = category.Exchange;
                    symbolSelection.PrimaryExchange = category.PrimaryExchange;
                    symbolSelection.strExpiry = category.ExpiryText;
                    // Formatting with the invariant culture keeps a dot as the decimal separator,
                    // so 2.5 becomes "2.5" whatever the thread culture is.
                    symbolSelection.Multiplier = category.Multiplier.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    symbolSelection.BrokerCostsID = category.BrokerCostsID;
                }

                List<OptionChainRow> symbolDatas = null;
                // A missing id leaves symbolDatas null, and an empty list is handled the same way.
                // In both cases OptionsData is not assigned here.
                ComboListsById.TryGetValue(scs.ID, out symbolDatas);

                // load security data 
                if (symbolDatas != null)
                {
                    if (symbolDatas.Count > 0)
                    {
                        var s = symbolDatas[0];

                        if (s != null)
                        {
                            symbolSelection.OptionsData
                                = new OptionsSymbol
                                {
                                    CategoryID = s.CategoryID,
                                    IW_Symbol = string.Empty,
                                    PointValue = s.PointValue,
                                    LotSize = s.LotSize,
                                    MarketIDs = (new List<int> { s.MarketID }),
                                    TickID = s.TickID,
                                    BrokerCostsID = s.BrokerCostsID,
                                    ChainDownloadMode = s.ChainDownloadMode
                                };

                            // Runs before the T3 lists are cleared, so anything it puts in
                            // T3_Exclude or T3_Search is removed by the next two lines.
                            SymbolGridForm.ApplyStyleFromDatabase(symbolSelection.OptionsData, s.ReferenceID, s.ReferenceType);

                            symbolSelection.OptionsData.T3_Exclude.Clear();
                            symbolSelection.OptionsData.T3_Search.Clear();

                            // The nested selection takes point value, lot size, tick and
                            // broker-cost ID from the OptionsData just built, and broker order
                            // parameters from the outer selection, so both levels carry the same
                            // values.
                            symbolSelection.OptionsData.IB_Symbol =
                                    new SymbolSelection()
                                    {
                                        DataFeed = Resources.IW_Connection,
                                        Expiry = DateTime.MinValue,
                                        IncludeExpired = false,
                                        LocalSymbol = string.Empty,
                                        OptionsData = null,
                                        OrderType = 0,
                                        Right = string.Empty,
                                        strExpiry = string.Empty,
                                        Strike = 0,
                                        Timezone = string.Empty,
                                        Weight = 1.0d,
                                        BrokerOrderParameters = symbolSelection.BrokerOrderParameters,
                                        CategoryID = s.CategoryID,
                                        SecurityType = s.IB_CategoryAbbreviation,
                                        PointValue = symbolSelection.OptionsData.PointValue,
                                        LotSize = symbolSelection.OptionsData.LotSize,
                                        Currency = s.IB_Currency,
                                        CurrencyID = s.IB_CurrencyID,
                                        TickID = symbolSelection.OptionsData.TickID,
                                        Symbol = s.IB_Symbol,
                                        Exchange = s.IB_Exchange,
                                        PrimaryExchange = s.IB_PrimaryExchange,
                                        Multiplier = s.IB_Multiplier.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                        TradingClass = s.IB_TradingClass,
                                        BrokerCostsID = symbolSelection.OptionsData.BrokerCostsID,

                                        StrikeMultiplier = s.IB_StrikeMultiplier,
                                        UseBidAskForRealtime = s.UseBidAsk,
                                    };

                            // Leaves the nested selection with no market IDs, unlike OptionsData,
                            // which carries the row's MarketID.
                            symbolSelection.OptionsData.IB_Symbol.MarketIDs.Clear();
                        }
                    }
                }

                // load futures
                List<FuturesContractRow> fd;
                // FuturesData stays null when the id is absent, when the list is null, or when
                // every row in it is null.
                if (OptionListsById.TryGetValue(scs.ID, out fd))
                {
                    if (fd != null)
                    {
                        foreach (var sfs in fd)
                        {
                            if (sfs == null)
                                continue;

                            // Fields not tied to the IB feed are set to empty strings or null. The
                            // row's ID is not carried over.
                            var sym = new FuturesSymbol()
                            {
                                IW_Market = string.Empty,
                                IW_Search = null,
                                IW_Type = string.Empty,
                                Zenvirel_MarketCode = string.Empty,
                                Zenvirel_UnderlyingMarketCode = string.Empty,
                                Zenvirel_UnderlyingStockCode = string.Empty,
                                T3_Group = string.Empty,


                                SymbolManagerID = sfs.SymbolManagerID,
                                PointValue = sfs.PointValue,
                                LotSize = sfs.LotSize,
                                MarketID = sfs.MarketID,
                                IB_Currency = sfs.IB_Currency,
                                TickID = sfs.TickID,
                                IB_Symbol = sfs.IB_Symbol,
                                IB_Exchange = sfs.IB_Exchange,
                                IB_PrimaryExchange = sfs.IB_PrimaryExchange,
                                IB_Multiplier = sfs.IB_Multiplier.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                IB_TradingClass = sfs.IB_TradingClass,
                                BrokerCostsID = sfs.BrokerCostsID,
                            };

                            if (symbolSelection.FuturesData == null)
                                symbolSelection.FuturesData = new List<FuturesSymbol>();

                            symbolSelection.FuturesData.Add(sym as FuturesSymbol);

                        }
                    }
                }



                // Runs on the finished selection, after options and futures are attached. An
                // exception from it also makes the method return null.
                IB.IBDataFeed.AdjustFTMIBFutures(symbolSelection);

            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return null;
            }

            return symbolSelection;
        }

        /// <summary>
        /// We get the data from the Selection, which we created before out of SymbolManagerConnector.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DataFeed.SymbolSelection GetSymbolSelectionById(int id, DataFeed.BrokerOrderParameters brokerOrderParameters)
        {
            // The wait has no timeout, so the caller blocks for as long as a refresh keeps the
            // flag raised.
            while (LoadingFlag.Value)
                System.Threading.Thread.Sleep(50);

            var scses = UnderlyingGrid.GetPreloadedSymbols(Resources.IW_Connection);

            if (scses == null)
                return null;

            // Linear search by ID in which the first match wins. An unknown id makes
            // FirstOrDefault return null, which BuildSymbolSelection turns into a null result.
            return BuildSymbolSelection(scses.FirstOrDefault(d => d.ID == id), brokerOrderParameters);
              
        }
        #endregion

        /// <summary>
        /// Creates the IB data folder, its Backup subfolder and an IBCP folder beside the executing
        /// assembly, then deletes the files directly inside each one. Subdirectories and their
        /// contents are kept.
        /// </summary>
        public static void EnsureDirectories()
        {
            string mainDirectory = SymbolManagerConnector.Connection.UserInfo.CurrentConnection.DownloadProviderPathNew;

            string intraDataPath = System.IO.Path.Combine(mainDirectory, IB.Properties.Resources.IBFolder, "IB");
            string intraDataPathBackup = System.IO.Path.Combine(mainDirectory, IB.Properties.Resources.IBFolder, "IB", "Backup");

            string IBWLR = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "IBCP");

            // CreateDirectory does nothing for a folder that already exists, so repeated calls
            // succeed. It runs before the deletes, so the Exists check below normally passes.
            System.IO.Directory.CreateDirectory(intraDataPath);
            System.IO.Directory.CreateDirectory(intraDataPathBackup);
            System.IO.Directory.CreateDirectory(IBWLR);

            Action<string> deleteAllDirectoryFiles =
                (s) =>
                {
                    if (!s.IsNullOrEmpty())
                    {
                        System.IO.DirectoryInfo dir = null;

                        if (System.IO.Directory.Exists(s))
                            dir = new System.IO.DirectoryInfo(s);

                        if (dir != null)
                        {
                            // EnumerateFiles lists only the top level, which is why the Backup
                            // folder is emptied by its own call rather than through its parent.
                            foreach (System.IO.FileInfo file in dir.EnumerateFiles())
                                if (file != null)
                                    file.Delete();
                        }
                    }
                };

            deleteAllDirectoryFiles(intraDataPath);
            deleteAllDirectoryFiles(intraDataPathBackup);
            deleteAllDirectoryFiles(IBWLR);
        }

        /// <summary>
        /// Returns the cached ExpiryDates value, or DateTime.MinValue for ids of zero or below and
        /// for ids with no Last or Both bar date. For example, GetExpiry(0) returns MinValue
        /// without a lookup.
        /// </summary>
        public static DateTime GetExpiry(int securitiyid)
        {
            if (securitiyid <= 0) return DateTime.MinValue;
            DateTime res;
            if (ExpiryDates.TryGetValue(securitiyid, out res))
                return res;
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Follows the same contract as GetExpiry but reads LastUpdateTimes, which holds First and
        /// Both bar dates.
        /// </summary>
        public static DateTime GetLastUpdate(int securitiyid)
        {
            if (securitiyid <= 0) return DateTime.MinValue;
            DateTime res;
            if (LastUpdateTimes.TryGetValue(securitiyid, out res))
                return res;
            else
                return DateTime.MinValue;
        }

        #region SubClasses
        /// <summary>
        /// Per-security broker details read by BuildSymbolSelection. Multiplier defaults to 1.0 and
        /// the strings to empty, so a partly filled entry still formats and copies without null
        /// strings.
        /// </summary>
        public sealed class SymbolDetails
        {
            public int BrokerCostsID;
            public string Symbol = string.Empty;
            public string Exchange = string.Empty;
            public string PrimaryExchange = string.Empty;
            public string ExpiryText = string.Empty;
            public double Multiplier = 1.0d;
        }

        /// <summary>
        /// One option-chain entry; only the first entry in a list feeds OptionsData and its nested
        /// IB_Symbol. BuildSymbolSelection copies ChainDownloadMode but reads neither
        /// ChainDownloadModeValue nor ID.
        /// </summary>
        public sealed class OptionChainRow
        {
            public int ID;
            public int CategoryID;
            public int ReferenceID;
            public int ReferenceType;
            public int MarketID;
            public int IB_CurrencyID;
            public int TickID;
            public int BrokerCostsID;
            public int? ChainDownloadModeValue;
            public OptionsChainDownloadMode ChainDownloadMode;
            public string IB_CategoryAbbreviation = string.Empty;
            public double PointValue = 1.0d;
            public double LotSize = 1.0d;
            public string IB_Currency = string.Empty;
            public string IB_Symbol = string.Empty;
            public string IB_Exchange = string.Empty;
            public string IB_PrimaryExchange = string.Empty;
            public double IB_Multiplier = 1.0d;
            public string IB_TradingClass = string.Empty;
            public double IB_StrikeMultiplier = 1.0d;
            public bool UseBidAsk = true;
        }

        /// <summary>
        /// One futures contract, mapped field for field into a FuturesSymbol, where IB_Multiplier
        /// becomes an invariant-culture string.
        /// </summary>
        public sealed class FuturesContractRow
        {
            public int SymbolManagerID;
            public int MarketID;
            public int ID;
            public int TickID;
            public int BrokerCostsID;
            public double PointValue = 1.0d;
            public double LotSize = 1.0d;
            public string IB_Currency = string.Empty;
            public string IB_Symbol = string.Empty;
            public string IB_Exchange = string.Empty;
            public string IB_PrimaryExchange = string.Empty;
            public double IB_Multiplier = 1.0d;
            public string IB_TradingClass = string.Empty;
        }

        /// <summary>
        /// The expiry is held as separate year, month and day integers. No field has an
        /// initializer, so fields that are never set stay zero.
        /// </summary>
        public sealed class OptionPriceRow
        {
            public int SeriesID;
            public int MarketID;
            public int CategoryID;
            public int TickID;
            public double Strike;
            public double Multiplier;
            public int CurrencyID;
            public int ExpiryYear;
            public int ExpiryMonth;
            public int ExpiryDay;
            public int BrokerCostsID;
        }

        /// <summary>
        /// StrikeMultiplier is the only field given an initializer; the others take their type
        /// defaults.
        /// </summary>
        public sealed class OptionSeriesRecord
        {
            public int MarketID;
            public int CategoryID;
            public int ID;
            public string Symbol;
            public string Exchange;
            public string Currency;
            public double Multiplier;
            public string TradingClass;
            public int BrokerCostsID;
            public int? ChainDownloadModeValue;
            public OptionsChainDownloadMode ChainDownloadMode;
            public bool UseBidAsk;
            public double StrikeMultiplier = 1.0d;
        }

        public sealed class OptionMarketRow
        {
            public int MarketID;
            public int CategoryID;
            public int SeriesID;
            public int TickID;
        }

        public sealed class MarketRow
        {
            public int UnderlyingID;
            public int MarketID;
            public int CategoryID;
            public double PointValue;
            public double LotSize;
            public int TickID;
            public int CurrencyID;
            public int BrokerCostsID;
        }

        public sealed class UnderlyingRow
        {
            public int MarketID;
            public int CategoryID;
            public int ID;
            public string Symbol;
            public string Exchange;
            public string PrimaryExchange;
            public double Multiplier;
            public string TradingClass;
            public int BrokerCostsID;
        }

        public sealed class SeriesLeg
        {
            public int ID;
            public int MarketID;
            public int UnderlyingID;
            public int TickID;
        }

        /// <summary>
        /// Maps a text label to DateKind by comparing it with the name of each enum member in turn.
        /// </summary>
        public static class TypeResolver
        {
            public static DateKind Parse(string text)
            {
                foreach (var value in Enum.GetValues(typeof(DateKind)).Cast<DateKind>())
                {
                    // string.Equals is ordinal and case-sensitive, so "Both" matches but "both" or
                    // " Both" fall through to None. A null text matches no member.
                    if (string.Equals(value.ToString(), text))
                        return value;
                }

                return DateKind.None;
            }
        }
        #endregion
    }
}
