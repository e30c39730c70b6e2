/*
 * Lists broker entries from the database in a read-only grid and lets the user add, edit, delete,
 * copy and take ownership of them. Every action first picks the selected row through
 * GetSelectedRow, checks the shared connection, and after a change that succeeds calls LoadGrid to
 * rebuild the grid from the database. Each row keeps its owner id in its Tag. The edit and delete
 * checks read that id, and so does the cell-style handler that shows owned rows in bold.
 * Administrators take other query and delete paths from other users, and only they see the
 * ownership button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed partial class BrokerGridForm : MetroForm
    {
        public BrokerGridForm()
        {
            // The helper must exist before InitializeComponent runs, because the designer code
            // assigns the grid, the name column and three buttons straight into its members and
            // would fail on a null reference otherwise.
            gridControls = new ControlBinder.GridControlSet();
            InitializeComponent();
            // The icon path is the application base directory joined with two fixed fragments. If
            // the file is not there, the form keeps its default icon and no error is raised.
            string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(BrokerGridPanel.KindFilter), 1750130654), PurchaseOrderPanel.ReadTableString(15, 3, typeof(ScheduleEntry), 1009689201));
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }
            // The ownership button is wired to TakeOwnershipButton_Click, so only administrators
            // can reach that action from the toolbar.
            gridControls.ClearButton.Visible = FlagHelper.IsAdministrator();
            gridControls.TargetGrid.Font = Font;
            // Single-row, whole-row selection is what GetSelectedRow and the double-click handler
            // rely on. Selecting one row replaces any earlier selection.
            gridControls.TargetGrid.PrimaryGrid.MultiSelect = false;
            gridControls.TargetGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            gridControls.TargetGrid.CellDoubleClick += Grid_CellDoubleClick;
            gridControls.TargetGrid.GetCellStyle += Grid_GetCellStyle;
            // The first load passes false because there is no cached data to clear yet. Later
            // reloads after a change pass true.
            LoadGrid(false);
        }

        /// <summary>
        /// Rebuilds every grid row from the database. When the connection is null or not open, the
        /// method returns and leaves the current rows as they are.
        /// </summary>
        private void LoadGrid(bool resetCache = true)
        {
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (resetCache)
            {
                // The shared combo-editor cache is cleared only when asked, so other editors pick
                // up changed entries on their next use.
                ComboCellEditor.ResetCache2();
            }
            GridPanel primaryGrid = gridControls.TargetGrid.PrimaryGrid;
            // BeginDataUpdate and EndDataUpdate hold back redrawing while rows are cleared and
            // added. EndDataUpdate sits in the finally block so the grid is released even when the
            // query throws.
            primaryGrid.BeginDataUpdate();
            try
            {
                primaryGrid.Rows.Clear();
                bool showAll = FlagHelper.IsAdministrator();
                // Administrators get a query with no parameter. Other users get a different query
                // with one integer parameter bound to their own user id.
                string sql = showAll
                    ? CommissionForm.DecodeText(14, 'ó', 659077759, 0)
                    : LegendForm.DecodeString(174628228, 2, null);
                using (var command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                {
                    if (!showAll)
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                    }
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            int ownerId = reader.GetInt32(1);
                            // Columns 0 and 1 of each result row are the entry id and the owner
                            // id. The owner goes into the row Tag rather than into a cell, and the
                            // remaining values are read as string, string and int.
                            object[] values = { id, reader.GetString(2), reader.GetString(3), reader.GetInt32(4) };
                            // The stored time-zone id is replaced by its display name. An id that
                            // Windows does not know throws, which the catch below logs, and the
                            // load stops at that row while the rows added before it stay.
                            values[2] = TimeZoneInfo.FindSystemTimeZoneById(values[2].ToString()).DisplayName;
                            var row = new GridRow(values) { Tag = ownerId };
                            primaryGrid.Rows.Add(row);
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                primaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Returns the first selected row with an id above zero, or null. A null or empty id
        /// converts to 0, so such a row is skipped.
        /// </summary>
        private GridRow GetSelectedRow()
        {
            foreach (GridElement element in gridControls.TargetGrid.GetSelectedRows())
            {
                var row = (GridRow)element;
                if (row != null && Convert.ToInt32(row.Cells[idColumn].Value) > 0)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts the records in the named table that refer to the given id. The table name is
        /// joined between two fixed SQL fragments, and the id goes in as a parameter. The method
        /// returns 0 when there is no open connection or the query returns no row.
        /// </summary>
        private int CountReferences(string tableName, int id)
        {
            if (ConnectionHolder.Connection2 == null)
            {
                return 0;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return 0;
            }
            int count = 0;
            using (var command = new MySqlCommand(string.Concat(CommissionForm.DecodeText(4, '\u0085', 659078112, 3), tableName, CommissionForm.DecodeText(30, 'M', 659077543, 2)), ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(SymbolManager2.Properties.Resources), 1750130642), MySqlDbType.Int32) { Value = id });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        count = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }
            return count;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (var form = new ContractIdWizardForm())
            {
                // An index of -1 opens the wizard for a new entry. The edit handler passes a real
                // id here instead.
                form.SelectedIndex = -1;
                form.LoadData();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The grid is reloaded only after OK. A cancelled dialog leaves the grid
                    // untouched.
                    Cursor = Cursors.WaitCursor;
                    LoadGrid(true);
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Also runs on a double-click of a row. A user who is not an administrator may edit only
        /// rows whose Tag equals their own user id; for anyone else an error dialog is shown.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }
            // This is a direct unboxing cast of the id cell, while the other handlers use
            // Convert.ToInt32.
            int id = (int)row.Cells[idColumn].Value;
            int ownerId = (int)row.Tag;
            if (!FlagHelper.IsAdministrator() && ownerId != UserInfo.SymbolManagerID)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), SymbolManager2.Resources.Forms.Common.NotOwnerMessage(), true, (IWin32Window)null);
                return;
            }
            using (var form = new ContractIdWizardForm())
            {
                form.SelectedIndex = id;
                form.LoadData();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    LoadGrid(true);
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The delete goes ahead only after the ownership check, a check that nothing refers to the
        /// entry, and a confirmation. Each check returns early if it is not met.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }
            int id = Convert.ToInt32(row.Cells[idColumn].Value);
            int ownerId = (int)row.Tag;
            if (!FlagHelper.IsAdministrator() && ownerId != UserInfo.SymbolManagerID)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), SymbolManager2.Resources.Forms.Common.NotOwnerMessage(), true, (IWin32Window)null);
                return;
            }
            string name = row.Cells[gridControls.TargetColumn].Value as string;
            // References from three tables are added together. For example, counts of 2, 0 and 1
            // give a usage of 3, which is reported with the entry name, and nothing is deleted.
            int usage = CountReferences(LegendForm.DecodeStringAlt(15L, 22, 7, 1476783184), id)
                + CountReferences(CommissionForm.DecodeText(30, 'Ì', 659078007, 2), id)
                + CountReferences(LegendForm.DecodeStringAlt(8L, 29, 6, 1476783172), id);
            if (usage > 0)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.FormMarkets.InUseCaption(), string.Format(SymbolManager2.Resources.Forms.FormMarkets.InUseFormat(), name, usage), true, (IWin32Window)null);
                return;
            }
            int answer = beeDialogs.ShowTaskMessage(
                SymbolManager2.Resources.Forms.Common.DeleteCaption(),
                string.Format(SymbolManager2.Resources.Forms.FormMarkets.DeleteConfirmFormat(), name),
                new[] { SymbolManager2.Resources.Forms.Common.YesText(), SymbolManager2.Resources.Forms.Common.NoText() },
                (IWin32Window)null,
                LegendForm.DecodeStringAlt(0L, 12, 8, 1476781553),
                LegendForm.DecodeStringAlt(12L, 25, 1, 1476781560),
                false,
                LegendForm.DecodeStringAlt(0L, 16, 4, 1476781565));
            // Only a result of 100 from the three-choice message box lets the deletion continue.
            // Any other result returns without deleting.
            if (answer != 100)
            {
                return;
            }
            bool deleted = false;
            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    // Administrators delete by id alone. Other users run a different statement
                    // that also binds their own user id.
                    if (FlagHelper.IsAdministrator())
                    {
                        using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.FormSectors.DecodeText(1, null, typeof(LookupEntry.Item), 1750126667), ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(7, null, typeof(SymbolManager2.CtlSecurityDetailsVirtual), 1750130647), MySqlDbType.Int32) { Value = id });
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (var command = new MySqlCommand(BrokersForm.DecodeLookupString(3, 509994695, null), ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(LogCategories), 1750130646), MySqlDbType.Int32) { Value = id });
                            command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                    deleted = true;
                    // The shared flag is set only after the commit, so other parts of the program
                    // see a change only when one was actually saved.
                    ConnectionHolder.DataChanged = true;
                }
                catch (Exception ex)
                {
                    // On failure the transaction is rolled back, the error is logged and shown,
                    // and the grid is not reloaded.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ErrorCaption(), calneVo.Extensions.ExtendedMessage(ex, -1), true, (IWin32Window)null);
                    return;
                }
            }
            if (deleted)
            {
                Cursor = Cursors.WaitCursor;
                LoadGrid(true);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gives the selected entry to the current user. Two update statements, each bound to the
        /// user id and the entry id, run in one transaction, so both apply or neither does.
        /// </summary>
        private void TakeOwnershipButton_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }
            int id = Convert.ToInt32(row.Cells[idColumn].Value);
            if (id < 1)
            {
                return;
            }
            // When writing is not allowed, the method returns without any message.
            if (!ConnectionHolder.CanWrite())
            {
                return;
            }
            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (var command = new MySqlCommand(LegendForm.DecodeString(174628290, 1, null), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(3, null, typeof(LogCategories), 1750130643), MySqlDbType.Int32) { Value = id });
                        command.ExecuteNonQuery();
                    }
                    using (var command = new MySqlCommand(LegendForm.DecodeString(174628339, 0, null), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(SymbolManager2.Resources.Forms.FuturesPanel), 1750130642), MySqlDbType.Int32) { Value = id });
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    ComboCellEditor.ResetCache2();
                    // After the commit only this row is updated in place, not reloaded. The new
                    // Tag and the style invalidation make Grid_GetCellStyle redraw the row with
                    // the current user as owner.
                    row.Tag = UserInfo.SymbolManagerID;
                    row.InvalidateCellStyle();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // A failed ownership change is rolled back and logged, but the user gets no
                    // dialog.
                    Logger.SymbolManager.Error(ex);
                }
            }
        }

        /// <summary>
        /// Copies the selected entry, with its schedule rows, to a new entry that has a name the
        /// user enters and belongs to the current user. The whole copy runs in one transaction, so
        /// a failure partway leaves nothing behind.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }
            int id = Convert.ToInt32(row.Cells[idColumn].Value);
            if (id < 1)
            {
                return;
            }
            string newName = string.Empty;
            using (var form = new BrokersForm(false))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    newName = form.Title();
                }
            }
            // A cancelled dialog or an empty name ends the copy before any database work starts.
            if (string.IsNullOrEmpty(newName))
            {
                return;
            }
            bool copied = false;
            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    string sql;
                    MySqlParameter ownerParameter = null;
                    // The check for an existing name has two forms. The administrator query binds
                    // only the name, and the other query also binds the user id.
                    if (FlagHelper.IsAdministrator())
                    {
                        sql = CommissionForm.DecodeText(21, '\u0003', 659077563, 6);
                    }
                    else
                    {
                        sql = SymbolManager2.Resources.Forms.FormSectors.DecodeText(3, null, typeof(DataGridPanel.ColumnId), 1750126701);
                        ownerParameter = new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID };
                    }
                    long existing;
                    using (var command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        if (ownerParameter != null)
                        {
                            command.Parameters.Add(ownerParameter);
                        }
                        command.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(1, 509994028, null), MySqlDbType.String) { Value = newName });
                        // ExecuteScalar is cast to long, which holds a count. Any value above zero
                        // means the name is taken.
                        existing = (long)command.ExecuteScalar();
                    }
                    if (existing > 0)
                    {
                        // The transaction is rolled back here and its own error is shown, so the
                        // "copy failed" dialog at the end is not reached.
                        transaction.Rollback();
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.CopyCaption(), SymbolManager2.Resources.Forms.Common.NameExistsMessage(), true, (IWin32Window)null);
                        return;
                    }

                    // The time zone and count are read from the source entry. If it has no row,
                    // the copy gets an empty time zone and a count of 0.
                    string timeZone = string.Empty;
                    int count = 0;
                    using (var command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(2, 7, typeof(ComboCellEditor), 1009692764), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(SymbolSettingsForm), 1750130648), MySqlDbType.Int32) { Value = id });
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                timeZone = reader.GetString(0);
                                count = reader.GetInt32(1);
                            }
                            reader.Close();
                        }
                    }

                    int newId = -1;
                    using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.FormSectors.DecodeText(0, null, typeof(LegendLoader.GridButtonEditor), 1750126540), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625495, 3, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        command.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(0, 509994029, null), MySqlDbType.String) { Value = newName });
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174626501, 2, null), MySqlDbType.String) { Value = timeZone });
                        command.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(5, '\u001D', 659077631, 3), MySqlDbType.Int32) { Value = count });
                        command.ExecuteNonQuery();
                        // LastInsertedId is the id the database assigned to the new entry. The
                        // schedule rows are inserted under that id.
                        newId = (int)command.LastInsertedId;
                    }
                    // An id below 1 rolls back and returns without showing any message.
                    if (newId < 1)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // Every schedule row is read into memory before any inserts. The MySQL
                    // connector allows only one open reader per connection, so inserting while
                    // this reader is still open would fail.
                    var entries = new List<ScheduleEntry>();
                    using (var command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(13, 3, typeof(DataGridPanel.ColumnId), 1009692685), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(ResourceTypeMarker), 1750130648), MySqlDbType.Int32) { Value = id });
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Columns 3 to 6 are read. Dates stored as text go through
                                // ParseDate, so a value that cannot be parsed becomes the current
                                // time instead of throwing.
                                var entry = new ScheduleEntry
                                {
                                    Number = reader.GetInt32(3),
                                    StartDate = ParseDate(reader.GetString(4)),
                                    Quantity = reader.GetInt32(5),
                                    EndDate = ParseDate(reader.GetString(6))
                                };
                                entries.Add(entry);
                            }
                            reader.Close();
                        }
                    }

                    foreach (ScheduleEntry entry in entries)
                    {
                        // Each copied row keeps its number, dates and quantity. It is bound to the
                        // current user and the new entry id, and the dates are written back as
                        // text in a fixed format.
                        using (var command = new MySqlCommand(LegendForm.DecodeStringAlt(10L, 19, 1, 1476784793), ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(27, 'ñ', 659078436, 5), MySqlDbType.Int32) { Value = newId });
                            command.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(0, 509994513, null), MySqlDbType.Int32) { Value = entry.Number });
                            command.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(3, '\u001C', 659077582, 8), MySqlDbType.String) { Value = entry.StartDate.ToString(PurchaseOrderPanel.ReadTableString(9, 4, typeof(StringHelpers), 1009692728)) });
                            command.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(14, 4, typeof(FormatAnchor), 1009692877), MySqlDbType.Int32) { Value = entry.Quantity });
                            command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174628140, 7, null), MySqlDbType.String) { Value = entry.EndDate.ToString(PurchaseOrderPanel.ReadTableString(13, 8, typeof(ComboUpdater), 1009692724)) });
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                    copied = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            // Reached after an exception that was rolled back and logged. The user is then told
            // the copy failed.
            if (!copied)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.CopyCaption(), SymbolManager2.Resources.Forms.Common.CopyFailedMessage(), true, (IWin32Window)null);
                return;
            }
            Cursor = Cursors.WaitCursor;
            LoadGrid(true);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Turns stored date text into a DateTime. It tries each fixed format exactly with the
        /// invariant culture, then a general parse with the current culture, and as a last resort
        /// returns the current time. For example, text that matches none of them, such as "abc",
        /// gives DateTime.Now, so the row is still copied with today's date.
        /// </summary>
        private static DateTime ParseDate(string text)
        {
            string[] formats =
            {
                BrokersForm.DecodeLookupString(5, 509994503, null),
                BrokersForm.DecodeLookupString(6, 509994602, text),
                PurchaseOrderPanel.ReadTableString(10, 0, typeof(SymbolManager2.Editors.FormIBContractID), 1009692732),
                BrokersForm.DecodeLookupString(1, 509994586, null),
                BrokersForm.DecodeLookupString(7, 509994580, text),
                BrokersForm.DecodeLookupString(0, 509999549, text),
                BrokersForm.DecodeLookupString(2, 509999530, null),
                BrokersForm.DecodeLookupString(5, 509999514, null)
            };
            for (int i = 0; i < formats.Length; i++)
            {
                DateTime exact;
                if (DateTime.TryParseExact(text, formats[i], CultureInfo.InvariantCulture, DateTimeStyles.None, out exact))
                {
                    return exact;
                }
            }
            DateTime parsed;
            if (DateTime.TryParse(text, out parsed))
            {
                return parsed;
            }
            return DateTime.Now;
        }

        private void Grid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
            {
                return;
            }
            // Selecting the clicked row first lets EditButton_Click find it through
            // GetSelectedRow. Because MultiSelect is off, this selection replaces any other.
            e.GridCell.GridRow.IsSelected = true;
            EditButton_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Shows rows in bold according to who owns them. For an administrator, rows owned by
        /// someone else are bold. For other users, their own rows are bold.
        /// </summary>
        private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.Style == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridRow.Tag == null)
            {
                return;
            }
            int ownerId = -1;
            try
            {
                // The Tag is unboxed as an int. Any other type falls back to -1, which never
                // equals a real user id in the checks below.
                ownerId = (int)e.GridCell.GridRow.Tag;
            }
            catch
            {
                ownerId = -1;
            }
            if (FlagHelper.IsAdministrator())
            {
                if (ownerId != UserInfo.SymbolManagerID)
                {
                    e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
                }
            }
            else if (ownerId == UserInfo.SymbolManagerID)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
            }
        }

        /// <summary>
        /// Holds one schedule row between reading it from the source entry and inserting it under
        /// the copy.
        /// </summary>
        private sealed class ScheduleEntry
        {
            public int Number;
            public DateTime StartDate;
            public int Quantity;
            public DateTime EndDate;
        }
    }
}
