/*
 * Keeps instrument details in a static in-memory dictionary keyed by strings, backed by one shared
 * SQLite connection that is read on dictionary misses and written back on close. OpenConnection
 * must run first: it opens the connection and creates the table and index, and both lookup methods
 * run their queries on that connection. FetchInstrumentDetails can also call a REST details
 * endpoint, retrying while the server answers 429, and puts every returned instrument into the
 * dictionary. CloseConnection writes the dictionary to the database in one transaction, runs a
 * backup command, then disposes the connection.
 */
using zalneBex;
using SaxoBank;
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;

namespace App.Streaming
{
    internal static partial class InstrumentCache2
    {
        /// <summary>
        /// Shared by both lookups, SaveInDatabase and CloseConnection; null until OpenConnection
        /// succeeds and again after CloseConnection.
        /// </summary>
        private static SQLiteConnection con = null;
        /// <summary>
        /// Holds every detail loaded from the database, fetched over REST or stored by callers;
        /// each writer overwrites an existing entry, and the whole set is persisted only by
        /// SaveInDatabase.
        /// </summary>
        private static ConcurrentDictionary<string, InstrumentDetails> Cache = new ConcurrentDictionary<string, InstrumentDetails>();

        public static void OpenConnection()
        {
            string connectionString = GetConnectionString();

            // An empty connection string leaves con unchanged and creates no table.
            if (string.IsNullOrEmpty(connectionString))
                return;

            con = new SQLiteConnection(connectionString);
            con.Open();

            // Table and index creation runs only on an open connection; its errors are logged
            // there and do not escape this method.
            if (con.State == System.Data.ConnectionState.Open)
            {
                CreateTabelCommand(con);
            }
        }

        public static void CloseConnection()
        {
            if (con == null)
                return;

            // Saving needs an open connection, so a connection that is not open is disposed
            // without writing the dictionary.
            if (con.State == System.Data.ConnectionState.Open)
            {
                SaveInDatabase();
                con.Close();
            }

            con.Dispose();
            // Resetting to null makes a second CloseConnection return early and lets
            // OpenConnection create a fresh connection.
            con = null;
        }

        public static bool ContainsInstrument(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;

            return Cache.ContainsKey(key);
        }

        /// <summary>
        /// Takes an already built key, unlike FetchInstrumentDetails, which builds it from asset
        /// type and identifier.
        /// </summary>
        public static InstrumentDetails GetInstrumentDetails(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            InstrumentDetails information = null;

            if (Cache.TryGetValue(key, out InstrumentDetails info1))
            {
                information = info1;
            }
            else
            {
                information = null;
            }

            // A dictionary hit never touches the database.
            if (information != null)
                return information;

            using (SQLiteCommand command = new SQLiteCommand(InstrumentsDatabaseConstants.GetCache, con))
            {
                SQLiteParameterCollection parameters = command.Parameters;

                SQLiteParameter p0 = new SQLiteParameter(InstrumentsDatabaseConstants.p0, System.Data.DbType.String);

                p0.Value = key;

                parameters.Add(p0);

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    // A missing row or a NULL first column leaves information null, so the method
                    // returns null.
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        string value = reader.GetString(0);

                        try
                        {
                            information = Newtonsoft.Json.JsonConvert.DeserializeObject<InstrumentDetails>(value);
                        }
                        catch
                        {
                            // JSON that fails to deserialize is treated like a missing row.
                            information = null;
                        }
                    }

                    reader.Close();
                }
            }

            // Null results are not cached, so the next call for the same key queries the database
            // again.
            if (information != null)
            {
                Cache.AddOrUpdate(key, information, (c, e) => information);
            }

