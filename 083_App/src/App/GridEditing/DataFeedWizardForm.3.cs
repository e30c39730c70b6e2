/*
 * Saves the wizard's settings through the primary MySQL connection inside one transaction and
 * closes the form when every write succeeds. SaveAndClose first builds a text value from either
 * the formatted amount input or the value text box. It then writes the main record: it inserts one
 * and takes its generated id into ActiveIndex when ActiveIndex is not positive, and otherwise runs
 * one of two commands chosen by an access check. Next come a second command keyed by ActiveIndex,
 * an optional amount command and one command per complete grid row. Any exception rolls everything
 * back, restores ActiveIndex and shows the error, leaving the form open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using calneVo;
using beeUI;
using SymbolManagerConnector;
using zalneBex;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using FormsCommon = SymbolManager2.Resources.Forms.Common;
using NewSecuritiesCommon = SymbolManager2.Resources.NewSecurities.Common;

namespace App.GridEditing
{
    internal sealed partial class DataFeedWizardForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// The event arguments are never read or set here, so nothing in this method cancels the
        /// close through them.
        /// </summary>
        private void SaveAndClose(object sender, CancelEventArgs e)
        {
            // Without an open primary connection the method returns at once, writes nothing and
            // leaves the dialog open.
            if (AppSettings.ConnectionPrimary == null) return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;

            // The value stays empty when the amount box is checked and enableCheckBox is not.
            string value = string.Empty;
            if (!dataSource.AmountCheckBox.Checked)
            {
                // When the amount box is unchecked, the amount is formatted with the decoded
                // format and the resolved culture, then passed through TrimString.
                double amount = amountInput.Value;
                value = CtlSecurityDetailsVirtual.TrimString(
                    amount.ToString(BrokerCostsWizardForm.DecodeString(1329792394, 'M', 7), (IFormatProvider)NewSecuritiesCommon.ResolveCulture(785, 876)),
                    MainForm2.ConvertToChars(ComboBoxHelpers.GetCachedString('½', 2, 1185771796, null), 1, 'L'),
                    622, 612);
            }
            // If enableCheckBox is checked, the text box contents replace any formatted amount
            // built above.
            if (enableCheckBox.Checked)
            {
                value = valueTextBox.Text;
            }

            // This is kept so the catch block can undo the id assignment. If ActiveIndex is 0, the
            // insert may set it to 42. If a later command throws, the rollback discards that row
            // and ActiveIndex goes back to 0, so the next save inserts again instead of pointing
            // at id 42.
            int previousActiveIndex = ActiveIndex;
            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    // A zero or negative index means no record exists yet, so a new one is
                    // inserted and its auto-increment id becomes ActiveIndex.
                    if (ActiveIndex <= 0)
                    {
                        using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('«', 0, 1185771794, null), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '\r', 4), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(98, 66) });
                            command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 11, 1025421320, 6), MySqlDbType.String) { Value = value });
                            command.ExecuteNonQuery();
                            // LastInsertedId is a long and is cast to int here.
                            ActiveIndex = (int)command.LastInsertedId;
                        }
                    }
                    else if (BrokerAssignmentForm.IsAccessAllowed(477, 476))
                    {
                        // When access is allowed, the command takes only the value and
                        // ActiveIndex.
                        using (MySqlCommand command = new MySqlCommand(CtlSecurityDetailsVirtual.DecodeString(2069679440, 23, 31, 2), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 15, 1025421327, 1), MySqlDbType.String) { Value = value });
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 3L, 1083098737), MySqlDbType.Int32) { Value = ActiveIndex });
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // Otherwise the command also gets a third Int32 parameter, taken from
                        // ComputeChecksum(823, 791).
                        using (MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 18, 1025419669, 2), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 25, 1025421320, 6), MySqlDbType.String) { Value = value });
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 7L, 1083098742), MySqlDbType.Int32) { Value = ActiveIndex });
                            command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219365, '`', 0), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(823, 791) });
                            command.ExecuteNonQuery();
                        }
                    }

                    // If the insert produced no positive id, CommitOrRollback finishes the
                    // transaction and the method returns before the dependent commands. The form
                    // then stays open and DialogResult is not set.
                    if (ActiveIndex <= 0)
                    {
                        BrokerEditForm.CommitOrRollback(transaction, '͂', 852);
                        return;
                    }

                    // The same access check, called with other arguments, picks between two
                    // variants of the command keyed by ActiveIndex.
                    if (BrokerAssignmentForm.IsAccessAllowed(683, 682))
                    {
                        using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u0007', 1, 1185771849, null), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 5L, 1083098736), MySqlDbType.Int32) { Value = ActiveIndex });
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 11, 1025419610, 8), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 4L, 1083098748), MySqlDbType.Int32) { Value = ActiveIndex });
                            command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, '\u0085', 8), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(180, 148) });
                            command.ExecuteNonQuery();
                        }
                    }

                    // This runs only when the amount box is checked, the case in which the amount
                    // was not formatted into the value. It stores amountInput.Value as a Double.
                    if (dataSource.AmountCheckBox.Checked)
                    {
                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(6, 8L, 1083101865), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, 'æ', 6), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(341, 373) });
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 10L, 1083098740), MySqlDbType.Int32) { Value = ActiveIndex });
                            command.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(4, 1, null, 62025772), MySqlDbType.Double) { Value = amountInput.Value });
                            command.ExecuteNonQuery();
                        }
                    }

                    if (enableCheckBox.Checked)
                    {
                        // Each grid row becomes its own command, and all of them run inside the
                        // same transaction as the writes above.
                        foreach (GridElement element in dataGrid.PrimaryGrid.Rows)
                        {
                            // Elements that are not GridRow instances are passed over.
                            GridRow row = element as GridRow;
                            if (row == null) continue;

                            bool hasEmptyCell = false;
                            foreach (GridCell cell in row.Cells)
                            {
                                // A null cell, or a cell with a null value, marks the row as
                                // incomplete.
                                if (cell == null || cell.Value == null)
                                {
                                    hasEmptyCell = true;
                                    break;
                                }
                            }
                            // A row with any empty cell is skipped, and the loop goes on with
                            // the following rows.
                            if (hasEmptyCell) continue;

                            string commandText = DataFeedForm.DecodeString(3, 6L, 1083101713);

                            double firstValue = 0;
                            double secondValue = 0;
                            double thirdValue = 0;
                            // The unboxing casts need each cell to hold a boxed double. A cell
                            // holding an int or a string throws InvalidCastException, and the row
                            // is then skipped silently. For example, cells 1.5, 2.0 and 3.25 are
                            // written, but 1.5, an int 2 and 3.25 are skipped.
                            try
                            {
                                firstValue = (double)row.Cells[GridColumnIndexes.Value1Column].Value;
                                secondValue = (double)row.Cells[GridColumnIndexes.Value2Column].Value;
                                thirdValue = (double)row.Cells[GridColumnIndexes.Value3Column].Value;
                            }
                            catch { continue; }

                            using (MySqlCommand command = new MySqlCommand(commandText, AppSettings.ConnectionPrimary))
                            {
                                // Each row command carries the user's SymbolManagerID and
                                // ActiveIndex beside the three values.
                                command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, '\u0012', 7), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                                command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 13L, 1083098742), MySqlDbType.Int32) { Value = ActiveIndex });
                                command.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(2, 11, null, 62026562), MySqlDbType.Double) { Value = firstValue });
                                command.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329792407, '1', 4), MySqlDbType.Double) { Value = secondValue });
                                command.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(2, 13, null, 62025770), MySqlDbType.Double) { Value = thirdValue });
                                command.ExecuteNonQuery();
                            }
                        }
                    }

                    // The commit happens only after every command has succeeded. Only then are
                    // IsInitialized set, DialogResult set to OK and the form closed.
                    transaction.Commit();
                    AppSettings.IsInitialized = true;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    // The rollback undoes every command from this save, including the insert that
                    // produced the id.
                    transaction.Rollback();
                    ActiveIndex = previousActiveIndex;
                    Logger.SymbolManager.Error(ex);
                    // The error is logged and then shown with its extended message, and the form
                    // remains open so the user can try again.
                    beeDialogs.ShowTaskMessage(FormsCommon.ResourceText32(), calneVo.Extensions.ExtendedMessage(ex), true);
                }
            }
        }
    }
}
