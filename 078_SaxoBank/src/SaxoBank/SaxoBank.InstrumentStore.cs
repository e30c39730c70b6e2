/*
 * Persists the in-memory instrumentsByAssetType cache into a SQLite SymbolCache table at the path
 * from GetDatabasePath. The method opens the connection and deletes every existing row. Inside one
 * transaction it then runs two commands built from resolved text and inserts one row per usable
 * instrument, keyed by asset type and symbol, with the instrument serialized as JSON. Failures are
 * logged through Logger.DFSaxo and never rethrown, so callers get no signal that the save did not
 * happen.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using App.Streaming;
using calneVo;
using zalneBex;
using beeSettings;
using DataFeed;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using SaxoBank.Resources;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Writes a full replacement of the symbol cache; nothing is merged with rows already
        /// stored.
        /// </summary>
        private void SaveInstrumentsToDatabase()
        {
            string getConnectionString;

            // A null cache leaves the database untouched, so previously saved rows survive. An
            // empty dictionary still reaches the delete below and leaves the table empty.
            if (instrumentsByAssetType == null)
            {
                return;
            }

            try
            {
                // The database path is passed as the single format argument to the resolved
                // connection-string template.
                getConnectionString = string.Format(AppHelpers.ResolveText(null, 595813213, 2, null), GetDatabasePath());
                using (DbConnection sqliteConnection = new SQLiteConnection(getConnectionString))
                {
                    sqliteConnection.Open();
                    // If the connection did not reach the Open state, the method exits before
                    // deleting anything.
                    if (sqliteConnection.State != ConnectionState.Open)
                    {
                        return;
                    }

                    // This delete runs before the transaction starts, so a later rollback does not
                    // bring the removed rows back.
                    using (DbCommand dbCommand = new SQLiteCommand("DELETE FROM SymbolCache;", (SQLiteConnection) sqliteConnection))
                    {
                        dbCommand.ExecuteNonQuery();
                    }

                    using (DbTransaction dbTransaction = ((SQLiteConnection) sqliteConnection).BeginTransaction())
                    {
                        try
                        {
                            // Runs first inside the transaction, ahead of the inserts; its text is
                            // joined from three resolved pieces.
                            using (DbCommand prepareCommand = new SQLiteCommand(string.Concat(string.Concat(ComboBoxHelper.DecodeString(null, 7, 1590168723), JsonRestSerializer.LookupCachedString(1039702838, null, 1)), AccountSelector.DecodeString(27, 6, 985545062, 8)),
                                                       (SQLiteConnection) sqliteConnection))
                            {
                                prepareCommand.ExecuteNonQuery();
                            }

                            using (DbCommand clearCommand = new SQLiteCommand(AppHelpers.ResolveText(null, 595815852, 5, null), (SQLiteConnection) sqliteConnection))
                            {
                                clearCommand.ExecuteNonQuery();
                            }

                            using (DbCommand sQLiteCommand = new SQLiteCommand("INSERT INTO SymbolCache (AssetType, IsTradable) VALUES (@AssetType, @IsTradable)",
                                                       (SQLiteConnection) sqliteConnection))
                            {
                                // Both parameters are created once and only their values change
                                // per row, so the one command is executed repeatedly within the
                                // transaction.
                                DbParameter dbParameter = new SQLiteParameter("@AssetType", DbType.String);
                                DbParameter dbParameter1 = new SQLiteParameter("@IsTradable", DbType.String);
                                sQLiteCommand.Parameters.Add((SQLiteParameter) dbParameter);
                                sQLiteCommand.Parameters.Add((SQLiteParameter) dbParameter1);
                                foreach (KeyValuePair<AssetType, List<SearchInstrumentsDescription>> mSaxoSymbolCache in instrumentsByAssetType)
                                {
                                    if (mSaxoSymbolCache.Value == null)
                                    {
                                        continue;
                                    }

                                    foreach (object obj in mSaxoSymbolCache.Value)
                                    {
                                        if (obj == null)
                                        {
                                            continue;
                                        }

                                        // Entries with no asset type, or with a null or empty
                                        // symbol, are skipped because they cannot form the row
                                        // key.
                                        if (!((SearchInstrumentsDescription) obj).AssetType.HasValue)
                                        {
                                            continue;
                                        }

                                        if (string.IsNullOrEmpty(((SearchInstrumentsDescription) obj).Symbol))
                                        {
                                            continue;
                                        }

                                        ((SQLiteParameter) dbParameter).Value = $"{((SearchInstrumentsDescription) obj).AssetType.Value}_{((SearchInstrumentsDescription) obj).Symbol}";
                                        ((SQLiteParameter) dbParameter1).Value = JsonConvert.SerializeObject(obj);
                                        // The key joins asset type and symbol with an underscore,
                                        // so asset type A with symbol XYZ yields "A_XYZ". The
                                        // @IsTradable column receives the whole instrument as
                                        // JSON.
                                        sQLiteCommand.ExecuteNonQuery();
                                    }
                                }
                            }

                            ((SQLiteTransaction) dbTransaction).Commit();
                        }
                        catch (Exception exception1)
                        {
                            // Any failure in the transactional block rolls back the two
                            // preparatory commands and all inserts, then is logged. The earlier
                            // delete stays applied.
                            Exception exception = exception1;
                            ((SQLiteTransaction) dbTransaction).Rollback();
                            Logger.DFSaxo.Error(exception);
                        }
                    }

                    ((SQLiteConnection) sqliteConnection).Close();
                }
            }
            catch (Exception ex)
            {
                // Catches failures in opening the connection or running the initial delete. The
                // method returns normally after logging.
                Logger.DFSaxo.Error(ex);
            }
        }
    }
}
