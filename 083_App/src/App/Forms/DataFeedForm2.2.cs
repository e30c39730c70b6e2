/*
 * Saves the dialog's choices to MySQL when OK is clicked, and closes with DialogResult.OK only
 * after a commit succeeds. When Ⴐ is false, one transaction inserts a row (if Ⴄ is below 1) or
 * updates it, then saves symbol selections; a first insert also adds a BrokerGridPanel entry. When
 * Ⴐ is true, the value chosen in ႣႨ is compared with Ⴓ and, if it differs, two parameterized
 * commands run in one transaction. On failure the work is rolled back, logged and reported, and
 * the form stays open.
 */
using System;
using System.Data;
using zalneBex;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using SymbolManager2.Resources.NewSecurities;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
    internal sealed partial class DataFeedForm2 : MetroForm
    {
        #region Private methods

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a selection id of at least 1 and an open shared connection, the handler
            // returns silently and the dialog stays open.
            if (ႰႤ.SelectedId < 1) return;
            if (ConnectionHolder.cn == null) return;
            if (ConnectionHolder.cn.State != ConnectionState.Open) return;

            if (!Ⴐ)
            {
                var saved = false;
                // previousId is kept because InsertRecord changes Ⴄ before the commit. If the
                // commit fails, Ⴄ must go back to this value so a retry inserts again instead of
                // updating a row that was rolled back.
                var previousId = Ⴄ;
                using (var tr = new POTransaction(ConnectionHolder.cn))
                {
                    try
                    {
                        // Ⴄ below 1 means no stored row yet. InsertRecord sets Ⴄ to the new row's
                        // id, which AddFutureEntry uses after the commit.
                        if (Ⴄ < 1)
                        {
                            InsertRecord();
                        }
                        else
                        {
                            UpdateRecord();
                        }
                        // Selections are saved inside the same transaction, so the record and its
                        // selections are either both committed or both discarded.
                        SaveSymbolSelections();
                        tr.Commit();
                        saved = true;
                    }
                    catch (Exception error)
                    {
                        tr.Rollback();
                        // Restoring Ⴄ here keeps its value matched with what is actually in the
                        // database after the rollback.
                        Ⴄ = previousId;
                        Logger.SymbolManager.Error(error);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ExecutingError, string.Format(SymbolManager2.Resources.NewSecurities.Common.ExecutingErrorMsg, error.ExtendedMessage()));
                    }
                }
                // saved is set only after tr.Commit() returns, so any exception skips the grid
                // update and the close.
                if (!saved) return;
                // The grid entry is added only when this save inserted a new row. By then Ⴄ holds
                // the new id. Saving an existing row (previousId 1 or more) adds no second entry.
                if (previousId < 1)
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, ႰႤ.SelectedId, Ⴄ);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // A value of 0 or less from GetSelectedValue is treated as no usable choice, and the
            // handler returns without a message.
            var newId = SymbolComboHelper.GetSelectedValue(ႣႨ);
            if (newId <= 0)
                return;
            // If the choice equals Ⴓ, nothing needs writing, so the dialog closes with OK and no
            // transaction is opened.
            if (newId == Ⴓ)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            var done = false;
            using (var tr = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    // The first command binds ႰႤ.SelectedId and UserInfo.SymbolManagerID. The
                    // second binds the same two values plus newId. Both run on the shared
                    // connection under tr, so neither takes effect unless both succeed.
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224316630, null, 0), ConnectionHolder.cn))
                    {
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961373799, null, 7, 11L), MySql.Data.MySqlClient.MySqlDbType.Int32)
                        {
                            Value = ႰႤ.SelectedId
                        });
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961373803, null, 2, 2L), MySql.Data.MySqlClient.MySqlDbType.Int32)
                        {
                            Value = UserInfo.SymbolManagerID
                        });
                        cmd.ExecuteNonQuery();
                    }
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(DecodeText(20, 1071694598, 5), ConnectionHolder.cn))
                    {
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961373792, null, 0, 0L), MySql.Data.MySqlClient.MySqlDbType.Int32)
                        {
                            Value = ႰႤ.SelectedId
                        });
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961373803, null, 2, 0L), MySql.Data.MySqlClient.MySqlDbType.Int32)
                        {
                            Value = UserInfo.SymbolManagerID
                        });
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 4, 13L, '\u008D'), MySql.Data.MySqlClient.MySqlDbType.Int32)
                        {
                            Value = newId
                        });
                        cmd.ExecuteNonQuery();
                    }
                    // Commit comes only after both commands have run. An exception from either one
                    // goes to the catch and rolls both back.
                    tr.Commit();
                    done = true;
                }
                catch (Exception error)
                {
                    tr.Rollback();
                    Logger.SymbolManager.Error(error);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ExecutingError, string.Format(SymbolManager2.Resources.NewSecurities.Common.ExecutingErrorMsg, error.ExtendedMessage()));
                }
            }
            // After a failed save the form stays open with the user's input in place, so the user
            // can try again.
            if (!done) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InsertRecord()
        {
            // Binds six parameters: the user id, ႰႤ.SelectedId, the market from GetSelectedMarket,
            // the text of ႰႤ.TextControl and of ႣႥ, and the value chosen in ႣႨ. The command runs
            // on ConnectionHolder.cn, inside the transaction buttonOK_Click opens.
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(StringDecoder.Decode('\'', 2, 1455497814, 2), ConnectionHolder.cn))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961373801, null, 0, 14L), MySql.Data.MySqlClient.MySqlDbType.Int32)
                {
                    Value = UserInfo.SymbolManagerID
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961373793, null, 1, 1L), MySql.Data.MySqlClient.MySqlDbType.Int32)
                {
                    Value = ႰႤ.SelectedId
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564548, 6, 8L, 'T'), MySql.Data.MySqlClient.MySqlDbType.String)
                {
                    Value = GetSelectedMarket()
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961372268, null, 5, 11L), MySql.Data.MySqlClient.MySqlDbType.String)
                {
                    Value = ႰႤ.TextControl.Text
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(DecodeText(29, 1071697619, 0), MySql.Data.MySqlClient.MySqlDbType.String)
                {
                    Value = ႣႥ.Text
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564181, 8, 6L, '\u0088'), MySql.Data.MySqlClient.MySqlDbType.Int32)
                {
                    Value = SymbolComboHelper.GetSelectedValue(ႣႨ)
                });
                cmd.ExecuteNonQuery();
                // LastInsertedId is a long, and the explicit cast narrows it to int before storing
                // it in Ⴄ. buttonOK_Click relies on this value both after the commit and when
                // restoring Ⴄ on failure.
                Ⴄ = (int)cmd.LastInsertedId;
            }
        }

        private void UpdateRecord()
        {
            // Finds the row by Ⴄ, which buttonOK_Click calls this for only when Ⴄ is 1 or more. It
            // rewrites the market, the two text values and the ႣႨ selection. Unlike InsertRecord,
            // it leaves the user id and ႰႤ.SelectedId alone.
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(DataFeedForm.LookupText(14L, 5, 851695166), ConnectionHolder.cn))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 6L, 'r'), MySql.Data.MySqlClient.MySqlDbType.Int32)
                {
                    Value = Ⴄ
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564548, 6, 3L, '\b'), MySql.Data.MySqlClient.MySqlDbType.String)
                {
                    Value = GetSelectedMarket()
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(StringLookup.GetString(961372264, null, 1, 15L), MySql.Data.MySqlClient.MySqlDbType.String)
                {
                    Value = ႰႤ.TextControl.Text
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(DecodeText(6, 1071697617, 2), MySql.Data.MySqlClient.MySqlDbType.String)
                {
                    Value = ႣႥ.Text
                });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 7, 14L, '\u00A4'), MySql.Data.MySqlClient.MySqlDbType.Int32)
                {
                    Value = SymbolComboHelper.GetSelectedValue(ႣႨ)
                });
                // This runs inside the caller's transaction, and any exception passes up to
                // buttonOK_Click, which rolls back and reports it.
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
