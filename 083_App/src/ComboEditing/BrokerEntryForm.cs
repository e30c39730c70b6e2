/*
 * Saves the broker entry form when its save button is clicked, using the shared open connection
 * from ConnectionHolder. When the broker record is not running, it validates the name and inserts
 * or updates the entry in one transaction. It then runs the id updates and commits, and on success
 * updates the broker grid, exports the current entry and closes the form with OK. When the record
 * is running, it instead stores the account picked in the download mode combo, if that differs
 * from selectedId, through two commands in one transaction. It then closes the form the same way.
 */
using System;
using System.Data;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using beeUI;
using MySql.Data.MySqlClient;

using DevComponents.DotNetBar.Metro;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal sealed partial class BrokerEntryForm : MetroForm
    {
        /// <summary>
        /// On click - save
        /// </summary>
        private void SaveButtonClick(object sender, EventArgs e)
        {
            // Without a positive broker id and an open shared connection, the click does nothing
            // and the form stays open.
            if (brokerId < 1) return;
            if (ConnectionHolder.Connection == null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;

            if (!brokerRecord.isRunning)
            {
                // A name is required, so an empty name puts the focus back on its box and stops
                // before any database work.
                if (string.IsNullOrEmpty(nameTextBox.Text))
                {
                    nameTextBox.Focus();
                    return;
                }

                // Blank text boxes become null instead of empty strings, so the insert or update
                // receives null for every field left empty.
                string code = null, input = null, description = null;
                bool result = false;

                if (!string.IsNullOrEmpty(codeTextBox.Text))
                    code = codeTextBox.Text;
                if (!string.IsNullOrEmpty(brokerRecord.progressInputBox.Text))
                    input = brokerRecord.progressInputBox.Text;
                if (!string.IsNullOrEmpty(descriptionTextBox.Text))
                    description = descriptionTextBox.Text;

                // The progress value is kept so the catch block can restore it after a rollback.
                // It also records whether the entry was new before the save, which decides the
                // grid update below.
                int previousValue = brokerRecord.progressValue;
                POTransaction transaction = new POTransaction(ConnectionHolder.Connection);
                try
                {
                    // A progress value below 1 marks a new entry, so it is inserted, and added to
                    // the IB column of the broker grid after the commit; otherwise the existing
                    // entry is updated.
                    if (brokerRecord.progressValue < 1)
                    {
                        InsertBroker(code, input, description);
                    }
                    else
                    {
                        UpdateBroker(code, input, description);
                    }

                    // The id updates run after the insert or update and before the commit, so an
                    // exception from them also reaches the rollback path.
                    ExecuteIdUpdates();
                    transaction.Commit();
                    result = true;
                }
                catch (Exception exception)
                {
                    // After a failure, result stays false, so the error is logged and shown and
                    // the form stays open for another try.
                    transaction.Rollback();
                    brokerRecord.progressValue = previousValue;
                    Logger.SymbolManager.Error(exception);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.TitleWarning, string.Format(SymbolManager2.Resources.NewSecurities.Common.EStatusError, exception.ExtendedMessage(-1)), true, null);
                }
                finally
                {
                    if (transaction is POTransaction) transaction.Dispose();
                }

                if (!result) return;

                // This tests the saved previous value, not the current one. For example, a
                // previous value of 0 with a progress value of 12 after the save adds entry 12
                // under the IB column for this broker.
                if (previousValue < 1)
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.IB, brokerId, brokerRecord.progressValue);
                ExportCurrent();
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // In the running path, a combo value below 1 means no usable account is selected, so
            // nothing is saved.
            int accountId = ComboItemHelper.GetSelectedValue(downloadModeCombo);
            if (accountId < 1) return;

            // The database is written only when the chosen account differs from selectedId; an
            // unchanged choice falls through and closes with OK.
            if (accountId != selectedId)
            {
                bool saved = false;
                POTransaction accountTransaction = new POTransaction(ConnectionHolder.Connection);
                try
                {
                    // The first command binds the broker id and the key from ComputeKey(887, 820).
                    // The second binds the broker id, the current user's SymbolManagerID and the
                    // chosen account. Both run before one commit, so a failure in either rolls
                    // back both.
                    using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(4, 6L, 1351608436), ConnectionHolder.Connection))
                    {
                        MySqlParameterCollection parameters = command.Parameters;
                        MySqlParameter paramId = new MySqlParameter(ParameterNames.DecodeString(3, 376851679, null), MySqlDbType.Int32);
                        paramId.Value = brokerId;
                        parameters.Add(paramId);

                        MySqlParameterCollection sqlParameters = command.Parameters;
                        MySqlParameter paramKey = new MySqlParameter(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32);
                        paramKey.Value = BrokerEditForm.ComputeKey(887, 820);
                        sqlParameters.Add(paramKey);

                        command.ExecuteNonQuery();
                    }

                    using (MySqlCommand command = new MySqlCommand(FrmDataLogin.DecodeString(1857193831, 4, typeof(FrmDataLogin), 7), ConnectionHolder.Connection))
                    {
                        MySqlParameterCollection parameters = command.Parameters;
                        MySqlParameter paramId = new MySqlParameter(ParameterNames.DecodeString(3, 376851679, null), MySqlDbType.Int32);
                        paramId.Value = brokerId;
                        parameters.Add(paramId);

                        MySqlParameterCollection sqlParameters = command.Parameters;
                        MySqlParameter paramMyID = new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32);
                        paramMyID.Value = UserInfo.SymbolManagerID;
                        sqlParameters.Add(paramMyID);

                        MySqlParameterCollection sqlParameters2 = command.Parameters;
                        MySqlParameter paramBrokerId = new MySqlParameter(FormLegend.DecodeString(3, 4L, null, 539264529), MySqlDbType.Int32);
                        paramBrokerId.Value = accountId;
                        sqlParameters2.Add(paramBrokerId);

                        command.ExecuteNonQuery();
                    }

                    accountTransaction.Commit();
                    saved = true;
                }
                catch (Exception exception)
                {
                    accountTransaction.Rollback();
                    Logger.SymbolManager.Error(exception);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.TitleWarning, string.Format(SymbolManager2.Resources.NewSecurities.Common.EStatusError, exception.ExtendedMessage(-1)), true, null);
                }
                finally
                {
                    if (accountTransaction != null) accountTransaction.Dispose();
                }

                // A failed account save keeps the form open, and the error has already been shown.
                if (!saved) return;
            }

            // This is reached when the account choice was unchanged or both account commands were
            // committed.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