            return information;
        }

        /// <summary>
        /// Only a dictionary hit returns before the REST call; a value found in the database is
        /// still refreshed when forceUpdate is true and a client is given.
        /// </summary>
        public static InstrumentDetails FetchInstrumentDetails(SaxoBank.AssetType assetType, long sym, bool forceUpdate = false, RestSharp.RestClient client = null)
        {
            string key = InstrumentKey.GetKey(assetType.ToString(), sym.ToString());

            if (string.IsNullOrEmpty(key))
                return null;

            if (Cache.TryGetValue(key, out InstrumentDetails info))
            {
            }
            else
                info = null;

            if (info != null)
                return info;

            // Uses the GetCache2 query rather than the GetCache query used by
            // GetInstrumentDetails, with the key built above as the only parameter.
            using (SQLiteCommand command = new SQLiteCommand(InstrumentsDatabaseConstants.GetCache2, con))
            {
                SQLiteParameterCollection parameters = command.Parameters;

                SQLiteParameter p0 = new SQLiteParameter(InstrumentsDatabaseConstants.p0, System.Data.DbType.String);

                p0.Value = key;

                parameters.Add(p0);

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        string value = reader.GetString(0);

                        try
                        {
                            info = Newtonsoft.Json.JsonConvert.DeserializeObject<InstrumentDetails>(value);
                        }
                        catch
                        {
                            info = null;
                        }
                    }

                    reader.Close();
                }
            }

            if (info != null)
            {
                Cache.AddOrUpdate(key, info, (c, e) => info);
            }

            // Without forceUpdate or without a client, the result is whatever the database gave,
            // possibly null.
            if (forceUpdate == false)
                return info;

            if (client == null)
                return info;

            RestSharp.IRestResponse response;

            // Repeats the same request until the status is anything other than 429, then handles
            // that last response below.
            while (true)
            {
                RestSharp.RestRequest request = new RestSharp.RestRequest(ServerInfo.BaseRequest + ServerInfo.DetailsRequest);
                request.AddParameter(ServerInfo.AssetTypeParam, assetType.ToString());
                request.AddParameter(ServerInfo.UIDPAram, sym.ToString());
                request.AddParameter(ServerInfo.FieldGroupsParam, ServerInfo.FieldGroupsDescription);

                response = client.Execute(request);

                if (response.StatusCode != (System.Net.HttpStatusCode)429)
                    break;

                int requestWaitDuration = 0;

                // Scans headers until the first one named like either retry header, with a
                // case-sensitive name match; its value is read as whole seconds.
                foreach (var param in response.Headers)
                {
                    if (param is RestSharp.Parameter)
                    {
                        if (string.Equals(param.Name, ServerInfo.AlternateRetryHeader) || string.Equals(param.Name, ServerInfo.RetryAfterHeader))
                        {
                            var headerValue = param.Value;

                            if (headerValue is string)
                            {
                                // A string that does not parse as an integer gives 0, which
                                // becomes the default wait below.
                                if (int.TryParse(headerValue as string, out requestWaitDuration))
                                {
                                }
                                else
                                {
                                    requestWaitDuration = 0;
                                }
                            }
                            else if (headerValue is int)
                            {
                                requestWaitDuration = Convert.ToInt32(param.Value);
                            }

                            break;
                        }
                    }
                }

                // With no usable header the wait is 5 seconds; a header value of "2" gives
                // Task.Delay(2000), blocking this thread for two seconds before retrying.
                if (requestWaitDuration == 0)
                {
                    requestWaitDuration = 5;
                }

                Task.Delay(requestWaitDuration * 1000).Wait();
            }

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var res = Newtonsoft.Json.JsonConvert.DeserializeObject<GetInstrumentsDetailsResponse>(response.Content);

                // Content that deserializes to null is logged with the raw body; the earlier
                // database value, if any, is returned.
                if (res == null)
                {
                    Logger.DFSaxo.ErrorFormat("{0}: {1}", "Data", response.Content);
                    return info;
                }

                if (res.Data == null)
                    return info;

                if (res.Data.Length == 0)
                    return info;

                // Every valid item in the response is cached under its own key, not only the
                // requested one.
                foreach (var item in res.Data)
                {
                    if (item == null)
                        continue;
                    // Items lacking an asset type or UIC cannot form a key and are skipped.
                    if (item.AssetType == null)
                        continue;
                    if (item.UIC == null)
                        continue;

                    string k = InstrumentKey.GetKey(item.AssetType.ToString(), item.UIC.ToString());

                    // Only the item whose rebuilt key equals the requested key replaces the
                    // returned value; if none matches, the database value, or null, is returned.
                    if (k == key)
                        info = item;

                    Cache.AddOrUpdate(k, item, (c, e) => item);
                }
            }
            else
            {
                // A non-OK, non-429 status is logged with the asset type and identifier, and the
                // database value, or null, is returned.
                Logger.DFSaxo.Error(string.Format("StockIDS: {0}. UIC: {1}, Error: {2}, Message: {3}", assetType, sym, response.StatusCode.ToString(), response.ErrorMessage));
            }

            return info;
        }

        /// <summary>
        /// Ignores an empty key or null details; the entry reaches the database only when
        /// CloseConnection runs SaveInDatabase.
        /// </summary>
        public static void StoreDetails(string key, InstrumentDetails info)
        {
            if (string.IsNullOrEmpty(key))
                return;

            if (info == null)
                return;

            Cache.AddOrUpdate(key, info, (c, e) => info);
        }

        private static void SaveInDatabase()
        {
            if (con == null)
                return;

            if (con.State != System.Data.ConnectionState.Open)
                return;

            // The delete, the inserts and the cleanup share one transaction, so any exception
            // rolls all of them back and the database keeps its previous rows.
            SQLiteTransaction transaction = con.BeginTransaction();
            try
            {
                // The cutoff is midnight three days before today: run on day 10, it is midnight of
                // day 7, so an entry expiring on day 6 is skipped and one expiring on day 8 is
                // written.
                DateTime currentDate = DateTime.Now.Date.AddDays(-3); // time changes everyday that's why subtracting 3 days

                using (SQLiteCommand delete = new SQLiteCommand(InstrumentsDatabaseConstants.DeleteOldCache, con))
                {
                    SQLiteParameter p0 = new SQLiteParameter(InstrumentsDatabaseConstants.p0, System.Data.DbType.DateTime);

                    delete.Parameters.Add(p0);

                    // The delete query receives the same cutoff as the expiry filter below.
                    p0.Value = currentDate;

                    delete.ExecuteNonQuery();
                }

                string command = InstrumentsDatabaseConstants.UpdateCache;

                using (SQLiteCommand insert = new SQLiteCommand(command, con))
                {
                    // The three parameters are created once and reassigned for each row, so every
                    // insert reuses the same command.
                    SQLiteParameter p0 = new SQLiteParameter(InstrumentsDatabaseConstants.p0, System.Data.DbType.String);
                    SQLiteParameter p1 = new SQLiteParameter(InstrumentsDatabaseConstants.p1, System.Data.DbType.String);
                    SQLiteParameter p2 = new SQLiteParameter(InstrumentsDatabaseConstants.p2, System.Data.DbType.DateTime);

                    insert.Parameters.Add(p0);
                    insert.Parameters.Add(p1);
                    insert.Parameters.Add(p2);

                    foreach (var item in Cache)
                    {
                        if (string.IsNullOrEmpty(item.Key))
                            continue;

                        if (item.Value == null)
                            continue;

                        // An entry is skipped if either expiry field falls before the cutoff;
                        // entries with neither field are always written.
                        if (item.Value.ExpiryDate.HasValue && item.Value.ExpiryDate.Value < currentDate)
                            continue;

                        if (item.Value.ExpiryDateTime.HasValue && item.Value.ExpiryDateTime.Value < currentDate)
                            continue;

                        p0.Value = item.Key;
                        p1.Value = Newtonsoft.Json.JsonConvert.SerializeObject(item.Value);
                        // The expiry column gets ExpiryDateTime when present, otherwise
                        // ExpiryDate, otherwise NULL.
                        p2.Value = DBNull.Value;

                        if (item.Value.ExpiryDateTime.HasValue)
                            p2.Value = item.Value.ExpiryDateTime.Value;
                        else if (item.Value.ExpiryDate.HasValue)
                            p2.Value = item.Value.ExpiryDate.Value;

                        insert.ExecuteNonQuery();
                    }
                }

                using (SQLiteCommand cleanup = new SQLiteCommand(InstrumentsDatabaseConstants.CleanupCache, con))
                {
                    cleanup.ExecuteNonQuery();
                }

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.DFSaxo.Error(ex);
            }

            // The backup runs outside the transaction, even after a rollback, and its failure is
            // only logged.
            try
            {
                using (SQLiteCommand backup = new SQLiteCommand(InstrumentsDatabaseConstants.BackupDatabase, con))
                {
                    backup.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        #region utility

        private static string GetConnectionString()
        {
            // The folder is built from a resource lookup plus the database folder name.
            string path = Path.Combine(SaxoBank.Resources.SaxoBank.GetPaperTradingMessage(706, 704), InstrumentsDatabaseConstants.DatabaseFolder);

            // CreateDirectory does nothing when the folder already exists, so opening again is
            // harmless.
            Directory.CreateDirectory(path);

            path = Path.Combine(path, InstrumentsDatabaseConstants.DatabaseFile);

            // The file path is placed into the connection string template.
            return string.Format(InstrumentsDatabaseConstants.ConnectionString, path);
        }

        private static void CreateTabelCommand(SQLiteConnection connection)
        {
            if (connection == null)
                return;

            if (connection.State != System.Data.ConnectionState.Open)
                return;

            try
            {
                // The table is created before the index, which depends on it; any exception is
                // logged and swallowed, leaving the connection open.
                using (SQLiteCommand create = new SQLiteCommand(InstrumentsDatabaseConstants.CreateTabel, connection))
                {
                    create.ExecuteNonQuery();
                }

                using (SQLiteCommand index = new SQLiteCommand(InstrumentsDatabaseConstants.CreateIndex, connection))
                {
                    index.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        #endregion

    }
}
