/*
 * Sets up the SaxoBank data feed: one-time static configuration, the creation of every
 * per-instance collection and holder, and loading cached reference data from a local SQLite file.
 * LoadCachedReferenceData needs the instance constructor to have run first, because it clears and
 * refills the countries, exchanges and instrumentsByAssetType collections created there. Each
 * cached row holds JSON that is deserialized into a description object. Preloaded becomes true
 * only after all three tables have been read without an outer exception. ReloadCache and
 * GetAccountKey pass straight through to RestoreSession and GetAccountString.
 */
using calneVo;
using App.Streaming;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;

namespace SaxoBank
{
    public partial class SaxoBank : DataFeed.IDataFeed
    {
        #region DFImplementation

        /// <summary>
        /// Runs once, before the type is first used, and fills static fields shared by every
        /// instance: the config keys, the feed configuration with its feature flags cast from a
        /// fixed integer, history defaults, the feed name and the parse pattern.
        /// </summary>
        [SecuritySafeCritical]
        static SaxoBank()
        {
            ConfigKeys = new string[] { "ConfigKey" };
            feedConfig = new DataFeed.DataFeedConfig
            {
                Features = (DataFeed.DatafeedFeatures)22119219,
                HistoryDefaultBarsCount = 250,
                HistoryParallelHistoryCount = 4,
                HistoryTimeout = 60000
            };
            // Builds the feed name from the characters that Path reports as invalid for file
            // names, followed by those invalid for paths.
            feedName = string.Concat(new string(Path.GetInvalidFileNameChars()), new string(Path.GetInvalidPathChars()), "");
            // The pattern ".*" matches any input string.
            parsePattern = new Regex(".*", RegexOptions.Compiled);
        }

