/*
 * Part of a broker entry form that forwards progress to an optional progress dialog, shows an
 * option chain once a request completes, and provides three static helpers that run parameterized
 * MySQL commands on the shared ConnectionHolder connection. Each helper first returns early when
 * the connection is null or not open. CheckSymbolManagerAccess and SaveSymbolManagerRecord wrap
 * their command in a POTransaction: they commit on success, roll back and log on any exception,
 * and return true only when the run committed and its integer result is above zero. The form's
 * brokerRecord holds the progress form and progress container used by these members, and Dispose
 * releases the container.
 */
namespace ComboEditing
{

    using System;

    using System.Data;

    using System.Data.Common;

    using System.Windows.Forms;

    using calneVo;

    using zalneBex;

    using beeUI;

    using DataFeed;

    using DevComponents.DotNetBar.Metro;

    using MySql.Data.MySqlClient;

    using SymbolManagerConnector;

    internal sealed partial class BrokerEntryForm : MetroForm
    {
        /// <summary>
        /// Returns without doing anything when brokerRecord has no progress form, so callers can
        /// report progress without checking first.
        /// </summary>
        private void UpdateProgress(int current, int total, string text, string detail)
        {
            frmProgress progressForm = brokerRecord.progressForm;

            if (progressForm == null)
            {
                return;
            }

            GridMainForm.ReportProgress<string, frmProgress>(progressForm, current, total, text, '\u019C', 414);
        }

        /// <summary>
        /// The completion object carries this form and the chain so that the work can be handed on
        /// as completion.NotifyCompleted when the call arrives off the UI thread.
        /// </summary>
        private void RequestOptionChain(OptionChain chain)
        {
            OptionChainCompletion completion = new OptionChainCompletion();
            completion.Owner = this;
            completion.OptionChain = chain;

            try
            {
                if (GridMainForm.IsControlReady<Control>(this, 803, 840) || RecordEditForm.FocusControl<Control>(this, '\u008D', 159))
                {
                    return;
                }

                // When InvokeRequired is true, the call returns straight after handing off
                // NotifyCompleted, so no control is touched from the wrong thread.
                if (base.InvokeRequired)
                {
                    SymbolManager2.Editors.FormIBContractID.ႨႥ<Delegate, Control>(this, new MethodInvoker(completion.NotifyCompleted), 590, '\u024D');
                    return;
                }

                // The progress dialog is closed and the reference is cleared before the form is
                // re-enabled, so later UpdateProgress calls find null and return.
                if (brokerRecord.progressForm != null)
                {
                    CommissionGridForm.CloseProgress<frmProgress>(brokerRecord.progressForm, 252, '\u00CB');
                    brokerRecord.progressForm = null;
                }

                DataLoginForm2.SetControlEnabled<Control>(this, true, 102, 18);
                PanelHelper.Ⴐ<Control, Cursor>(this, SymbolManager2.Properties.Resources.ႠႳ('\u03EA', 1003), 387, 418);

                // A null chain shows a message instead of the chain dialog; the chain dialog is
                // modal and is disposed by the using block once it closes.
                if (chain == null)
                {
                    CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ႭႠ(), SymbolManager2.Resources.Forms.Common.ႭႷ(), true, null, 105, 29);
                }
                else
                {
                    using (OptionChainForm frmLog = new OptionChainForm(chain))
                    {
                        frmLog.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and not rethrown, so this method never passes an exception
                // to its caller.
                Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Returns true only when id is at least 1, the connection is open, and the command runs
        /// and commits without error with an integer result above zero.
        /// </summary>
        public static bool CheckSymbolManagerAccess(int id)
        {
            string text = string.Empty;
            MySqlParameter mySqlParameter = null;
            bool flag = false;
            int num = 0;

            if (id < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection is null)
            {
                return false;
            }
            if (OptionChainForm2.GetConnectionState<DbConnection>(ConnectionHolder.Connection, 730, 704) != ConnectionState.Open)
            {
                return false;
            }

            // The check chooses the command text; only the else branch creates a second Int32
            // parameter, with its value from BrokerEditForm.ComputeKey.
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(503, 470))
            {
                text = BrokerCostForm.DecodeString(5, 15L, 1351608816);
            }
            else
            {
                text = BrokerCostForm.DecodeString(4, 5L, 1351608618);
                mySqlParameter = new MySqlParameter(ParameterNames.Ⴗ(6, 376851575, null), MySqlDbType.Int32);
                CommissionGridForm.SetParameterValue<object, DbParameter>(mySqlParameter, BrokerEditForm.ComputeKey(684, 751), '\u00BB', '\u00BA');
            }

            // The transaction is created before the try block, so the finally block disposes it on
            // both paths, and the catch block rolls it back.
            POTransaction pOTransaction = new POTransaction(ConnectionHolder.Connection);

            try
            {
                using (MySqlCommand mySqlCommand = new MySqlCommand(text, ConnectionHolder.Connection))
                {
                    MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193030, id, typeof(BrokerCommissionsForm), 7), MySqlDbType.Int32);
                    CommissionGridForm.SetParameterValue<object, DbParameter>(idParameter, id, '\u019E', '\u019F');
                    SymbolManager2.Forms.FormLegend.ႷႣ<MySqlParameter, MySqlParameterCollection>(SymbolManager2.Resources.Forms.Common.Ⴃ<MySqlCommand>(mySqlCommand, 967, 930), idParameter, '\u02C0', 715);

                    // The pattern test is true only when the else branch above created the extra
                    // parameter, so the first branch sends just the id.
                    if (mySqlParameter is MySqlParameter obj)
                    {
                        SymbolManager2.Forms.FormLegend.ႷႣ<MySqlParameter, MySqlParameterCollection>(SymbolManager2.Resources.Forms.Common.Ⴃ<MySqlCommand>(mySqlCommand, 705, 676), obj, '\u0173', 376);
                    }

                    num = ColumnMappingWizard.ExecuteCommand<DbCommand>(mySqlCommand, 151, 137);
                }

                pOTransaction.Commit();
                flag = true;
            }
            catch (Exception ex)
            {
                pOTransaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                pOTransaction?.Dispose();
            }

            // flag stays false after any exception, so a rolled-back run returns false whatever
            // num holds.
            if (!flag)
            {
                return false;
            }

            return num > 0;
        }

