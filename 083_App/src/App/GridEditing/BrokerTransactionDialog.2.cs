/*
 * Saves the dialog's input through the primary MySQL connection and closes the dialog with OK only
 * when the save succeeds. If the data inputs are not initialized, it checks the symbol, turns
 * blank exchange, exchange text and ISIN fields into nulls, inserts a row inside a POTransaction,
 * stores the selected ids and commits. A failure rolls back, restores DownloadMode, logs the error
 * and shows it. If the inputs are initialized, it rewrites the account's category link only when
 * the chosen category differs from RecordId, again inside one transaction. InsertTransaction
 * writes the new row and stores its generated id in DownloadMode.
 */
using System;
using System.Data;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using DevComponents.DotNetBar.Metro;
#nullable disable
namespace App.GridEditing
{
    internal sealed partial class BrokerTransactionDialog : MetroForm
    {
        /// <summary>
        /// Returns silently and leaves the dialog open when there is no valid account, or when the
        /// primary connection is missing or not open.
        /// </summary>
        private void SaveTransaction(object sender, EventArgs e)
        {
            if (AccountId < 1)
            {
                return;
            }
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            // The uninitialized branch creates a new entry, and the code after it only changes the
            // category of an existing one.
            if (!dataInputs.isInitialized)
            {
                // An empty or whitespace symbol keeps the dialog open and moves focus to the
                // symbol box so the user can fill it in.
                if (string.IsNullOrWhiteSpace(dataInputs.symbolBox.Text))
                {
                    dataInputs.symbolBox.Focus();
                    return;
                }
                // These stay null when their boxes are blank, so the insert passes a database NULL
                // rather than an empty or whitespace string.
                object exchange = null;
                object exchangeText = null;
                object isin = null;
                if (!string.IsNullOrWhiteSpace(dataInputs.exchangeBox.Text))
                {
                    exchange = dataInputs.exchangeBox.Text;
                }
                if (!string.IsNullOrWhiteSpace(exchangeTextBox.Text))
                {
                    exchangeText = exchangeTextBox.Text;
                }
                if (!string.IsNullOrWhiteSpace(dataInputs.isinBox.Text))
                {
                    isin = dataInputs.isinBox.Text;
                }
                bool saved = false;
                // Kept so a rollback can undo the id that InsertTransaction writes into
                // DownloadMode before a later step fails. It also lets the code tell afterwards
                // whether this save went through InsertTransaction.
                int previousDownloadMode = DownloadMode;
                using (POTransaction potransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // A DownloadMode of 1 or more goes to InsertRecord. Below 1, a new row is
                        // inserted and its generated id is assigned to DownloadMode.
                        if (DownloadMode >= 1)
                        {
                            InsertRecord(exchange, exchangeText, isin);
                        }
                        else
                        {
                            InsertTransaction(exchange, exchangeText, isin);
                        }
                        // Runs inside the same transaction, so a failure here also rolls back the
                        // row inserted just before.
                        SaveSelectedIds();
                        potransaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        // After the rollback and restore, saved stays false, so the method returns
                        // below and the dialog stays open for another try.
                        potransaction.Rollback();
                        DownloadMode = previousDownloadMode;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), ex.ExtendedMessage(-1)), true, null);
                    }
                }
                if (!saved)
                {
                    return;
                }
                // Only a save that started below 1 and went through InsertTransaction registers an
                // option entry. For example, if the previous mode was 0 and the insert yields id
                // 57, AddOptionEntry receives AccountId and 57.
                if (previousDownloadMode < 1)
                {
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.IB, AccountId, DownloadMode);
                }
                // Reached only after a successful commit, so the record files are never cleaned up
                // for a save that was rolled back.
                CleanupRecordFiles();
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }
            // A selected value below 1 means no usable category, and the dialog stays open.
            int categoryId = ComboBoxHelpers.GetSelectedValue(dataInputs.categoryCombo);
            if (categoryId < 1)
            {
                return;
            }
            // If the selection equals RecordId, nothing is written and the dialog closes with OK
            // straight away.
            if (categoryId != RecordId)
            {
                bool flag = false;
                using (POTransaction potransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // Both commands share one transaction. The first runs with AccountId and a
                        // checksum value, and the second with AccountId, the user's
                        // SymbolManagerID and categoryId. If either throws, both are rolled back.
                        using (MySqlCommand mySqlCommand = new MySqlCommand(DataFeedForm.DecodeString(4, 13L, 1083097829), AppSettings.ConnectionPrimary))
                        {
                            mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 14L, 1083098789), MySqlDbType.Int32)
                            {
                                Value = AccountId
                            });
                            mySqlCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, '\u00CE', 5), MySqlDbType.Int32)
                            {
                                Value = ComboBoxHelpers.ComputeChecksum(883, 851)
                            });
                            mySqlCommand.ExecuteNonQuery();
                        }
                        using (MySqlCommand mySqlCommand2 = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329796989, '\u00BC', 4), AppSettings.ConnectionPrimary))
                        {
                            mySqlCommand2.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 12L, 1083098799), MySqlDbType.Int32)
                            {
                                Value = AccountId
                            });
                            mySqlCommand2.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, '\u0091', 2), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            mySqlCommand2.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 24, 1025423537, 0), MySqlDbType.Int32)
                            {
                                Value = categoryId
                            });
                            mySqlCommand2.ExecuteNonQuery();
                        }
                        potransaction.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        potransaction.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), ex.ExtendedMessage(-1)), true, null);
                    }
                }
                // On failure the error has already been shown, and the dialog stays open.
                if (!flag)
                {
                    return;
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Uses the caller's open primary connection and starts no transaction of its own, so the
        /// POTransaction in SaveTransaction decides whether the row is kept.
        /// </summary>
        private void InsertTransaction(object exchange, object exchangeText, object isin)
        {
            double num = dataInputs.multiplierInput.Value;
            double num2 = dataInputs.priceInput.Value;
            // A zero multiplier or price is stored as 1.0, so a price input of 0 is saved as 1.0.
            // Any nonzero value, including a negative one, passes through unchanged.
            if (num == 0.0)
            {
                num = 1.0;
            }
            if (num2 == 0.0)
            {
                num2 = 1.0;
            }
            using (MySqlCommand mySqlCommand = new MySqlCommand(FormWizardCommissioni.DecodeString(235219943, '\u0090', 1), AppSettings.ConnectionPrimary))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219365, '$', 0), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.ComputeChecksum(652, 684)
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 15L, 1083098799), MySqlDbType.Int32)
                {
                    Value = AccountId
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(5, 5, null, 62028838), MySqlDbType.String)
                {
                    Value = dataInputs.symbolBox.Text
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(4, 15, null, 62028809), MySqlDbType.String)
                {
                    Value = exchange
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(CtlSecurityDetailsVirtual.DecodeString(2069683405, 9, 23, 6), MySqlDbType.String)
                {
                    Value = exchangeText
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 7L, 1083098292), MySqlDbType.Double)
                {
                    Value = num
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796852, 'k', 2), MySqlDbType.String)
                {
                    Value = isin
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 7L, 1083097789), MySqlDbType.Double)
                {
                    Value = num2
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 29, 1025423545, 8), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.GetSelectedValue(dataInputs.categoryCombo)
                });
                // Stores the broker combo's position index, which is -1 when nothing is selected.
                mySqlCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 25, 1025424190, 7), MySqlDbType.Int32)
                {
                    Value = brokerComboBox.SelectedIndex
                });
                // The checkbox state is stored as the integer 1 when checked and 0 when not.
                mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 10L, 1083097693), MySqlDbType.Int32)
                {
                    Value = dataInputs.activeCheckBox.Checked ? 1 : 0
                });
                mySqlCommand.ExecuteNonQuery();
                // The auto-increment id of this insert is cast to int and kept in DownloadMode.
                // SaveTransaction later passes it to AddOptionEntry, or restores the previous mode
                // if the transaction rolls back.
                DownloadMode = (int)mySqlCommand.LastInsertedId;
            }
        }
    }
}
