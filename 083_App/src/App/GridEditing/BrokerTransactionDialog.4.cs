/*
 * Broker-dialog helpers: progress reporting, showing an imported option chain on the UI thread,
 * and three static database checks and updates that run on the shared primary MySQL connection.
 * The database methods return false, and do no work, when the id is out of range or that
 * connection is missing or not open. The two write methods wrap their command in a POTransaction,
 * commit on success, and roll back and log on any exception. A write counts as successful only
 * when it committed and changed at least one row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal sealed partial class BrokerTransactionDialog : MetroForm
    {
        private void ReportProgress(int value, int maximum, string text, string caption, Guid? taskId)
        {
            // The field is copied to a local so the null check and the call use the same reference
            // even if the field is cleared meanwhile.
            frmProgress progress = progressForm;
            if (progress == null)
            {
                return;
            }
            ProgressDialog.ReportProgress<frmProgress, string>(progress, value, maximum, text, 'ζ', 929);
        }

        private void ImportOptionChain(OptionChain optionChain)
        {
            try
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                // When called from a worker thread the method re-enters itself through Invoke, so
                // everything below runs only on the UI thread, and the caller blocks until it
                // finishes.
                if (base.InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate
                    {
                        ImportOptionChain(optionChain);
                    });
                    return;
                }
                // The progress form is closed before anything else, so it is gone whether the
                // chain arrived or came back null.
                if (progressForm != null)
                {
                    progressForm.Close();
                    progressForm = null;
                }
                Enabled = true;
                base.Cursor = ProgressDialog.ResolveCursor(516, 'ɖ');
                // A null chain shows a message dialog instead of the chain window and stops there.
                if (optionChain == null)
                {
                    FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText32(), Common.ResourceText28(), true, null, 'Ȏ', 612);
                    return;
                }
                // The chain window is modal and is disposed as soon as the user closes it.
                using (Form form = new OptionChainForm2(optionChain))
                {
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }

        public static bool TryWriteRecords(int id)
        {
            string cmdText = string.Empty;
            IDbDataParameter p = null;
            bool ret = false;
            int result = 0;
            if (id < 1)
            {
                return false;
            }
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }
            // The access check picks which command text runs. Only the denied branch builds the
            // second Int32 parameter, added further down next to the id.
            if (BrokerAssignmentForm.IsAccessAllowed(639, 638))
            {
                cmdText = ComboBoxHelpers.GetCachedString('³', 5, 1185774937, null);
            }
            else
            {
                cmdText = ComboBoxHelpers.GetCachedString('\u0019', 4, 1185774979, null);
                p = new MySqlParameter(FormWizardCommissioni.DecodeString(235219366, '{', 3), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.ComputeChecksum(215, 247)
                };
            }
            POTransaction pOTransaction = new POTransaction(AppSettings.ConnectionPrimary);
            try
            {
                using (MySqlCommand mySqlCommand = new MySqlCommand(cmdText, AppSettings.ConnectionPrimary))
                {
                    mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 11L, 1083098737), MySqlDbType.Int32)
                    {
                        Value = id
                    });
                    // p stays null when access was allowed, so then the command has only the id
                    // parameter.
                    if (p != null)
                    {
                        mySqlCommand.Parameters.Add(p as MySqlParameter);
                    }
                    result = mySqlCommand.ExecuteNonQuery();
                }
                // Commit runs even when no row was affected. In that case result is 0 and the
                // method still returns false.
                pOTransaction.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                pOTransaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                pOTransaction?.Dispose();
            }
            // A rollback leaves ret false, so a failed write returns false whatever result held.
            if (ret == false)
            {
                return false;
            }
            return result > 0;
        }

        public static bool HasSymbolManagerId(int id)
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }
            // An id below 1 counts as a match without querying the database, and so does an
            // allowed access check.
            if (id < 1)
            {
                return true;
            }
            if (BrokerAssignmentForm.IsAccessAllowed(658, 659))
            {
                return true;
            }
            int ownerId = -1;
            using (MySqlCommand mySqlCommand = new MySqlCommand(MainForm2.DecodeString(null, 29, 1025424154, 8), AppSettings.ConnectionPrimary))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 7L, 1083098743), MySqlDbType.Int32)
                {
                    Value = id
                });
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    // If several rows come back, only the first column of the last row is kept. If
                    // none come back, ownerId stays -1 and is compared as -1.
                    while (mySqlDataReader.Read())
                    {
                        ownerId = mySqlDataReader.GetInt32(0);
                    }
                    mySqlDataReader.Close();
                }
            }
            return ownerId == UserInfo.SymbolManagerID;
        }

        public static bool TryUpdateRows(int parentId, int optionId = -1)
        {
            bool ret = false;
            int result = 0;
            if (parentId < 1)
            {
                return false;
            }
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }
            if (!BrokerAssignmentForm.IsAccessAllowed(484, 485))
            {
                return false;
            }
            // Any optionId below 1, including the default -1, is replaced by the computed value.
            // For example, TryUpdateRows(5) binds that value, while TryUpdateRows(5, 7) binds 7.
            int optionValue = (optionId < 1) ? ComboBoxHelpers.ComputeChecksum(492, 460) : optionId;
            POTransaction pOTransaction = new POTransaction(AppSettings.ConnectionPrimary);
            try
            {
                // The command text is resolved using parentId itself, and parentId is also bound
                // as a parameter.
                using (MySqlCommand mySqlCommand = new MySqlCommand(DataManagerExt.ResolveText(8, parentId, null, 62029612), AppSettings.ConnectionPrimary))
                {
                    mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 10L, 1083098742), MySqlDbType.Int32)
                    {
                        Value = parentId
                    });
                    mySqlCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, 'Õ', 2), MySqlDbType.Int32)
                    {
                        Value = optionValue
                    });
                    result = mySqlCommand.ExecuteNonQuery();
                }
                pOTransaction.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                pOTransaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                pOTransaction?.Dispose();
            }
            // As in TryWriteRecords, true needs both a commit and at least one affected row.
            if (ret == false)
            {
                return false;
            }
            return result > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container disposed here belongs to dataInputs, not to the form. It is
                // released only on explicit disposal, before the base form disposes.
                IContainer components = dataInputs.components;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
