/*
 * Shows a modal dialog with a read-only grid of records from the primary MySQL connection, and
 * lets the user create, edit, delete, duplicate and take ownership of them. LoadData fills the
 * grid, putting each record id in the hidden id column and the owner id in the row's Tag. The
 * handlers that act on an existing record get the row through GetSelectedRow and use those two
 * values for access checks and SQL parameters. Writes run in a POTransaction on the shared
 * AppSettings.ConnectionPrimary. Successful create, edit, delete and duplicate then call
 * LoadData(true), while take-ownership updates the row in place.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed partial class DataGridForm : MetroForm
    {
        /// <summary>
        /// Builds the designer controls, applies an optional icon, sets up row selection and grid
        /// events, then loads the first set of rows.
        /// </summary>
        public DataGridForm()
        {
            InitializeComponent();

            // The icon path is the application base directory joined with two path segments; the
            // icon is only loaded when the file exists, so a missing file keeps the designer icon
            // instead of throwing.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(7, 11L, 1083098816), SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219370, 'U', 0));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            // The take-ownership button is shown or hidden once, here, from the IsAccessAllowed
            // result; it is not re-evaluated later.
            this.buttonTakeOwnership.Visible = BrokerAssignmentForm.IsAccessAllowed(835, 834);

            // Copies the form font to the grid so grid text matches the rest of the dialog.
            grid.Font = this.Font;

            // Single whole-row selection lets GetSelectedRow return the first qualifying selected
            // row as the user's choice.
            grid.PrimaryGrid.MultiSelect = false;
            grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            // Double-click routes to the modify path; GetCellStyle applies ownership bolding
            // whenever the grid asks for a cell style.
            grid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(Grid_CellDoubleClick);
            grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(Grid_GetCellStyle);

            // The first load passes false so the ComboEditHelper cache is left alone; reloads
            // after a change pass true.
            LoadData(false);
        }
        #region Private Methods

        /// <summary>
        /// Rebuilds every grid row from the database. With a null or closed connection it returns
        /// before touching the grid, so existing rows stay on screen.
        /// </summary>
        private void LoadData(bool clearCache = true)
        {
            if ((AppSettings.ConnectionPrimary == null) || (AppSettings.ConnectionPrimary.State != ConnectionState.Open))
            {
                return;
            }

            // Clears the ComboEditHelper cache before re-reading, so later lookups through that
            // cache see the changed data.
            if (clearCache)
            {
                ComboEditHelper.ClearCache4();
            }

            // BeginDataUpdate is paired with EndDataUpdate in the finally block, so the grid
            // leaves update mode even when a query or time zone lookup throws.
            grid.PrimaryGrid.BeginDataUpdate();

            try
            {
                // Rows are cleared before querying, so if an exception occurs part-way the grid
                // keeps only the rows added before it.
                grid.PrimaryGrid.Rows.Clear();

                // The IsAccessAllowed result chooses the query: one without parameters, or one
                // bound to a single value from ComboBoxHelpers.ComputeChecksum. Both branches read
                // the same column layout.
                if (BrokerAssignmentForm.IsAccessAllowed(651, 650))
                {
                    using (MySqlCommand command = new MySqlCommand(CtlSecurityDetailsVirtual.DecodeString(2069679632, 3, 19, 0), AppSettings.ConnectionPrimary))
                    {
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Column 0 is the record id and column 1 the owner id; the owner
                                // id is kept out of the visible cells and stored in the row Tag.
                                int id = reader.GetInt32(0);
                                int ownerId = reader.GetInt32(1);
                                // The values array holds id, the text from column 2, the text from
                                // column 3 and the int from column 4.
                                object[] values = new object[] { id, reader.GetString(2), reader.GetString(3), reader.GetInt32(4) };
                                // Replaces the stored time zone id with its display name for the
                                // time zone column. FindSystemTimeZoneById throws for an id
                                // unknown on this machine; that exception reaches the catch below
                                // and stops the load at that row.
                                values[2] = TimeZoneInfo.FindSystemTimeZoneById(values[2].ToString()).DisplayName;
                                // Tag holds a boxed int, which the modify, delete and style
                                // handlers cast back with (int).
                                grid.PrimaryGrid.Rows.Add(new GridRow(values) { Tag = ownerId });
                            }

                            reader.Close();
                        }
                    }
                }
                else
                {
                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235224790, '±', 7), AppSettings.ConnectionPrimary))
                    {
                        // The single Int32 parameter takes its value from
                        // ComboBoxHelpers.ComputeChecksum(977, 1009).
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219373, '\u001C', 8), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(977, 1009) });

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int id = reader.GetInt32(0);
                                int ownerId = reader.GetInt32(1);
                                object[] values = new object[] { id, reader.GetString(2), reader.GetString(3), reader.GetInt32(4) };
                                values[2] = TimeZoneInfo.FindSystemTimeZoneById(values[2].ToString()).DisplayName;
                                grid.PrimaryGrid.Rows.Add(new GridRow(values) { Tag = ownerId });
                            }

                            reader.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Load failures are only logged; the user sees an empty or partly filled grid and
                // no message.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Walks the selected elements, ignores anything that is not a GridRow and any row whose id
        /// cell converts to 0 or less (a null value converts to 0). Returns null when nothing
        /// qualifies, and every caller stops in that case.
        /// </summary>
        private GridRow GetSelectedRow()
        {
            foreach (GridElement element in grid.PrimaryGrid.GetSelectedRows())
            {
                GridRow row = element as GridRow;
                if ((row != null) && (Convert.ToInt32(row.Cells[this.columnId].Value) > 0))
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns how many rows in the given table reference the id. Returns 0 when the connection
        /// is null or closed, and 0 when the query yields no row.
        /// </summary>
        private int CountReferences(string tableName, int id)
        {
            if ((AppSettings.ConnectionPrimary == null) || (AppSettings.ConnectionPrimary.State != ConnectionState.Open))
            {
                return 0;
            }

            int count = 0;
            // The command text is the table name placed between a fixed prefix and suffix; the id
            // is bound as a parameter.
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormCurrencies.ConcatKey(ComboBoxHelpers.GetCachedString('Õ', 2, 1185771342, null), tableName, CtlSecurityDetailsVirtual.DecodeString(2069679658, 3, 17, 0), 563, 592), AppSettings.ConnectionPrimary))
            {
                command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 9L, 1083098738), MySqlDbType.Int32) { Value = id });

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

        /// <summary>
        /// Opens the wizard with SelectedIndex -1; the modify handler passes the record id instead.
        /// The grid is reloaded only when the wizard returns OK.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            using (DataFeedWizardForm2 form = new DataFeedWizardForm2())
            {
                form.SelectedIndex = -1;
                form.LoadSettings();

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The wait cursor covers only the reload after the wizard closes.
                    this.Cursor = Cursors.WaitCursor;

                    LoadData(true);

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Opens the wizard for the selected record, after an ownership check.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }

            // Unlike delete and duplicate, the id and owner id are unboxed with a direct (int)
            // cast.
            int id = (int)row.Cells[this.columnId].Value;
            int ownerId = (int)row.Tag;

            // Without the access right, editing is refused unless the row owner equals the
            // ComputeChecksum value, and a message is shown; with the access right, any row can be
            // edited.
            if (!BrokerAssignmentForm.IsAccessAllowed(142, 143) && (ownerId != ComboBoxHelpers.ComputeChecksum(202, 234)))
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText43(), SymbolManager2.Resources.Forms.Common.ResourceText42(), true, null, 'ʱ', 728);
                return;
            }

            using (DataFeedWizardForm2 form = new DataFeedWizardForm2())
            {
                // The record id is passed as SelectedIndex before LoadSettings, so the wizard's
                // settings are loaded for that record.
                form.SelectedIndex = id;
                form.LoadSettings();

                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    LoadData(true);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Deletes the selected record. Each step can stop early, in this order: connection check,
        /// selection, ownership check, reference check, user confirmation, then the transaction.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if ((AppSettings.ConnectionPrimary == null) || (AppSettings.ConnectionPrimary.State != ConnectionState.Open))
            {
                return;
            }

            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }

            int id = Convert.ToInt32(row.Cells[this.columnId].Value);
            int ownerId = (int)row.Tag;

            // Same ownership rule as modify: without the access right, only rows whose owner
            // equals the ComputeChecksum value pass.
            if (!BrokerAssignmentForm.IsAccessAllowed(348, 349) && (ownerId != ComboBoxHelpers.ComputeChecksum(699, 667)))
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText43(), SymbolManager2.Resources.Forms.Common.ResourceText42(), true, null, 'É', 160);
                return;
            }

            // The name is read only for the messages below; a non-string cell value gives null.
            string name = row.Cells[this.columnName].Value as string;

            // Adds the reference counts from three tables. For example counts 2, 0 and 1 give 3,
            // so the delete is refused and the message reports the name and 3.
            int referenceCount = CountReferences(BrokerCostsWizardForm.DecodeString(1329791849, 'j', 1), id) + CountReferences(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235223408, 'º', 8), id) + CountReferences(MainForm2.DecodeString(null, 27, 1025423056, 8), id);
            if (referenceCount > 0)
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.FormMarkets.GetCaption(), FileBrowserForm.FormatText<object, object, string>(SymbolManager2.Resources.Forms.FormMarkets.GetLabel(), name, referenceCount, 'À', 159), true, null, '\u0082', 232);
                return;
            }

            // Asks for confirmation with two choices; only a result of 100 goes on, and any other
            // result, including closing the dialog, cancels.
            if (DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                SymbolManager2.Resources.Forms.Common.ResourceText31(),
                string.Format(SymbolManager2.Resources.Forms.FormMarkets.GetMessage(), name),
                new string[] { SymbolManager2.Resources.Forms.Common.ResourceText51(), SymbolManager2.Resources.Forms.Common.ResourceText40() },
                null,
                DataManagerExt.ResolveText(6, 6, null, 62028509),
                DataManagerExt.ResolveText(2, 13, null, 62028505),
                false,
                DataManagerExt.ResolveText(2, 7, null, 62028505),
                '\r', 24) != 100)
            {
                return;
            }

            // The flag lets the reload run after the transaction's using block has been disposed.
            bool deleted = false;

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    // With the access right the delete is bound to the id alone; otherwise
                    // UserInfo.SymbolManagerID is bound as a second parameter.
                    if (BrokerAssignmentForm.IsAccessAllowed(950, 951))
                    {
                        using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235224600, 'þ', 2), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 9L, 1083098740), MySqlDbType.Int32) { Value = id });
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235224608, 'q', 6), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 0L, 1083098737), MySqlDbType.Int32) { Value = id });
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, '!', 6), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();

                    deleted = true;

                    // AppSettings.IsInitialized is set to true only after a successful commit.
                    AppSettings.IsInitialized = true;
                }
                catch (Exception ex)
                {
                    // On failure the transaction is rolled back, the error is logged and shown
                    // with its extended message, and the method returns without reloading.
                    transaction.Rollback();

                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ResourceText35(), calneVo.Extensions.ExtendedMessage(ex, -1), true, (IWin32Window)null);
                    return;
                }
            }

            if (deleted)
            {
                this.Cursor = Cursors.WaitCursor;
                LoadData(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gives the selected record a new owner through two commands in one transaction. Both are
        /// bound to the record id and a value from ComboBoxHelpers.ComputeChecksum.
        /// </summary>
        private void buttonTakeOwnership_Click(object sender, EventArgs e)
        {
            if ((AppSettings.ConnectionPrimary == null) || (AppSettings.ConnectionPrimary.State != ConnectionState.Open))
            {
                return;
            }

            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }

            int id = Convert.ToInt32(row.Cells[this.columnId].Value);
            if (id < 1)
            {
                return;
            }

            // Goes on only when AppSettings.ConfirmDialogAccepted returns true.
            if (!AppSettings.ConfirmDialogAccepted())
            {
                return;
            }

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 14, 1025420426, 4), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, '\u009E', 6), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(895, 863) });
                        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 10L, 1083098739), MySqlDbType.Int32) { Value = id });
                        command.ExecuteNonQuery();
                    }

                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235224694, '\u0008', 5), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, '²', 6), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(478, 510) });
                        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 9L, 1083098739), MySqlDbType.Int32) { Value = id });
                        command.ExecuteNonQuery();
                    }

                    // Commits both commands together; the cache is cleared only after a successful
                    // commit.
                    transaction.Commit();
                    ComboEditHelper.ClearCache4();

                    // Instead of reloading, the row Tag becomes UserInfo.SymbolManagerID and its
                    // style is invalidated, so Grid_GetCellStyle recomputes the bolding for the
                    // new owner.
                    row.Tag = UserInfo.SymbolManagerID;
                    row.InvalidateCellStyle();
                }
                catch (Exception ex)
                {
                    // Errors roll back both commands and are only logged; the row keeps its old
                    // Tag and the user gets no message.
                    transaction.Rollback();

                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }
        }

        /// <summary>
        /// Copies the selected record under a new name, together with its schedule rows, in one
        /// transaction: name check, read source, insert the new record, read and re-insert the
        /// schedule rows, commit.
        /// </summary>
        private void buttonDuplicate_Click(object sender, EventArgs e)
        {
            if ((AppSettings.ConnectionPrimary == null) || (AppSettings.ConnectionPrimary.State != ConnectionState.Open))
            {
                return;
            }

            GridRow row = GetSelectedRow();
            if (row == null)
            {
                return;
            }

            int id = Convert.ToInt32(row.Cells[this.columnId].Value);
            if (id < 1)
            {
                return;
            }

            // newName stays empty when the name dialog is cancelled, so the empty-text check below
            // ends the method.
            string newName = string.Empty;
            using (BrokerSelectionForm form = new BrokerSelectionForm(false))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    newName = form.GetFilterText();
                }
            }

            if (OptionChainForm2.IsEmptyText(newName, 438, 'ǰ'))
            {
                return;
            }

            bool copied = false;

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    string checkQuery = string.Empty;
                    // Stays null in the privileged branch, so that check query gets only the name
                    // parameter.
                    MySqlParameter ownerParameter = null;

                    if (BrokerAssignmentForm.IsAccessAllowed(149, 148))
                    {
                        checkQuery = DataManagerExt.ResolveText(4, 7, null, 62025023);
                    }
                    else
                    {
                        checkQuery = DataManagerExt.ResolveText(7, 0, null, 62025215);
                        ownerParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, 'w', 1), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(361, 329) };
                    }

                    long existing = 0;
                    using (MySqlCommand command = new MySqlCommand(checkQuery, AppSettings.ConnectionPrimary))
                    {
                        if (ownerParameter != null)
                        {
                            command.Parameters.Add(ownerParameter);
                        }

                        command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 21, 1025421324, 2), MySqlDbType.String) { Value = newName });
                        // A null scalar converts to 0 and counts as no existing record with that
                        // name.
                        existing = Convert.ToInt64(command.ExecuteScalar());
                    }

                    // A taken name rolls back, shows its own message and returns, which skips the
                    // generic error dialog at the end.
                    if (existing > 0)
                    {
                        transaction.Rollback();
                        SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText26(), true, null, '͡', 779);
                        return;
                    }

                    // If the source row is not found, an empty text and 0 are inserted for the new
                    // record.
                    string sourceText = string.Empty;
                    int sourceValue = 0;
                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235221385, '\u0001', 2), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 7L, 1083098743), MySqlDbType.Int32) { Value = id });

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                sourceText = reader.GetString(0);
                                sourceValue = reader.GetInt32(1);
                            }

                            reader.Close();
                        }
                    }

                    int newId = -1;
                    using (MySqlCommand command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329792306, 'H', 7), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, 'ä', 6), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(808, 776) });
                        command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 21, 1025421324, 2), MySqlDbType.String) { Value = newName });
                        command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 23, 1025424173, 8), MySqlDbType.String) { Value = sourceText });
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235224519, '\u0010', 7), MySqlDbType.Int32) { Value = sourceValue });
                        command.ExecuteNonQuery();

                        // LastInsertedId is read right after the insert on the same connection; a
                        // value below 1 rolls back and returns with no message.
                        newId = (int)command.LastInsertedId;
                    }

                    if (newId < 1)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // Schedule rows are read into a list first because the reader must be closed
                    // before other commands run on the same connection.
                    List<ScheduleEntry> entries = new List<ScheduleEntry>();
                    using (MySqlCommand command = new MySqlCommand(CtlSecurityDetailsVirtual.DecodeString(2069679829, 16, 0, 7), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 0L, 1083098742), MySqlDbType.Int32) { Value = id });

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Columns 3 to 6 hold code, start text, sequence and end text; the
                                // date texts go through ParseDate.
                                entries.Add(new ScheduleEntry()
                                {
                                    Code = reader.GetInt32(3),
                                    StartDate = ParseDate(reader.GetString(4)),
                                    Sequence = reader.GetInt32(5),
                                    EndDate = ParseDate(reader.GetString(6))
                                });
                            }

                            reader.Close();
                        }
                    }

                    foreach (ScheduleEntry entry in entries)
                    {
                        // Each copy is written with UserInfo.SymbolManagerID and newId, keeps the
                        // source code and sequence, and has its dates written back as text in a
                        // fixed format.
                        using (MySqlCommand command = new MySqlCommand(DataManagerExt.ResolveText(0, 12, null, 62025110), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219367, '&', 2), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217614, '¨', 5), MySqlDbType.Int32) { Value = newId });
                            command.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(5, 7, null, 62025457), MySqlDbType.Int32) { Value = entry.Code });
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 13L, 1083104932), MySqlDbType.String) { Value = entry.StartDate.ToString(CtlSecurityDetailsVirtual.DecodeString(2069679850, 8, 4, 6)) });
                            command.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(6, 1, null, 62025445), MySqlDbType.Int32) { Value = entry.Sequence });
                            command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 8L, 1083104948), MySqlDbType.String) { Value = entry.EndDate.ToString(CtlSecurityDetailsVirtual.DecodeString(2069679852, 7, 25, 0)) });
                            command.ExecuteNonQuery();
                        }
                    }

                    // Commits only after every insert has run; any exception rolls back
                    // everything, including the new record.
                    transaction.Commit();

                    copied = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            // copied is false here only after an exception, so the generic error dialog is shown
            // and the grid is not reloaded.
            if (!copied)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText09(), true, (IWin32Window)null);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            LoadData(true);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tries eight exact formats in order with the culture from
        /// ComboEditHelper.GetCurrentCulture, and the first match wins. Then it tries
        /// DateTime.TryParse with the current culture. If all fail it returns DateTime.Now, so
        /// unreadable text becomes the current time in the copied row without an error.
        /// </summary>
        private static DateTime ParseDate(string text)
        {
            string[] formats = new string[] {
                DataFeedForm.DecodeString(4, 13L, 1083104835),
                SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235221442, '¼', 6),
                CtlSecurityDetailsVirtual.DecodeString(2069679852, 24, 2, 0),
                MainForm2.DecodeString(null, 14, 1025420408, 6),
                DataManagerExt.ResolveText(5, 4, null, 62025449),
                CtlSecurityDetailsVirtual.DecodeString(2069679771, 28, 14, 0),
                BrokerCostsWizardForm.DecodeString(1329793483, 'ê', 1),
                DataFeedForm.DecodeString(0, 13L, 1083102120) };

            foreach (string format in formats)
            {
                DateTime parsed;
                if (DateTime.TryParseExact(text, format, ComboEditHelper.GetCurrentCulture(614, 533), DateTimeStyles.None, out parsed))
                {
                    return parsed;
                }
            }

            DateTime fallback;
            if (DateTime.TryParse(text, out fallback))
            {
                return fallback;
            }

            return DateTime.Now;
        }

        /// <summary>
        /// After null guards on the event data, cell and row, the clicked row is selected first so
        /// that GetSelectedRow in the modify handler finds it.
        /// </summary>
        private void Grid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }

            e.GridCell.GridRow.IsSelected = true;
            buttonModify_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Bolds cells by ownership. It returns early when any part of the event data is missing or
        /// the row has no Tag.
        /// </summary>
        private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.Style == null)
            {
                return;
            }

            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }

            if (e.GridCell.GridRow.Tag == null)
            {
                return;
            }

            int ownerId = -1;
            // A Tag that is not a boxed int makes the cast throw; that case is treated as owner
            // -1.
            try
            {
                ownerId = (int)e.GridCell.GridRow.Tag;
            }
            catch
            {
                ownerId = -1;
            }

            // With the access right, rows owned by others are bolded; without it, the user's own
            // rows are. For example, with user id 5 and a row Tag of 7, the row is bold only for a
            // user with the right.
            bool highlight = BrokerAssignmentForm.IsAccessAllowed(720, 721)
                ? (ownerId != UserInfo.SymbolManagerID)
                : (ownerId == UserInfo.SymbolManagerID);

            if (highlight)
            {
                // Builds a new font from the current style font with the Bold flag added, keeping
                // any styles already set.
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
            }
        }

        #endregion

        #region Eventi

        /// <summary>
        /// Disposes the designer components container when disposing is true, then always calls the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            { if ((components != null)) { components.Dispose(); } }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Holds one schedule row between reading it from the source record and inserting its copy
        /// for the new record.
        /// </summary>
        private sealed class ScheduleEntry
        {
            public int Sequence;
            public DateTime EndDate;
            public int Code;
            public DateTime StartDate;
        }
    }
}
