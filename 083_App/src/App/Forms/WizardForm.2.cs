/*
 * Saves the wizard's entries to MySQL inside one transaction on the second shared connection. The
 * form's PageIndex is both the saved state and the record key: zero or less makes the method
 * insert a new record and take its generated key; a positive value updates that record using one
 * of two update commands. After that, the method runs a follow-up command keyed by PageIndex, can
 * store the rate, and can insert one row per complete schedule grid row. On success it commits,
 * sets ConnectionHolder.DataChanged and closes with OK; on failure it rolls back, restores
 * PageIndex and shows the error.
 */
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#region " Custom NameSpaces "

using calneVo;
using DevComponents.DotNetBar.SuperGrid;

#endregion " Custom NameSpaces "

namespace App.Forms {

    internal sealed partial class WizardForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region " Control Events "

        /// <summary>
        /// The CancelEventArgs argument is never read, so this handler never cancels the event.
        /// </summary>
        private void SaveDividends(object sender, CancelEventArgs e) {
            // Without an open Connection2 the method returns silently: nothing is saved or logged
            // and the form stays open.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) {
                return;
            }
            // ID is the text sent as a string parameter; it stays empty when neither checkbox is
            // checked.
            var ID = string.Empty;
            // In rate mode, ID is the rate formatted with a looked-up format string and culture,
            // followed by a looked-up suffix.
            if (checkOptions.RateCheckBox.Checked) {
                double rate = checkOptions.RateInput.Value;
                ID = rate.ToString(StringLookup.GetString(961377374, null, 5, 8L), SymbolEditForm.GetCulture(632, 'ɦ'))
                    + LayoutBinder.FormatText(SymbolComboHelper.DecryptString(1814567912, 8, 13L, '¥'), 1019, 'φ');
            }
            // This runs after the rate branch, so when both boxes are checked the search box text
            // replaces the rate text.
            if (checkOptions.ScheduleCheckBox.Checked) { ID = searchTextBox.Text; }
            // Kept so the catch block can restore PageIndex, because a rollback removes a record
            // whose key the insert branch has already written into PageIndex.
            int previousPageIndex = PageIndex;
            // Every command below runs on the same connection that this transaction wraps.
            var tr = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2);
            try {
                String Query = string.Empty;
                // A PageIndex of zero or less means no record exists yet, so a new one is inserted
                // for the current user.
                if (PageIndex <= 0) {
                    Query = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224317767, null, 1);
                    using (var cmd = new MySqlCommand(Query, ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961373801, null, 0, 5L), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961375546, null, 7, 5L), MySqlDbType.String)).Value = ID;
                        cmd.ExecuteNonQuery();
                        // LastInsertedId is the generated key of this insert, for example 57; it
                        // becomes PageIndex and keys all the later commands.
                        PageIndex = (int)cmd.LastInsertedId;
                    }
                }
                else if (SymbolManager2.Resources.Forms.FormLegend.IsEnabled('ç', 252)) {
                    // This update variant passes only ID and PageIndex.
                    Query = StringDecoder.Decode('O', 7, 1455502185, 0);
                    using (var cmd = new MySqlCommand(Query, ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961375550, null, 3, 13L), MySqlDbType.String)).Value = ID;
                        cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 8L, '¢'), MySqlDbType.Int32)).Value = PageIndex;
                        cmd.ExecuteNonQuery();
                    }
                }
                else {
                    // This update variant also passes the current user's ID.
                    Query = DataFeedForm.LookupText(8L, 8, 851690631);
                    using (var cmd = new MySqlCommand(Query, ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961375545, null, 4, 13L), MySqlDbType.String)).Value = ID;
                        cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 3L, 'ß'), MySqlDbType.Int32)).Value = PageIndex;
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961373800, null, 1, 9L), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                        cmd.ExecuteNonQuery();
                    }
                }
                // An insert that produced no key (0) is rolled back and the method returns without
                // closing the form.
                if (PageIndex <= 0) {
                    tr.Rollback();
                    return;
                }
                // The follow-up command is keyed by PageIndex; a flag check picks the variant that
                // also passes the user ID.
                if (SymbolManager2.Resources.Forms.FormLegend.IsEnabled('ˏ', 724)) {
                    using (var cmd = new MySqlCommand(DataFeedForm.LookupText(6L, 0, 851690704), ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 8L, '2'), MySqlDbType.Int32)).Value = PageIndex;
                        cmd.ExecuteNonQuery();
                    }
                }
                else {
                    using (var cmd = new MySqlCommand(SymbolComboHelper.DecryptString(1814567916, 8, 4L, '&'), ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 13L, '¶'), MySqlDbType.Int32)).Value = PageIndex;
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961373803, null, 2, 4L), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                        cmd.ExecuteNonQuery();
                    }
                }
                // The rate is stored as a Double read again from the input, not as the formatted
                // ID text.
                if (checkOptions.RateCheckBox.Checked) {
                    Query = SymbolComboHelper.DecryptString(1814567845, 2, 1L, 'Â');
                    using (var cmd = new MySqlCommand(Query, ConnectionHolder.Connection2)) {
                        cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961373802, null, 3, 0L), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                        cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 8L, '\u009F'), MySqlDbType.Int32)).Value = PageIndex;
                        cmd.Parameters.Add(new MySqlParameter(StringDecoder.Decode('¬', 3, 1455502747, 4), MySqlDbType.Double)).Value = checkOptions.RateInput.Value;
                        cmd.ExecuteNonQuery();
                    }
                }
                if (checkOptions.ScheduleCheckBox.Checked) {
                    // Rows are saved in grid order. A row with an empty cell is skipped, and the
                    // loop goes on with the following rows.
                    foreach (GridRow row in dataGrid.PrimaryGrid.Rows) {
                        if (row == null) {
                            continue;
                        }
                        // One null cell value is enough to skip the whole row.
                        var HasEmptyCell = false;
                        foreach (GridCell cell in row.Cells)
                        {
                            if (cell == null)
                            {
                                continue;
                            }
                            if (cell.Value == null)
                            {
                                HasEmptyCell = true;
                                break;
                            }
                        }
                        if (HasEmptyCell) {
                            continue;
                        }
                        Query = SymbolComboHelper.DecryptString(1814567477, 7, 6L, 'N');
                        // The (double) casts unbox, so each of the three cells must hold a boxed
                        // double; an int or string value throws and the row is skipped silently.
                        double amount, value, total;
                        try {
                            amount = (double)row.Cells[checkOptions.AmountColumn].Value;
                            // gridColumn is a form field, unlike the two column indexes taken from
                            // checkOptions.
                            value = (double)row.Cells[gridColumn].Value;
                            total = (double)row.Cells[checkOptions.ValueColumn].Value;
                        }
                        catch {
                            continue;
                        }
                        using (var cmd = new MySqlCommand(Query, ConnectionHolder.Connection2)) {
                            cmd.Parameters.Add(new MySqlParameter(StringLookup.GetString(961373801, null, 0, 10L), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                            cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 10L, 'Æ'), MySqlDbType.Int32)).Value = PageIndex;
                            cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224317752, null, 0), MySqlDbType.Double)).Value = amount;
                            cmd.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(15L, 0, 851690724), MySqlDbType.Double)).Value = value;
                            cmd.Parameters.Add(new MySqlParameter(StringDecoder.Decode('Ð', 14, 1455502747, 4), MySqlDbType.Double)).Value = total;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // The commit is reached only after every command has succeeded, so the insert or
                // update, the rate row and the schedule rows are saved together.
                tr.Commit();
                // DataChanged is set only after a successful commit.
                ConnectionHolder.DataChanged = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // Setting DialogResult before Close lets a caller that used ShowDialog receive OK.
                this.Close();
            }
            catch (Exception ex) {
                // The rollback removes any inserted record, so PageIndex goes back to its earlier
                // value to avoid pointing at a key that no longer exists.
                tr.Rollback();
                PageIndex = previousPageIndex;
                zalneBex.Logger.SymbolManager.Error(ex);
                // The error is shown to the user, and the form stays open so the save can be tried
                // again.
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.GetCaption(), ex.ExtendedMessage(), true);
            }
            finally { if (tr is SymbolManagerConnector.POTransaction) { tr.Dispose(); } }
        }

        #endregion " Control Events "
    }
}
