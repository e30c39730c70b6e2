/*
 * Deletes the record behind the selected grid row, but only after several checks pass. The first
 * check is the open primary connection and a visible dividends store. The second is an access rule
 * tied to the row's tag. Third, none of three related tables may still reference the record's id,
 * and finally the user must confirm. LoadRecordCount supplies those reference counts. The deletion
 * runs inside a transaction, and the grid is reloaded only once that transaction has committed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal sealed partial class DataFeedForm
    {
        /// <summary>
        /// Counts rows in tableName that match id. The table name is joined into the command text,
        /// while the id is bound as an Int32 parameter. The result is read from the first column of
        /// the first row returned. The method returns 0 when the primary connection is missing or
        /// not open, or when the reader returns no row.
        /// </summary>
        private int LoadRecordCount(string tableName, int id)
        {
            int result = 0;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return 0;
            }
            using (MySqlCommand mySqlCommand = new MySqlCommand(FormCurrencies.ConcatKey<string, string, string>(ComboBoxHelpers.GetCachedString('à', 0, 1185771340, null), tableName, MainForm2.DecodeString(null, 29, 1025420743, 6), 950, 981), AppSettings.ConnectionPrimary))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter(DecodeString(3, 14L, 1083098743), MySqlDbType.Int32)).Value = id;
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                    {
                        result = mySqlDataReader.GetInt32(0);
                        mySqlDataReader.Close();
                    }
                }
            }
            return result;
        }

        private void RefreshReport(object sender, EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            // Only acts while the dividends store is shown, so the button does nothing when the
            // grid is hidden.
            if (!dividends.Store.Visible)
            {
                return;
            }
            GridRow row = GetSelectedRow() as GridRow;
            if (row == null)
            {
                return;
            }
            string name = row.Cells[valueColumn].Value as string;
            // Convert.ToInt32 turns a null cell value into 0, so an empty first cell gives id 0.
            int id = Convert.ToInt32(row.Cells[firstColumn].Value);
            int num = (int)FormTicks.GetTag<GridElement>(row, 867, 797);
            // A user who fails this access check cannot delete rows whose tag equals the computed
            // value. They get a message dialog and nothing changes.
            if (!BrokerAssignmentForm.IsAccessAllowed(324, 325) && num == ComboBoxHelpers.ComputeChecksum(637, 605))
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText43(), SymbolManager2.Resources.Forms.Common.ResourceText42(), true, null, 'S', 58);
                return;
            }
            // Adds up the references to id across three tables. For example, counts of 2, 0 and 1
            // give 3, which blocks the delete.
            int num2 = LoadRecordCount(BrokerCostsWizardForm.DecodeString(1329791840, 'l', 8), id) + LoadRecordCount(FormWizardCommissioni.DecodeString(235223408, '\u00AD', 8), id) + LoadRecordCount(MainForm2.DecodeString(null, 21, 1025423070, 6), id);
            if (num2 > 0)
            {
                // Shows the row's name and the total reference count, then stops without deleting.
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(FormCurrencies.GetCurrencyCode(), string.Format(FormCurrencies.GetCurrencySymbol(), name, num2), true, null, 'X', 50);
                return;
            }
            // Asks for confirmation. The delete goes ahead only when the dialog returns 100, and
            // any other choice leaves the data as it was.
            if (DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(SymbolManager2.Resources.Forms.Common.ResourceText31(), string.Format(FormCurrencies.GetCurrencyName(), name), new string[2]
            {
                SymbolManager2.Resources.Forms.Common.ResourceText51(),
                SymbolManager2.Resources.Forms.Common.ResourceText40()
            }, null, SymbolManager2.DataManagerExt.ResolveText(1, 13, null, 62028506), SymbolManager2.DataManagerExt.ResolveText(0, 2, null, 62028507), false, SymbolManager2.DataManagerExt.ResolveText(8, 11, null, 62028499), 'ͪ', 895) != 100)
            {
                return;
            }
            try
            {
                // Set only after a successful commit, so the grid reloads only when the delete
                // actually took effect.
                bool flag = false;
                using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // The access check picks the statement to run. When it passes, only the id
                        // is bound. Otherwise the current UserInfo.SymbolManagerID is bound as a
                        // second Int32 parameter.
                        if (BrokerAssignmentForm.IsAccessAllowed(1013, 1012))
                        {
                            using (MySqlCommand mySqlCommand = new MySqlCommand(DecodeString(7, 8L, 1083104889), AppSettings.ConnectionPrimary))
                            {
                                mySqlCommand.Parameters.Add(new MySqlParameter(DecodeString(3, 1L, 1083098743), MySqlDbType.Int32)).Value = id;
                                mySqlCommand.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (MySqlCommand mySqlCommand2 = new MySqlCommand(DecodeString(4, 10L, 1083104803), AppSettings.ConnectionPrimary))
                            {
                                mySqlCommand2.Parameters.Add(new MySqlParameter(DecodeString(6, 14L, 1083098738), MySqlDbType.Int32)).Value = id;
                                MySqlParameterCollection parameters = mySqlCommand2.Parameters;
                                MySqlParameter mySqlParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, 'M', 1), MySqlDbType.Int32);
                                mySqlParameter.Value = UserInfo.SymbolManagerID;
                                parameters.Add(mySqlParameter);
                                mySqlCommand2.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // Rolls back whatever ran before the failure, logs it, and reports it. The
                        // flag stays false, so no reload follows.
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText35(), ex.ExtendedMessage(-1), true, null);
                    }
                }
                if (flag)
                {
                    // Shows the wait cursor while LoadDividends(true) refreshes the grid, then
                    // restores the default cursor.
                    Cursor = Cursors.WaitCursor;
                    LoadDividends(true);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner try, such as creating the transaction or
                // reloading. They are logged and shown with the same error dialog.
                zalneBex.Logger.SymbolManager.Error(ex);
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText35(), ex.ExtendedMessage(-1), true, null);
            }
        }
    }
}
