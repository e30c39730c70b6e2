/*
 * Grid handlers for the feed list that check, count and change rows in the database through
 * ConnectionHolder.Connection2. SaveGridRows reads the owner from the selected row's Tag and
 * checks rights. It then sums three reference counts from ReadScalarInt, asks for confirmation and
 * runs one command inside a transaction before reloading the grid. InsertGridRow runs two commands
 * in one transaction and then stamps the row's Tag with the current user's id. SaveGridRows later
 * compares that Tag value when it checks ownership.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

using MySql.Data.MySqlClient;
using SymbolManagerConnector;

using calneVo;
using zalneBex;
using beeUI;

namespace App.Forms
{
    internal sealed partial class DataFeedForm : MetroForm
    {
        /// <summary>
        /// Builds the SQL by joining fixed text, the table name and text derived from that name,
        /// then binds id as an Int32 parameter. The table name is concatenated rather than bound,
        /// so callers here pass only built-in constant names.
        /// </summary>
        private int ReadScalarInt(string table, int id)
        {
            int result= 0;

            using (MySqlCommand cmd= new MySqlCommand(LookupText(2L, 5, 851691088) + table + SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224317465, table, 8), ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564186, 1, 4L, '\u0007'), MySqlDbType.Int32).Value= id;

                using (MySqlDataReader reader= cmd.ExecuteReader())
                {
                    // Only the first column of the first row is read. When no row comes back the
                    // result stays 0, so a missing row counts as no usage.
                    if (reader.Read())
                        result= reader.GetInt32(0);

                    reader.Close();
                }
            }

            return result;
        }

        private void SaveGridRows(object sender, EventArgs e)
        {
            GridRow row= this.GetSelectedRow();

            if (row == null)
                return;

            // Tag must hold a boxed int owner id; the cast throws if Tag is null or another type.
            int ownerID= (int) row.Tag;

            // Non-administrators may continue only when the row's owner equals the value
            // ComputeCode returns. Administrators skip the owner check.
            if (!SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('ͻ', 864) && ownerID != DataGridForm.ComputeCode('ϳ', 926))
            {
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DeleteDeniedTitle(), SymbolManager2.Resources.Forms.Common.DeleteDeniedMessage(), true, null);
                return;
            }

            int feedID= Convert.ToInt32(row.Cells[this.keyColumn].Value);
            string name= row.Cells[this.nameColumn].Value as string;

            // Adds up the reference counts from three tables for this feed. For example, counts of
            // 2, 0 and 1 give 3, which is shown with the feed name and stops the operation.
            int usage= ReadScalarInt(DataFeedForm2.DecodeText(13, 1071700003, 7), feedID) + ReadScalarInt(DataFeedForm2.DecodeText(24, 1071700582, 5), feedID) + ReadScalarInt(SymbolComboHelper.DecryptString(1814568570, 8, 11L, '%'), feedID);

            if (usage > 0)
            {
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.FormTicks.InUseTitle(), string.Format(SymbolManager2.Resources.Forms.FormTicks.InUseMessage(), name, usage), true, null);
                return;
            }

            // Any dialog result other than 100 abandons the operation without touching the
            // database.
            if (SymbolManager2.Properties.Resources.ShowTaskQuestion<string, IWin32Window, string, string, string, string>(SymbolManager2.Resources.Forms.Common.ConfirmDeleteTitle(), string.Format(SymbolManager2.Resources.Forms.FormTicks.ConfirmDeleteMessage(), name), new string[] { SymbolManager2.Resources.Forms.Common.DeleteOption(), SymbolManager2.Resources.Forms.Common.CancelOption() }, null, LookupText(6L, 6, 851695587), LookupText(0L, 1, 851695588), false, LookupText(6L, 1, 851695588), 619, 593) != 100)
                return;

            POTransaction tr= new POTransaction(ConnectionHolder.Connection2);

            try
            {
                // Administrators run a statement bound only to the feed id. Other users run a
                // different statement that also binds their SymbolManagerID, so it can be limited
                // to their own rows.
                if (SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('̭', 822))
                {
                    using (MySqlCommand cmd= new MySqlCommand(StringDecoder.Decode('x', 10, 1455504597, 1), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564189, 6, 9L, '\u0012'), MySqlDbType.Int32).Value= feedID;
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    using (MySqlCommand cmd= new MySqlCommand(SymbolComboHelper.DecryptString(1814565982, 7, 7L, '\u0082'), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564190, 5, 3L, 'Ì'), MySqlDbType.Int32).Value= feedID;
                        cmd.Parameters.Add(StringLookup.GetText(961373800, null, 1, 2L), MySqlDbType.Int32).Value= calneVo.UserInfo.SymbolManagerID;
                        cmd.ExecuteNonQuery();
                    }
                }

                tr.Commit();

                // The wait cursor covers the reload. DataChanged is set before LoadRows(true) so
                // the change is flagged even if the reload is slow.
                this.Cursor= Cursors.WaitCursor;
                ConnectionHolder.DataChanged= true;
                this.LoadRows(true);
                this.Cursor= Cursors.Default;
            }
            catch (Exception x)
            {
                // Any failure in the commands or the reload lands here. It is logged and shown to
                // the user with the extended message.
                tr.Rollback();

                Logger.SymbolManager.Error(x);

                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.AppTitle(), x.ExtendedMessage(-1), true, null);
            }
            finally
            {
                tr.Dispose();
            }
        }

        private void InsertGridRow(object sender, EventArgs e)
        {
            // Returns silently, with no message, when the connection is missing or not open.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            GridRow row= this.GetSelectedRow();

            if (row == null)
                return;

            int feedID= Convert.ToInt32(row.Cells[this.keyColumn].Value);

            // Keys below 1, such as 0 or negative values, are ignored.
            if (feedID < 1)
                return;

            if (!ConnectionHolder.CanModify())
                return;

            POTransaction tr= new POTransaction(ConnectionHolder.Connection2);

            try
            {
                // The two commands run in this order inside the same transaction, each binding a
                // ComputeCode value and the feed id. A failure in either rolls both back.
                using (MySqlCommand cmd= new MySqlCommand(StringLookup.GetText(961377415, null, 5, 14L), ConnectionHolder.Connection2))
                {
                    cmd.Parameters.Add(StringLookup.GetText(961373801, null, 0, 13L), MySqlDbType.Int32).Value= DataGridForm.ComputeCode('˔', 697);
                    cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564189, 6, 6L, 'Á'), MySqlDbType.Int32).Value= feedID;
                    cmd.ExecuteNonQuery();
                }

                using (MySqlCommand cmd= new MySqlCommand(StringLookup.GetText(961377492, null, 8, 12L), ConnectionHolder.Connection2))
                {
                    cmd.Parameters.Add(StringLookup.GetText(961373793, null, 8, 5L), MySqlDbType.Int32).Value= DataGridForm.ComputeCode('c', 14);
                    cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564186, 1, 6L, 'U'), MySqlDbType.Int32).Value= feedID;
                    cmd.ExecuteNonQuery();
                }

                tr.Commit();

                // The combo cache is cleared only after a successful commit, so editors reload
                // current data.
                GridComboEditor.ClearCache();

                // Stamps the row with the current user's id, which SaveGridRows reads back from
                // Tag as the owner.
                row.Tag= calneVo.UserInfo.SymbolManagerID;
                row.InvalidateCellStyle();
            }
            catch (Exception x)
            {
                // Unlike SaveGridRows, failures here are only logged; no dialog is shown.
                tr.Rollback();

                Logger.SymbolManager.Error(x);
            }
            finally
            {
                tr.Dispose();
            }
        }
    }
}