        /// <summary>
        /// Unlike the other helpers, an id below 1 returns true here, but a missing or closed
        /// connection still returns false.
        /// </summary>
        public static bool HasSymbolManagerRecord(int id)
        {
            int num = -1;

            if (ConnectionHolder.Connection is null)
            {
                return false;
            }
            if (OptionChainForm2.GetConnectionState<DbConnection>(ConnectionHolder.Connection, 521, 531) != ConnectionState.Open)
            {
                return false;
            }
            if (id < 1)
            {
                return true;
            }
            // This is the check that selects the command in CheckSymbolManagerAccess and that must
            // be true for SaveSymbolManagerRecord to continue; here a true result returns true
            // without querying.
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(197, 228))
            {
                return true;
            }

            // No transaction or catch surrounds this query, so a database error propagates to the
            // caller.
            using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(2, 13L, null, 539263814), ConnectionHolder.Connection))
            {
                MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193030, 1, typeof(BrokerGridPanel), 7), MySqlDbType.Int32);
                CommissionGridForm.SetParameterValue<object, DbParameter>(idParameter, id, '\u0376', '\u0377');
                SymbolManager2.Forms.FormLegend.ႷႣ<MySqlParameter, MySqlParameterCollection>(SymbolManager2.Resources.Forms.Common.Ⴃ<MySqlCommand>(mySqlCommand, 532, 625), idParameter, '\u00F6', 253);

                using (MySqlDataReader reader = (MySqlDataReader)SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴐ<MySqlCommand>(mySqlCommand, 331, 337))
                {
                    if (SymbolManager2.Resources.Forms.OptionsPanel.Ⴃ<DbDataReader>(reader, 565, 633))
                    {
                        // Only the first column of the first row is read. If there is no row, num
                        // keeps -1, and the result is true only when UserInfo.SymbolManagerID is
                        // also -1.
                        num = reader.GetInt32(0);
                    }

                    reader.Close();
                }
            }

            return num == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// userId defaults to -1, and any value below 1 is replaced by the key from
        /// BrokerEditForm.ComputeKey, so passing 0 or -5 behaves the same as leaving it out.
        /// </summary>
        public static bool SaveSymbolManagerRecord(int id, int userId = -1)
        {
            bool flag = false;
            int num = 0;

            if (id < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection is null)
            {
                return false;
            }
            if (OptionChainForm2.GetConnectionState<DbConnection>(ConnectionHolder.Connection, 911, 917) != ConnectionState.Open)
            {
                return false;
            }
            // Saving continues only when this check is true, which is the case where
            // CheckSymbolManagerAccess omits its key parameter.
            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(143, 174))
            {
                return false;
            }

            if (userId < 1)
            {
                userId = BrokerEditForm.ComputeKey(217, 154);
            }

            POTransaction pOTransaction = new POTransaction(ConnectionHolder.Connection);

            try
            {
                using (MySqlCommand mySqlCommand = new MySqlCommand(ParameterNames.Ⴗ(5, 376852384, null), ConnectionHolder.Connection))
                {
                    MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193024, 15, typeof(BrokerGridPanel), 1), MySqlDbType.Int32);
                    CommissionGridForm.SetParameterValue<object, DbParameter>(idParameter, id, '\u0199', '\u0198');
                    SymbolManager2.Forms.FormLegend.ႷႣ<MySqlParameter, MySqlParameterCollection>(SymbolManager2.Resources.Forms.Common.Ⴃ<MySqlCommand>(mySqlCommand, 979, 950), idParameter, '\u0353', 856);

                    MySqlParameter userParameter = new MySqlParameter(ParameterNames.Ⴗ(4, 376851573, null), MySqlDbType.Int32);
                    CommissionGridForm.SetParameterValue<object, DbParameter>(userParameter, userId, '\u0300', '\u0301');
                    SymbolManager2.Forms.FormLegend.ႷႣ<MySqlParameter, MySqlParameterCollection>(SymbolManager2.Resources.Forms.Common.Ⴃ<MySqlCommand>(mySqlCommand, 389, 480), userParameter, '\u01BD', 438);

                    // ExecuteNonQuery returns the number of affected rows; for example, one
                    // affected row gives 1, which makes the method return true once the commit
                    // succeeds.
                    num = mySqlCommand.ExecuteNonQuery();
                }

                pOTransaction.Commit();
                flag = true;
            }
            catch (Exception ex)
            {
                pOTransaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                pOTransaction?.Dispose();
            }

            // A failed command or commit leaves flag false, so a nonzero num from before the
            // failure is not reported.
            if (!flag)
            {
                return false;
            }

            return num > 0;
        }

        /// <summary>
        /// When disposing is true, the progress container in brokerRecord is disposed before the
        /// base form releases its own components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (brokerRecord.progressContainer != null)
                {
                    brokerRecord.progressContainer.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
