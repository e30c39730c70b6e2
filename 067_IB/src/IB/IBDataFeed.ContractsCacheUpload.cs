/*
 * Moves cached contract data between a local SQLite table, a remote MySQL table and the user
 * interface. Local writes upsert each entry inside one transaction, while remote writes join
 * preformatted value tuples into one REPLACE statement and empty the caller's list. Upload starts
 * a background task only when the IDs awaiting save, read under m_remoteContractsDatabaseLocker,
 * are non-empty. Download wraps INT_DownloadAndMergeContractsCache in a progress window, created
 * and shown on the active form's thread when there is one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using beeUI;
using IBApi;
using DataFeed;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using TimeZoneConverter;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using zalneBex;
namespace IB
{
    public partial class IBDataFeed
    {
        private static void ExecWritesToContractsCache(SQLiteConnection db, Dictionary<string, Tuple<int, DateTime>> entries)
        {
            // Both guards return silently, so a closed connection or an empty dictionary writes
            // nothing and raises nothing.
            if ((db == null) || (db.State != ConnectionState.Open))
            {
                return;
            }

            if ((entries == null) || (entries.Count < 1))
            {
                return;
            }

            // The upsert is keyed on conid: an existing row keeps its key and has lmdate and days
            // overwritten, so repeated calls never add duplicate rows.
            var text = @"
INSERT INTO [contract] ([conid],[lmdate],[days])
VALUES (@conid,@lmdate,@days)
  ON CONFLICT([conid]) DO UPDATE
  SET
    [lmdate] = @lmdate,
    [days] = @days;
";

            // One transaction makes the batch all-or-nothing: a failing ExecuteNonQuery rolls back
            // earlier rows, and the error is only logged, not rethrown.
            using (var transaction = db.BeginTransaction())
            {
                try
                {
                    using (var cmd = new SQLiteCommand(text, db))
                    {
                        // Parameters are created once and their values are reassigned for each
                        // entry, so the same command serves every row.
                        var cidParam = new SQLiteParameter("@conid", DbType.String);
                        var daysParam = new SQLiteParameter("@days", DbType.Int32);
                        var lmdParam = new SQLiteParameter("@lmdate", DbType.String);
                        var nowParam = new SQLiteParameter("@now", DbType.DateTime);

                        cmd.Parameters.Add(cidParam);
                        cmd.Parameters.Add(daysParam);
                        cmd.Parameters.Add(lmdParam);
                        cmd.Parameters.Add(nowParam);
                        nowParam.Value = DateTime.Now;

                        foreach (var pair in entries)
                        {
                            // Keys containing either of these two literal strings are skipped and
                            // never written.
                            if (pair.Key.Contains("297622944"))
                                continue;

                            if (pair.Key.Contains("15016062"))
                                continue;

                            cidParam.Value = pair.Key;
                            daysParam.Value = pair.Value.Item1;

                            // lmdate is reset to NULL on each pass so a sentinel date can't
                            // inherit the previous row's value. Only dates other than MinValue and
                            // MaxValue are stored, as yyyy-MM-dd HH:mm:ss text.
                            lmdParam.Value = DBNull.Value;
                            if (pair.Value.Item2 != DateTime.MinValue)
                                if (pair.Value.Item2 != DateTime.MaxValue)
                                    lmdParam.Value = pair.Value.Item2.ToString("yyyy-MM-dd HH:mm:ss");

                            cmd.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    Logger.DFIB.Error(e);
                }
            }
        }

        private static void UploadContractsCache()
        {
            // With nothing awaiting upload no task starts; otherwise the remote work runs on the
            // thread pool and this call returns at once.
            if (false == ContractsCacheNeedUpload()) return;
            Task.Factory.StartNew(() => { ExecRemoteDbWork(false); });
        }

        private static void WriteContractRowsToRemoteDb(ref List<string> values, MySqlConnection remote)
        {
            if ((remote == null) || (remote.State != ConnectionState.Open))
            {
                return;
            }

            if ((values == null) || (values.Count < 1))
            {
                return;
            }

            // Each element is spliced in as one complete tuple: values ["(a)","(b)"] yield "...
            // VALUES (a),(b);".
            var builder = new StringBuilder();
            builder.Append("REPLACE INTO `sm_contracts` (`conId`, `days`, `lmdate`) VALUES ");
            builder.Append(string.Join(",", values));
            builder.Append(";");
            // This empties the caller's list once the text is built, even if the command then
            // fails.
            values.Clear();

            var cmd = new MySqlCommand(builder.ToString(), remote);
            // The finally block disposes the command whether or not execution throws; exceptions
            // still reach the caller.
            try
            {
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        private static bool ContractsCacheNeedUpload()
        {
            lock (m_remoteContractsDatabaseLocker)
            {
                return m_remoteCacheContractsIDsToSave.Count > 0;
            }
        }

        private static void DownloadAndMergeContractsCache()
        {
            frmProgress progress = null;
            bool modal = false;

            Form owner = null;
            try
            {
                // When an active form exists, Invoke creates the window on its thread and blocks
                // until creation finishes.
                owner = Form.ActiveForm;
                if (owner != null)
                {
                    owner.Invoke(new MethodInvoker(delegate
                    {
                        progress = CreateContractsCacheProgress();
                    }));
                }
                else
                {
                    progress = CreateContractsCacheProgress();
                }

                if (null != progress)
                {
                    if (owner != null)
                    {
                        // ShowDialog blocks, so it is queued with BeginInvoke, and modal is set
                        // inside that delegate to record that the dialog path ran.
                        owner.BeginInvoke(new MethodInvoker(delegate
                        {
                            modal = true;
                            progress.ShowDialog();
                        }));
                    }
                    else
                    {
                        progress.Show();
                    }
                }

                // This runs on the calling thread while the window is shown, and it may receive a
                // null progress.
                INT_DownloadAndMergeContractsCache(progress);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and the finally block still closes the window.
                Logger.DFIB.Error(ex);
                return;
            }
            finally
            {
                if (null != progress)
                {
                    if (owner != null)
                    {
                        owner.Invoke(new MethodInvoker(delegate
                        {
                            progress.Close();
                        }));
                    }
                    else
                    {
                        progress.Close();
                    }
                    // Dispose is added only on the modal path, because a form shown with
                    // ShowDialog is not disposed when it closes.
                    if (modal)
                    {
                        owner?.Invoke(new MethodInvoker(delegate
                        {
                            progress.Dispose();
                        }));
                    }

                    progress = null;
                }
            }
        }
    }
}
