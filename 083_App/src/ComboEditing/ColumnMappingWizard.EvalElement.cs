/*
 * Saves the form's current record and its grid rows to MySQL as one transaction and returns
 * whether the save was committed. It first inserts or updates a header row built from the filter
 * text, the selected key and a time-zone offset derived from that key. It then clears the earlier
 * child rows for that record and inserts one child row per complete grid row. CurrentRecordId ties
 * the steps together: every child statement binds it, and it is restored if the transaction fails.
 * The connection must already be open.
 */
using System;
using System.Data;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using calneVo;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
    internal sealed partial class ColumnMappingWizard : MetroForm
    {
        private bool TrySavePurchaseOrders()
        {
            // Returns false at once, with nothing written, when there is no open connection.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open) return false;

            var success = false; //default value
            // Snapshot taken so the catch block can undo an id assigned by a failed insert.
            var previousRecordId = CurrentRecordId;

            using (var transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    // The cast sits inside the try, so a selected key that is not a string rolls
                    // back and reports like any other error.
                    var selectedKey = (string)GetSelectedKey();
                    var timeZoneOffset = ParseTimeZoneOffset(selectedKey);

                    // A positive id means an existing record, which is updated; zero or less
                    // inserts a new record.
                    if (CurrentRecordId > 0)
                    {
                        // FormWizardCommissioni.IsEnabled picks one of two update statements. This
                        // one binds the record id, filter text, key and offset, while the other
                        // also binds the user's SymbolManagerID.
                        if (FormWizardCommissioni.IsEnabled(981, 1012))
                        {
                            using (var command = new MySqlCommand(FrmDataLogin.Decode(1857197707, 2, typeof(global::App.GridEditing.AppSettings.FixedCategories), 3), ConnectionHolder.Connection))
                            {
                                command.Parameters.Add(new MySqlParameter(FrmDataLogin.Decode(1857193030, 13, typeof(ControlKeyBinder.CheckBoxHandler), 7), MySqlDbType.Int32) { Value = CurrentRecordId });
                                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(3, 14L, 1351606877), MySqlDbType.String) { Value = filterTextBox.Text });
                                command.Parameters.Add(new MySqlParameter(ComboItemLookup.Decode(3, 1083013156, 8), MySqlDbType.String) { Value = selectedKey });
                                command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(4, 376855959, null), MySqlDbType.Int32) { Value = timeZoneOffset });
                                //execute the command and free the resources
                                command.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (var command = new MySqlCommand(FrmDataLogin.Decode(1857197885, 4, typeof(SecurityGridPanel), 3), ConnectionHolder.Connection))
                            {
                                command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(1, 376851568, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                                command.Parameters.Add(new MySqlParameter(FrmDataLogin.Decode(1857193024, 13, typeof(BrokerGridPanel.ItemIdFilter), 1), MySqlDbType.Int32) { Value = CurrentRecordId });
                                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(8, 7L, 1351606870), MySqlDbType.String) { Value = filterTextBox.Text });
                                command.Parameters.Add(new MySqlParameter(ComboItemLookup.Decode(3, 1083013156, 17), MySqlDbType.String) { Value = selectedKey });
                                command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(1, 376855954, null), MySqlDbType.Int32) { Value = timeZoneOffset });
                                //execute the command and free the resources
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        using (var command = new MySqlCommand(BrokerCostForm.DecodeString(5, 0L, 1351614163), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(1, 376851568, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(1, 3L, 1351606879), MySqlDbType.String) { Value = filterTextBox.Text });
                            command.Parameters.Add(new MySqlParameter(ComboItemLookup.Decode(1, 1083013158, 13), MySqlDbType.String) { Value = selectedKey });
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(6, 376855957, null), MySqlDbType.Int32) { Value = timeZoneOffset });
                            //execute the command and free the resources
                            command.ExecuteNonQuery();
                            // The new row's id becomes the current record, so the clear and insert
                            // steps below attach to it.
                            CurrentRecordId = (int)command.LastInsertedId;
                        }

                        // A non-positive id gives no usable key for child rows, so the method
                        // returns false before anything is committed.
                        if (CurrentRecordId <= 0) return false;
                    }

                    //------- Clear previous values ------
                    if (FormWizardCommissioni.IsEnabled(405, 436))
                    {
                        // The clear runs before any grid row is inserted, so the saved set
                        // replaces the earlier one instead of adding to it. This form binds only
                        // the record id, and the alternative also binds the user id.
                        using (var command = new MySqlCommand(FrmDataLogin.Decode(1857198038, 1, typeof(ResourceKey), 5), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(FrmDataLogin.Decode(1857193026, 1, typeof(FuturesSymbolForm), 3), MySqlDbType.Int32) { Value = CurrentRecordId });
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (var command = new MySqlCommand(BrokerCostForm.DecodeString(2, 1L, 1351614070), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(FrmDataLogin.Decode(1857193029, 7, typeof(ResourceKey), 4), MySqlDbType.Int32) { Value = CurrentRecordId });
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(7, 376851574, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            command.ExecuteNonQuery();
                        }
                    }
                    //-----------------------------------------------------

                    DataFeedForm.PurgeGridRows<GridContainer>(dataGrid.PrimaryGrid, 7, 81);

                    //-----  UPDATE VALUES -----
                    //Get values from the grid and save them into database
                    foreach (GridRow row in dataGrid.PrimaryGrid.Rows)
                    {
                        // Rows are scanned in grid order; a row with any empty cell is skipped and
                        // complete rows after it are still stored.
                        if (row == null) continue;

                        // Despite its name, the flag marks an incomplete row, not the end of the
                        // grid.
                        var isLastRow = false;

                        //a row with an empty cell is not saved
                        foreach (GridCell cell in row.Cells)
                        {
                            // Only a null cell or a null Value counts as empty, so a cell holding
                            // an empty string still lets the row through.
                            if (cell == null || cell.Value == null)
                            {
                                isLastRow = true;
                                break;
                            }
                        }

                        //skip a row with an empty cell
                        if (isLastRow) continue;

                        //if this row is a row with values, insert the values in our database
                        int expireDate = GetIdByName(row.Cells[optionsPanel.ExpireDateColumn].Value.ToString());
                        // Both lookups work on the cells' text, and a negative id from either one
                        // skips the row at the next check.
                        int startDate = GetIdByName(row.Cells[optionsPanel.StartDateColumn].Value.ToString());

                        if (expireDate < 0 || startDate < 0) continue;

                        TimeSpan expireTimeAMPM;
                        TimeSpan startTimeAMPM;

                        try
                        {
                            // Expire time comes from nameColumn and start time from
                            // StartTimeColumn. A value that is not a boxed TimeSpan throws on
                            // unboxing, and the catch skips only that row without aborting the
                            // transaction.
                            expireTimeAMPM = (TimeSpan)row.Cells[nameColumn].Value;
                            startTimeAMPM = (TimeSpan)row.Cells[optionsPanel.StartTimeColumn].Value;
                        }
                        catch
                        {
                            continue;
                        }

                        // Each complete row becomes one insert in the same transaction, binding
                        // the user id, the record id, the two looked-up ids and both times as
                        // MySqlDbType.Time.
                        using (var command = new MySqlCommand(BrokerCostForm.DecodeString(1, 12L, 1351614390), ConnectionHolder.Connection))
                        {
                            //Set parameters
                            command.Parameters.Add(new MySqlParameter(ParameterNames.Decode(0, 376851569, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter(FrmDataLogin.Decode(1857193029, 7, typeof(ColumnMappingWizard), 4), MySqlDbType.Int32) { Value = CurrentRecordId });
                            command.Parameters.Add(new MySqlParameter(FormLegend.Decode(7, 14L, null, 539267531), MySqlDbType.Int32) { Value = expireDate });
                            command.Parameters.Add(new MySqlParameter(DecodeString(4, null, 1188767036), MySqlDbType.Int32) { Value = startDate });
                            command.Parameters.Add(new MySqlParameter(ComboItemLookup.Decode(3, 1083010659, 5), MySqlDbType.Time) { Value = expireTimeAMPM });
                            command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(3, 1L, 1351614208), MySqlDbType.Time) { Value = startTimeAMPM });

                            //execute the command and free the resources
                            command.ExecuteNonQuery();
                        }
                    }

                    // Commit happens only after every row has been written. An exception from any
                    // earlier statement, header or child, lands in the catch, and the header
                    // change, the clear and the inserted rows are all rolled back together.
                    transaction.Commit();

                    success = true;
                }
                catch (Exception ex)
                {
                    //rollback using transaction object - it is protected to manage sql exceptions
                    transaction.Rollback();
                    // Restoring the old id keeps the form from pointing at a record whose insert
                    // was just rolled back. For example, a new record given id 57 goes back to 0.
                    CurrentRecordId = previousRecordId;
                    zalneBex.Logger.SymbolManager.Error(ex);
                    // The error is logged and then shown to the user, and the method reports
                    // failure through its return value instead of rethrowing.
                    beeUI.beeDialogs.ShowTaskMessage(Common.ErrorTitle(), ex.ExtendedMessage(), true);
                    success = false;
                }
            }
            // True only when the commit on the path above succeeded.
            return success;
        }
    }
}
