/*
 * Loads per-user security reference data from a MySQL database into shared static collections and
 * turns preloaded symbol rows into DataFeed.SymbolSelection objects. Reload opens one connection
 * and fills the combo lists. It then has UnderlyingGrid read defaults and preload the "Local"
 * securities, and loads broker cost overrides before the symbol infos, because the symbol-info
 * step reads BrokerCostIds. FindSymbolSelection waits on IsLoading and ReloadLock so that lookups
 * do not run against caches that are being rebuilt. Most loader failures are logged and swallowed,
 * so a collection that was already cleared can stay partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using beeUI;
using zalneBex;
using calneVo;

using SymbolManagerConnector;

namespace SymbolSelection
{
    internal static class SymbolCache
    {
        /// <summary>
        /// Rebuilds BrokerCostIds as a map from Security_ID to User_Security_ID for the current
        /// user. The map is cleared before the connection check, so a null or closed connection
        /// leaves it empty rather than stale. A repeated Security_ID makes Dictionary.Add throw,
        /// and with no local catch that exception reaches Reload's handler, which skips
        /// LoadSymbolInfos.
        /// </summary>
        private static void LoadBrokerCostIds(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            BrokerCostIds.Clear();
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
                return;

            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT Security_ID, User_Security_ID FROM user_security WHERE User_ID = ?user_id;", connection))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("user_id", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        BrokerCostIds.Add(reader.GetInt32(0), reader.GetInt32(1));
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Unlike LoadBrokerCostIds, a null or closed connection returns before anything is
        /// cleared, so the previous lists stay in place; a failure after the clears is logged and
        /// can leave the lists partly filled.
        /// </summary>
        private static void LoadItemLists(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
                return;

            try
            {
                MarketItems.Clear();
                SectorItems.Clear();
                AllItems.Clear();

                using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM getAvailableSecurities()", connection))
                {
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("user_id", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            MarketItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
                        reader.Close();
                    }
                }

                using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM getAvailableUserSecurities(?user_id)", connection))
                {
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("user_id", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            SectorItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
                        reader.Close();
                    }
                }

                using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT ID, Name FROM availabledataproviders WHERE User_ID = ?user_ID;", connection))
                {
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("user_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Provider rows use column 1 for the text and column 0 for the value.
                        while (reader.Read())
                            AllItems.Add(new ComboItem(reader.GetString(1), reader.GetInt32(0)));
                        reader.Close();
                    }
                }
            }
            catch (Exception ex) { Logger.DFBarChart.Error(ex); }
        }

        /// <summary>
        /// Fills SymbolInfos keyed by column 2, and chooses the query form by whether the connector
        /// returns a user filter. It has to run after LoadBrokerCostIds so that the per-user
        /// overrides are present when each row is read.
        /// </summary>
        private static void LoadSymbolInfos(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
                return;

            try
            {
                SymbolInfos.Clear();
                string query = string.Empty;
                string filter = SymbolManagerConnector.Connection.GetUserDBFilter();
                if (string.IsNullOrEmpty(filter))
                    query = "";
                else
                    query = string.Format("", filter);

                using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(query, connection))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int id = reader.GetInt32(2);
                        SymbolInfo info = new SymbolInfo
                        {
                            Symbol = reader.GetString(3),
                            Timezone = reader.GetString(4),
                            BrokerCostsId = reader.GetInt32(5)
                        };
                        // A user-specific broker cost replaces the one from the row, for example:
                        // the row gives id 42 a cost id of 7, BrokerCostIds[42] is 13, so info
                        // keeps 13. A repeated id makes Add throw, which is logged and ends the
                        // load with the rows read so far.
                        if (BrokerCostIds.ContainsKey(id))
                            info.BrokerCostsId = BrokerCostIds[id];
                        SymbolInfos.Add(id, info);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex) { Logger.DFBarChart.Error(ex); }
        }

        /// <summary>
        /// Returns null for null input or any exception. When SymbolInfos has no entry for x.ID,
        /// Symbol and Timezone are empty and BrokerCostsID is -1.
        /// </summary>
        public static DataFeed.SymbolSelection ToSymbolSelection(UnderlyingGrid.PreloadedSymbolData x)
        {
            try
            {
                if (x is null)
                    return null;

                // The selection carries only the row's single market.
                List<int> mrktIds = new List<int> { x.MarketID };
                string sym = string.Empty;
                string timezone = string.Empty;
                int brokerCostsId = -1;
                if (!SymbolInfos.TryGetValue(x.ID, out SymbolInfo info))
                    info = null;
                if (info != null)
                {
                    sym = info.Symbol;
                    timezone = info.Timezone;
                    brokerCostsId = info.BrokerCostsId;
                }

                // ID and Symbol both take the cached symbol, a null Expiry becomes
                // DateTime.MinValue, SecurityType is CategoryID as text, and DataFeed and ETFRatio
                // are fixed values.
                return new DataFeed.SymbolSelection()
                {
                    SecurityID = x.ID,
                    ID = sym,
                    Name = x.Name,
                    Symbol = sym,
                    Expiry = x.Expiry ?? DateTime.MinValue,
                    PointValue = x.PointValue,
                    LotSize = x.LotSize,
                    TickID = x.TickID,
                    BrokerCostsID = brokerCostsId,
                    MarketIDs = mrktIds,
                    SecurityType = x.CategoryID.ToString(),
                    Timezone = timezone,
                    DataFeed = "Local",
                    CategoryID = x.CategoryID,
                    SectorID = x.SectorID,
                    CurrencyID = x.CurrencyID,
                    ETFRatio = 1.0,
                    ISIN = x.Isin,
                    UseBidAskForRealtime = x.UseBidAsk,
                    TotalReturn = x.TotalReturn
                };
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Polls IsLoading every 50 ms and then takes ReloadLock, so it cannot read while Reload
        /// holds the lock. It returns null when the preloaded list is null or no row has this id,
        /// because ToSymbolSelection maps a null row to null.
        /// </summary>
        public static DataFeed.SymbolSelection FindSymbolSelection(int id)
        {
            while (IsLoading.Value)
                Thread.Sleep(50);

            lock (ReloadLock)
                return ToSymbolSelection(
                    UnderlyingGrid.GetPreloadedSymbols("Local")?.FirstOrDefault(b => b.ID == id));
        }

        /// <summary>
        /// Per-security fields read from the database, keyed in SymbolInfos by security id.
        /// </summary>
        public sealed class SymbolInfo
        {
            public int BrokerCostsId;
            public string Symbol = string.Empty;
            public string Timezone = string.Empty;
        }

        /// <summary>
        /// These shared static collections are rebuilt by Reload. Readers outside
        /// FindSymbolSelection do not wait on IsLoading.
        /// </summary>
        public static Dictionary<int, int> BrokerCostIds = new Dictionary<int, int>();
        public static Dictionary<int, SymbolInfo> SymbolInfos = new Dictionary<int, SymbolInfo>();
        public static List<ComboItem> MarketItems = new List<ComboItem>();
        public static List<ComboItem> SectorItems = new List<ComboItem>();
        public static List<ComboItem> AllItems = new List<ComboItem>();
        public static readonly ThreadSafeBool IsLoading = new ThreadSafeBool(false);
        /// <summary>
        /// Serialises Reload calls with one another and with FindSymbolSelection.
        /// </summary>
        private static readonly object ReloadLock = new object();

        /// <summary>
        /// Sets IsLoading to true for the whole reload so that FindSymbolSelection waits until every
        /// cache below has been rebuilt. The finally block always resets it, even when opening the
        /// connection throws.
        /// </summary>
        public static void Reload(bool force = false)
        {
            // Set before the lock is taken, so FindSymbolSelection callers arriving while a reload
            // waits for the lock also spin.
            IsLoading.Value = true;
            lock (ReloadLock)
            try
            {
                using (var conn = SymbolManagerConnector.Connection.GetConnection(SymbolManagerConnector.Connection.ForcedDBPermissions.SYMBOL_MANAGER,
                    "DatafeedLoadSymbols2", 0L))
                {
                    try
                    {
                        // With force, the connection pool for this connection is cleared so that
                        // later connections are opened anew.
                        if (force)
                            MySql.Data.MySqlClient.MySqlConnection.ClearPool(conn);
                        // The order matters: the symbol-info step reads BrokerCostIds, which the
                        // step before it fills, and an exception stops the steps after it.
                        LoadItemLists(conn);
                        UnderlyingGrid.ReadDefaultValues(conn, false, "");
                        UnderlyingGrid.PreloadSecurities(conn, "Local", "", "");
                        LoadBrokerCostIds(conn);
                        LoadSymbolInfos(conn);
                    }
                    catch (Exception ex) { Logger.DFBarChart.Error(ex); }
                    finally
                    {
                        // Closes the connection even when a loader throws; the enclosing using
                        // then disposes it.
                        if (conn != null)
                            conn.Close();
                    }
                }
            }
            finally { IsLoading.Value = false; }
        }
    }
}
