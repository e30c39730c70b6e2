/*
 * Duplicates a security record, with its related data, inside one database transaction on
 * ConnectionHolder.Connection2. DuplicateSecurity checks the connection and the source record,
 * then asks the user for a group caption and a set of option flags through BrokerSelectionForm. It
 * runs a fixed sequence of SQL commands and takes the new row's id from one insert. It copies
 * records and dividends through helpers that return id maps, and each set option flag adds further
 * copy steps. After the commit it reloads the new record; ExecuteForUser fills the user id and new
 * id into statement text for several of these steps.
 */
using calneVo;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


namespace App.Forms {
    internal static partial class DividendWriter {
        #region Public Methods

        /// <summary>
        /// Returns null when a precondition fails, the dialog is cancelled or no new id is
        /// obtained. Otherwise it returns a tuple: the flag tells whether the commit succeeded, and
        /// the record is null if the commit failed or the reload threw.
        /// </summary>
        public static Tuple<bool, SecurityRecord> DuplicateSecurity(SecurityRecord m, Control grid) {

            SecurityRecord newRecord = null;

            if (ConnectionHolder.Connection2 == null) {
                return null;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) {
                return null;
            }
            if (m == null) {
                return null;
            }

            int sourceId = m.Id;
            // An id below 1 is treated as a record that was never saved, so there is nothing to
            // copy.
            if (sourceId < 1) {
                return null;
            }

            string selectedGroups = string.Empty;
            ControlHelper options = null;

            // Any dialog result other than OK returns null before the database is touched.
            using (BrokerSelectionForm formGroups = new BrokerSelectionForm(true)) {
                if (formGroups.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    // The caption is bound to the name parameter of the third command, and an
                    // empty caption aborts at the next check.
                    selectedGroups = formGroups.Caption();
                    options = formGroups.Selection as ControlHelper;
                } else {
                    return null;
                }
            }

            if (string.IsNullOrEmpty(selectedGroups)) {
                return null;
            }
            // If the dialog's selection is not a ControlHelper, a default instance is used, so the
            // option checks below read its default flags.
            if (options == null) {
                options = new ControlHelper();
            }

            bool success = false;
            int newId = -1;

            // Any exception inside the try rolls the transaction back and is logged, which leaves
            // success false.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2)) {
                if (grid != null) {
                    grid.Cursor = Cursors.WaitCursor;
                }
                try {
                    // Both parameters are built once and reused: idParameter is attached to the
                    // second command and to every ExecuteForUser call.
                    MySqlParameter idParameter = new MySqlParameter(StringLookup.GetString(961375270, null, 8, 12L), MySqlDbType.Int32);
                    idParameter.Value = sourceId;
                    MySqlParameter userParameter = new MySqlParameter(StringLookup.GetString(961373805, null, 4, 15L), MySqlDbType.Int32);
                    userParameter.Value = UserInfo.SymbolManagerID;

                    using (MySqlCommand command = new MySqlCommand(StringLookup.GetString(961375256, null, 2, 8L), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                    }

                    using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814562216, 7, 5L, 'Ë'), ConnectionHolder.Connection2)) {
                        command.Parameters.Add(idParameter);
                        command.ExecuteNonQuery();
                    }

                    using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814562046, 8, 2L, '\u0087'), ConnectionHolder.Connection2)) {
                        command.Parameters.Add(userParameter);
                        MySqlParameter nameParameter = new MySqlParameter(StringLookup.GetString(961375550, null, 3, 7L), MySqlDbType.String);
                        nameParameter.Value = selectedGroups;
                        command.Parameters.Add(nameParameter);
                        command.ExecuteNonQuery();
                    }

                    // LastInsertedId is read from this command, so it must stay the insert that
                    // creates the new row, and it must run after the three commands above.
                    using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(9L, 3, 851696609), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                        newId = (int)command.LastInsertedId;
                    }

                    using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814561977, 6, 6L, '0'), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                    }

                    // A result below 1 means no usable row was created, so the whole transaction
                    // is undone and the caller gets null instead of a tuple.
                    if (newId < 1) {
                        transaction.Rollback();
                        return null;
                    }

                    ExecuteForUser(SymbolComboHelper.DecryptString(1814562655, 8, 3L, '['), newId, idParameter);

                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224315875, null, 6), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                    }

                    // The map returned here is passed to the sync and remap helpers in the option
                    // blocks, so it must be built before them.
                    Dictionary<int, int> recordMap = MigrateRecords(sourceId, newId);

                    using (MySqlCommand command = new MySqlCommand(StringLookup.GetString(961375543, null, 2, 11L), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                    }

                    // The dividend map feeds the position, quantity and order helpers in the
                    // option blocks below.
                    Dictionary<int, int> dividendMap = InsertDividends(sourceId, newId);

                    // The flags are independent, so any combination of them may run, always in
                    // this fixed order and always before the closing commands and the commit.
                    if (options.ShowBorder) {
                        ExecuteForUser(SymbolComboHelper.DecryptString(1814562693, 3, 4L, '?'), newId, idParameter);
                    }

                    if (options.UseAnimation) {
                        ExecuteForUser(ColumnReader.DecodeText('®', 2, 1455501031, 4), newId, idParameter);
                        SyncRecords(recordMap);
                        SyncPositionCounts(dividendMap);
                    }

                    if (options.AllowResize) {
                        ExecuteForUser(ColumnReader.DecodeText('Ø', 15, 1455499724, 8), newId, idParameter);
                        RemapLinkedIdsFirst(recordMap);
                        RefreshQuantities(dividendMap);
                    }

                    if (options.ShowHints) {
                        ExecuteForUser(ColumnReader.DecodeText('¾', 4, 1455499592, 1), newId, idParameter);
                        RemapLinkedIdsSecond(recordMap);
                        LoadPositions(dividendMap);
                    }

                    if (options.EnableHover) {
                        ExecuteForUser(ColumnReader.DecodeText('º', 13, 1455499302, 2), newId, idParameter);
                        SyncRecords2(recordMap);
                        LoadOrders(dividendMap);
                    }

                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224315813, null, 5), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                    }

                    using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(8L, 6, 851696296), ConnectionHolder.Connection2)) {
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    // Success is set only after Commit returns, so a failed commit still reports
                    // false.
                    success = true;
                } catch (Exception ex) {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            // The reload runs after the transaction is disposed. If it throws, the error is
            // logged, success stays true and the returned record is null.
            try {
                if (success) {
                    newRecord = LoadRecord(newId) as SecurityRecord;
                }
            } catch (Exception ex) {
                zalneBex.Logger.SymbolManager.Error(ex);
            } finally {
                // The finally block restores the grid's cursor on both the reload path and the
                // failure path.
                if (grid != null) {
                    grid.Cursor = Cursors.Default;
                }
            }

            return new Tuple<bool, SecurityRecord>(success, newRecord);
        }

        #endregion Public Methods

        /// <summary>
        /// string.Format replaces {0} with the current user's SymbolManagerID and {1} with newId.
        /// For example, a user id of 7 and a newId of 42 put "7" and "42" into the text.
        /// idParameter is also attached, so the text may refer to the source id by its parameter
        /// name.
        /// </summary>
        private static void ExecuteForUser(string format, int newId, MySqlParameter idParameter) {
            string query = string.Format(format, UserInfo.SymbolManagerID.ToString(), newId.ToString());
            using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2)) {
                command.Parameters.Add(idParameter);
                command.ExecuteNonQuery();
            }
        }
    }
}
