/*
 * Saves the wizard's record and its dependent values in one POTransaction on
 * ConnectionHolder.Connection2 when the form is being confirmed. The record's name comes from
 * either the formatted amount or the overlay editor's text. The record is inserted when SelectedId
 * is not positive and updated otherwise. A second command is then run for the record, followed by
 * an optional amount row and one row per complete cost-grid row. Any exception rolls everything
 * back, restores SelectedId and reports the error. Success commits, raises
 * ConnectionHolder.DataChanged and closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed partial class WizardForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Every database command below runs on the same connection as th, so they commit or roll
        /// back together; the sender and event arguments are not read.
        /// </summary>
        private void SaveFeed(object sender, CancelEventArgs e)
        {
            // With no open connection the method returns before anything is built, so the dialog
            // simply stays open with nothing written.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            // If neither checkbox is checked, name stays empty and is saved that way.
            string name = string.Empty;
            if (checkBoxSecondary.Checked)
            {
                double amount = amountInput.Value;
                // The amount is formatted with a format string and culture supplied by helpers,
                // then characters from a helper-supplied set are trimmed off its end, so the name
                // can differ in text from the raw double stored later.
                name = amount.ToString(LegendForm.DecodeString(174621899, 2, null), (IFormatProvider)ConnectionSettingsPanel.GetCulture('Ǚ', 'Ǜ'))
                    .TrimEnd(CommissionForm.DecodeText(30, 'o', 659074516, 7).ToCharArray());
            }
            // This check comes second, so when both checkboxes are checked the editor text
            // overrides the amount-based name.
            if (activeCheckBox.Checked)
            {
                name = overlayPanel.Editor.Text;
            }
            // The id from before the save is kept so the catch block can put it back after an
            // insert that assigned a new id and then failed.
            int previousSelectedId = SelectedId;
            POTransaction th = new POTransaction(ConnectionHolder.Connection2);
            try
            {
                // A non-positive SelectedId marks a record that does not exist yet, so it is
                // created with the current manager's id and the name.
                if (SelectedId <= 0)
                {
                    string psql = SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(3, null, typeof(BrokerGridPanel.DbEntryLoader), 1750124631);
                    using (MySqlCommand psc = new MySqlCommand(psql, ConnectionHolder.Connection2))
                    {
                        MySqlParameter manager = new MySqlParameter(LegendForm.DecodeString(174625488, 4, null), MySqlDbType.Int32);
                        manager.Value = UserInfo.SymbolManagerID;
                        psc.Parameters.Add(manager);
                        MySqlParameter nameParameter = new MySqlParameter(BrokersForm.DecodeLookupString(1, 509994028, null), MySqlDbType.String);
                        nameParameter.Value = name;
                        psc.Parameters.Add(nameParameter);
                        psc.ExecuteNonQuery();
                        // LastInsertedId is a long and is cast to int; it becomes the SelectedId
                        // that every later command binds.
                        SelectedId = (int)psc.LastInsertedId;
                    }
                }
                else if (FeatureFlags.IsAdministrator(283, 291))
                {
                    string psql = BrokersForm.DecodeLookupString(7, 509997086, null);
                    using (MySqlCommand psc = new MySqlCommand(psql, ConnectionHolder.Connection2))
                    {
                        MySqlParameter nameParameter = new MySqlParameter(BrokersForm.DecodeLookupString(1, 509994028, null), MySqlDbType.String);
                        nameParameter.Value = name;
                        psc.Parameters.Add(nameParameter);
                        MySqlParameter id = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(3, null, typeof(ComboCellEditor), 1750130643), MySqlDbType.Int32);
                        id.Value = SelectedId;
                        psc.Parameters.Add(id);
                        psc.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The branch for other users also binds UserInfo.SymbolManagerID along with
                    // the name and id.
                    string psql = LegendForm.DecodeStringAlt(7L, 30, 2, 1476786316);
                    using (MySqlCommand psc = new MySqlCommand(psql, ConnectionHolder.Connection2))
                    {
                        MySqlParameter nameParameter = new MySqlParameter(BrokersForm.DecodeLookupString(4, 509994025, null), MySqlDbType.String);
                        nameParameter.Value = name;
                        psc.Parameters.Add(nameParameter);
                        MySqlParameter id = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(2, null, typeof(global::App.GridEditing.AppSettings.FixedCategories), 1750130642), MySqlDbType.Int32);
                        id.Value = SelectedId;
                        psc.Parameters.Add(id);
                        MySqlParameter manager = new MySqlParameter(LegendForm.DecodeString(174625500, 8, null), MySqlDbType.Int32);
                        manager.Value = UserInfo.SymbolManagerID;
                        psc.Parameters.Add(manager);
                        psc.ExecuteNonQuery();
                    }
                }

                // If the insert produced no positive id, nothing that follows has a record to
                // attach to, so the transaction is rolled back and the dialog stays open; the
                // finally block still disposes th.
                if (SelectedId <= 0)
                {
                    th.Rollback();
                    return;
                }

                // The administrator check is made again here. The other branch adds the manager id
                // as a second parameter next to the record id.
                if (FeatureFlags.IsAdministrator(565, 525))
                {
                    using (MySqlCommand pcomm = new MySqlCommand(LegendForm.DecodeStringAlt(5L, 5, 3, 1476786254), ConnectionHolder.Connection2))
                    {
                        MySqlParameter id = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(6, null, typeof(OptionChainForm2.ChainApplier), 1750130646), MySqlDbType.Int32);
                        id.Value = SelectedId;
                        pcomm.Parameters.Add(id);
                        pcomm.ExecuteNonQuery();
                    }
                }
                else
                {
                    using (MySqlCommand pcomm = new MySqlCommand(CommissionForm.DecodeText(0, '³', 659074527, 8), ConnectionHolder.Connection2))
                    {
                        MySqlParameter id = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(0, null, typeof(DataGridPanel.ColumnId), 1750130640), MySqlDbType.Int32);
                        id.Value = SelectedId;
                        pcomm.Parameters.Add(id);
                        MySqlParameter manager = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                        manager.Value = UserInfo.SymbolManagerID;
                        pcomm.Parameters.Add(manager);
                        pcomm.ExecuteNonQuery();
                    }
                }

                // The amount row is written only in secondary mode and stores amountInput.Value as
                // a double, not the trimmed text used for the name.
                if (checkBoxSecondary.Checked)
                {
                    string psqlcommand = CommissionForm.DecodeText(18, 'â', 659074322, 6);
                    using (MySqlCommand pcomm = new MySqlCommand(psqlcommand, ConnectionHolder.Connection2))
                    {
                        MySqlParameter manager = new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32);
                        manager.Value = UserInfo.SymbolManagerID;
                        pcomm.Parameters.Add(manager);
                        MySqlParameter id = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(3, null, typeof(SymbolEditForm), 1750130643), MySqlDbType.Int32);
                        id.Value = SelectedId;
                        pcomm.Parameters.Add(id);
                        MySqlParameter amount = new MySqlParameter(BrokersForm.DecodeLookupString(7, 510000204, null), MySqlDbType.Double);
                        amount.Value = amountInput.Value;
                        pcomm.Parameters.Add(amount);
                        pcomm.ExecuteNonQuery();
                    }
                }

                // In active mode each grid row becomes one row bound to the manager, the record id
                // and the row's three values.
                if (activeCheckBox.Checked)
                {
                    foreach (GridElement element in costGrid.PrimaryGrid.Rows)
                    {
                        // Rows can hold elements other than GridRow, and those are skipped.
                        GridRow row = element as GridRow;
                        if (row == null)
                        {
                            continue;
                        }
                        bool hasEmptyCell = false;
                        foreach (GridCell cell in row.Cells)
                        {
                            if (cell.Value == null)
                            {
                                hasEmptyCell = true;
                                break;
                            }
                        }
                        // A row with any empty cell is skipped and the loop goes on, so the new,
                        // unfilled row stays out of the table and complete rows after it are saved.
                        if (hasEmptyCell)
                        {
                            continue;
                        }
                        string psqlcommand = CommissionForm.DecodeText(6, '\u0090', 659074177, 0);
                        double first;
                        double second;
                        double third;
                        try
                        {
                            // These are unboxing casts, so a cell holding anything but a boxed
                            // double throws and the row is skipped silently; for example, a cell
                            // holding a boxed int 5 fails the cast even though 5 is numeric.
                            first = (double)row.Cells[firstColumn].Value;
                            second = (double)row.Cells[secondColumn].Value;
                            third = (double)row.Cells[thirdColumn].Value;
                        }
                        catch
                        {
                            continue;
                        }
                        using (MySqlCommand pcomm = new MySqlCommand(psqlcommand, ConnectionHolder.Connection2))
                        {
                            MySqlParameter manager = new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32);
                            manager.Value = UserInfo.SymbolManagerID;
                            pcomm.Parameters.Add(manager);
                            MySqlParameter id = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(6, null, typeof(SymbolManager2.CtlSecurityDetailsVirtual), 1750130646), MySqlDbType.Int32);
                            id.Value = SelectedId;
                            pcomm.Parameters.Add(id);
                            MySqlParameter firstParameter = new MySqlParameter(LegendForm.DecodeStringAlt(9L, 6, 0, 1476786686), MySqlDbType.Double);
                            firstParameter.Value = first;
                            pcomm.Parameters.Add(firstParameter);
                            MySqlParameter secondParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetDecodedText(8, null, typeof(SymbolManager2.Resources.Forms.Common), 1750124814), MySqlDbType.Double);
                            secondParameter.Value = second;
                            pcomm.Parameters.Add(secondParameter);
                            MySqlParameter thirdParameter = new MySqlParameter(BrokersForm.DecodeLookupString(1, 510000202, null), MySqlDbType.Double);
                            thirdParameter.Value = third;
                            pcomm.Parameters.Add(thirdParameter);
                            pcomm.ExecuteNonQuery();
                        }
                    }
                }

                // Commit comes before the flag and the close, so DataChanged is raised only after
                // the writes succeeded.
                th.Commit();
                ConnectionHolder.DataChanged = true;
                // Setting DialogResult tells the caller the save succeeded; Close then shuts the
                // form whether it was shown modally or not.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Rolling back here undoes the scheme row and any deleted or inserted values
                // together, and SelectedId is restored so a retry inserts again.
                th.Rollback();
                SelectedId = previousSelectedId;
                // The error is logged and then shown to the user, and the dialog stays open, so
                // the user can correct the input and save again.
                Logger.SymbolManager.Error(ex);
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ERROR, ex.ExtendedMessage(-1), true, null);
            }
            finally
            {
                // Dispose runs on every exit path, including the early return after the rollback
                // and the normal path after Commit.
                th.Dispose();
            }
        }
    }
}