        /// <summary>
        /// Any exception outside the per-row handlers is logged and ends the load. Because the
        /// collections are cleared first, a failure partway through leaves them empty or partly
        /// filled, and Preloaded keeps its previous value.
        /// </summary>
        private void LoadCachedReferenceData()
        {
            try
            {
                countries.Clear();
                exchanges.Clear();
                instrumentsByAssetType.Clear();
                // Creates the database folder if it is missing and does nothing if it already
                // exists, so the connection below has a folder to open its file in.
                Directory.CreateDirectory(GetDatabasePath());
                using (var con = new SQLiteConnection("Data Source=" + GetDatabasePath() + @"\SaxoBankV4.sqlite;Version=3;"))
                {
                    con.Open();
                    // If the connection is not open, nothing is read and Preloaded is left
                    // unchanged.
                    if (con.State == ConnectionState.Open)
                    {
                        // The four schema commands run before any SELECT, so the tables they
                        // prepare are in place before they are queried.
                        using (var com = new SQLiteCommand("SCHEMA_STATEMENT_1", con))
                            com.ExecuteNonQuery();

                        using (var com = new SQLiteCommand("SCHEMA_PREFIX_2" + "SCHEMA_BODY_2" + "SCHEMA_SUFFIX_2", con))
                            com.ExecuteNonQuery();

                        using (var com = new SQLiteCommand("SCHEMA_PREFIX_3" + "SCHEMA_BODY_3" + "SCHEMA_SUFFIX_3", con))
                            com.ExecuteNonQuery();

                        using (var com = new SQLiteCommand("SCHEMA_PREFIX_4" + "SCHEMA_BODY_4" + "SCHEMA_SUFFIX_4", con))
                            com.ExecuteNonQuery();

                        using (var com = new SQLiteCommand("SELECT COUNTRIES.JSON FROM COUNTRIES", con))
                        using (var reader = com.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A row whose JSON fails to deserialize is skipped silently, and
                                // reading continues with the next row. A null result is also
                                // skipped.
                                try
                                {
                                    var cn = JsonConvert.DeserializeObject<CountryDescription>(reader.GetString(0));
                                    if (cn != null)
                                        countries.Add(cn);
                                }
                                catch
                                {
                                }
                            }
                            reader.Close();
                        }
                            

                        using (var com = new SQLiteCommand(@"SELECT EXCHANGES.JSON FROM EXCHANGES", con))
                        using (var reader = com.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                try
                                {
                                    var ex = JsonConvert.DeserializeObject<ExchangeDescription>(reader.GetString(0));
                                    if (ex != null)
                                        exchanges.Add(ex);
                                }
                                catch
                                {
                                }
                            }
                            reader.Close();
                        }

                        using (var com = new SQLiteCommand(@"SELECT INSTRUMENTS.ASSETTYPE, INSTRUMENTS.JSON FROM INSTRUMENTS", con))
                        using (var reader = com.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                try
                                {
                                    // The first column must contain at least one '|'. Only the
                                    // text before the first '|' is used as the asset type. For
                                    // example, "A|B" gives "A", while a value with no '|' is
                                    // skipped.
                                    var str = reader.GetString(0);
                                    if (string.IsNullOrEmpty(str))
                                        continue;

                                    var strs = str.Split('|');
                                    if (strs.Length >= 2)
                                    {
                                        // Rows whose asset type prefix cannot be converted, which
                                        // shows up as a null result, are skipped.
                                        var assetType = App.Streaming.ComboBoxHelper.ToAssetType(strs[0]);
                                        if (assetType == null)
                                            continue;

                                        // The update delegate returns the existing list unchanged,
                                        // so this acts as get-or-add. Two rows with the same asset
                                        // type append to the same list instead of replacing it.
                                        var list = instrumentsByAssetType.AddOrUpdate(assetType.Value, _ => new List<SearchInstrumentsDescription>(), (_, __) => __);
                                        if (list == null)
                                            continue;

                                        var ins = JsonConvert.DeserializeObject<SearchInstrumentsDescription>(reader.GetString(1));
                                        if (ins != null)
                                            list.Add(ins);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            reader.Close();
                        }

                        con.Close();
                        Preloaded.Value = true;
                    }
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFSaxo.Error(e);
            }
        }

        /// <summary>
        /// Returns the SaxoBank folder inside a "Data" folder under the user's local application
        /// data. It creates the "Data" folder but not the final SaxoBank folder, which callers must
        /// create, as LoadCachedReferenceData does.
        /// </summary>
        internal static string GetDatabasePath()
        {
            var localAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Data");
            Directory.CreateDirectory(localAppData);
            return Path.Combine(localAppData, "SaxoBank");
        }

        /// <summary>
        /// Gives every collection and holder a non-null starting value so that later methods can
        /// use them without null checks. The two initialization flags start true, Preloaded starts
        /// false until the cache loads, and lastRefresh starts at DateTime.MinValue, which is
        /// earlier than any real timestamp.
        /// </summary>
        public SaxoBank()
        {
            ConnectionHolder = new ClientDetailsPanel.HandlerSet();
            accounts = new List<AccountDetails>();
            isInitialized2 = new ThreadSafeBool(true);
            lastRefresh = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            connectionManager = new AuthFlow();
            var x = new object();
            ConnectionHolder.State = x;
            orders = new ConcurrentDictionary<string, DataFeed.RealMarketOrder>();
            isInitialized = new ThreadSafeBool(true);
            PendingOrders = new ConcurrentDictionary<string, CacheEntry>();
            exchanges = new List<ExchangeDescription>();
            countries = new List<CountryDescription>();
            // This is a concurrent dictionary, but each List value it holds is a plain List.
            instrumentsByAssetType = new ConcurrentDictionary<AssetType, List<SearchInstrumentsDescription>>();
            Preloaded = new ThreadSafeBool(false);
            Subscriptions = new InstrumentCache();
            var orderFlow = true;
            ConnectionHolder.IsReady = orderFlow;
        }

        private void ReloadCache()
        {
            RestoreSession();
        }

        private string GetAccountKey(DataFeed.BrokerOrderParameters c)
        {
            return GetAccountString(c);
        }

        #endregion
    }
}
