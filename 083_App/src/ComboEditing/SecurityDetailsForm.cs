/*
 * Shows a read-only grid of records loaded from MySQL over the shared ConnectionHolder connection,
 * and lets the user create, edit, delete, copy or take ownership of them. UpdateGrid clears and
 * refills the grid through LoadRows, which stores each row's owner id in its Tag. The cell-style
 * handler, the edit and delete handlers and the ownership handler all read that Tag.
 * Administrators load and may act on every record, while other users load, delete and name-check
 * copies only within their own scope. Each write runs inside a POTransaction that is committed or
 * rolled back; most successful changes reload the grid, but taking ownership updates the row in
 * place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using Common = SymbolManager2.Resources.Forms.Common;
using FormMarkets = SymbolManager2.Resources.Forms.FormMarkets;
using Global = SymbolManager2.Resources.Global;

namespace ComboEditing
{
    internal sealed class SecurityDetailsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region "Fields"

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null and disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private beeUI.beeSuperGrid Grid;
        /// <summary>
        /// Hidden column holding the record id; GetSelectedRow treats rows whose id is not above
        /// zero as not selectable.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridColumn colId;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colName;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colTimeZone;
        private DevComponents.DotNetBar.Metro.MetroToolbar toolbar;
        private DevComponents.DotNetBar.ButtonItem btNew;
        private DevComponents.DotNetBar.ButtonItem btEdit;
        private DevComponents.DotNetBar.ButtonItem btDelete;
        private DevComponents.DotNetBar.ButtonItem btCopy;
        /// <summary>
        /// Made visible in the constructor only for administrators, so its handler is reachable
        /// only by them through the toolbar.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem btTakeOwnership;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Builds the designer controls, applies the optional icon, configures single-row
        /// selection, hooks grid events and performs the first load.
        /// </summary>
        public SecurityDetailsForm()
        {
            this.InitializeComponent();

            // The icon is optional: when the file is absent under the application base directory,
            // the form keeps its default icon.
            string _IconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Global.AppIconFolder, Global.AppIconFile);
            if (File.Exists(_IconPath)) this.Icon = new System.Drawing.Icon(_IconPath);

            this.btTakeOwnership.Visible = UserInfo.IsAdministrator;

            this.Grid.Font = this.Font;

            // Row granularity with single select means GetSelectedRow normally sees at most one
            // row.
            this.Grid.PrimaryGrid.MultiSelect = false;
            this.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            this.Grid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.Grid_CellDoubleClick);
            this.Grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(this.Grid_GetCellStyle);

            // The first load passes false, so ComboCellEditor's cache is not reset on opening;
            // later reloads after changes pass true.
            this.UpdateGrid(false);
        }

        #endregion

        #region "SecurityDetailsForm Events"

        /// <summary>
        /// Standard designer dispose: owned components are released only on an explicit dispose,
        /// then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #endregion "SecurityDetailsForm Events"

        #region "Show/Hide Components"

        /// <summary>
        /// Reloads all rows, returning without touching the grid when the shared connection is
        /// missing or not open. Administrators get every record; other users get only those
        /// selected by their SymbolManagerID. A query failure is logged, not shown, and any rows
        /// already added before the failure stay in the grid.
        /// </summary>
        private void UpdateGrid(bool resetCache = true)
        {
            if (ConnectionHolder.Connection == null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;

            // Resetting here lets cached combo data pick up the record just added, edited, deleted
            // or copied.
            if (resetCache) ComboCellEditor.ResetCache();

            GridPanel _Panel = this.Grid.PrimaryGrid;
            // EndDataUpdate sits in finally so the grid leaves update mode even when the query
            // throws.
            _Panel.BeginDataUpdate();

            try
            {
                _Panel.Rows.Clear();

                if (UserInfo.IsAdministrator)
                {
                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_LoadStrategyCommissions, ConnectionHolder.Connection))
                    {
                        this.LoadRows(_Panel, _Command);
                    }
                }
                else
                {
                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_LoadStrategyCommissionsByUser, ConnectionHolder.Connection))
                    {
                        _Command.Parameters.Add(new MySqlParameter("p_USER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        this.LoadRows(_Panel, _Command);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                _Panel.EndDataUpdate();
            }
        }

        /// <summary>
        /// Reads rows in a fixed column order: 0 id, 1 owner, 2 name, 3 time zone id, 4 value. The
        /// owner is kept out of the cell values and put into the row Tag, where the style and
        /// permission checks read it.
        /// </summary>
        private void LoadRows(GridPanel panel, MySqlCommand command)
        {
            using (MySqlDataReader _Reader = command.ExecuteReader())
            {
                while (_Reader.Read())
                {
                    int _ID = _Reader.GetInt32(0);
                    int _Owner = _Reader.GetInt32(1);
                    string _Name = _Reader.GetString(2);
                    string _TimeZone = _Reader.GetString(3);
                    int _Value = _Reader.GetInt32(4);

                    object[] _Values = new object[] { _ID, _Name, _TimeZone, _Value };
                    // The stored time zone id is replaced by its display name.
                    // FindSystemTimeZoneById throws for an unknown id, which ends the whole load
                    // and is caught and logged in UpdateGrid.
                    _Values[2] = TimeZoneInfo.FindSystemTimeZoneById(_Values[2].ToString()).DisplayName;

                    GridRow newRow = new GridRow(_Values);
                    newRow.Tag = _Owner;
                    panel.Rows.Add(newRow);
                }
                _Reader.Close();
            }
        }

        #endregion "Show/Hide Components"

        #region "Helper Methods"

        /// <summary>
        /// Returns the first selected GridRow whose id is positive, or null when nothing valid is
        /// selected. Every action handler relies on that null to do nothing.
        /// </summary>
        private GridRow GetSelectedRow()
        {
            foreach (GridElement _Element in this.Grid.PrimaryGrid.GetSelectedRows())
            {
                GridRow _Row = _Element as GridRow;
                if (_Row == null) continue;
                if (Convert.ToInt32(_Row.Cells[this.colId].Value) > 0) return _Row;
            }
            return null;
        }

        /// <summary>
        /// Counts rows in the given table that refer to the id. The SQL is built from a select
        /// prefix, the table name and a where clause, with the id bound as p_ID. Returns 0 when the
        /// connection is unavailable or the reader yields no row.
        /// </summary>
        private int CountReferences(string table, int id)
        {
            if (ConnectionHolder.Connection == null) return 0;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return 0;

            int _Count = 0;
            using (var _Command = new MySqlCommand(string.Concat(Global.SYM_SEC_CM_CountReferences_Select, table, Global.SYM_SEC_CM_CountReferences_Where), ConnectionHolder.Connection))
            {
                _Command.Parameters.Add(new MySqlParameter("p_ID", MySqlDbType.Int32) { Value = id });

                using (MySqlDataReader _Reader = _Command.ExecuteReader())
                {
                    if (_Reader.Read()) _Count = _Reader.GetInt32(0);
                    _Reader.Close();
                }
            }
            return _Count;
        }

        /// <summary>
        /// Tries the listed formats in order with the invariant culture, then a culture-dependent
        /// TryParse, and finally falls back to the current time. It never throws. Time-only input
        /// gets today's date: for example "14:30" matches HH:mm, and when btCopy_Click writes it
        /// back it becomes today's date followed by 14:30:00.
        /// </summary>
        private static DateTime ParseDate(string value)
        {
            string[] _Formats = new string[]
            {
                "yyyy-MM-dd HH:mm:ss",
                "yyyy-MM-dd HH:mm",
                "yyyy-MM-dd",
                "dd/MM/yyyy HH:mm:ss",
                "dd/MM/yyyy HH:mm",
                "dd/MM/yyyy",
                "HH:mm:ss",
                "HH:mm"
            };

            foreach (string _Format in _Formats)
            {
                DateTime _Exact;
                if (DateTime.TryParseExact(value, _Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out _Exact)) return _Exact;
            }

            DateTime _Parsed;
            if (DateTime.TryParse(value, out _Parsed)) return _Parsed;

            return DateTime.Now;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Selects the clicked row first so that GetSelectedRow, called inside btEdit_Click, finds
        /// it.
        /// </summary>
        private void Grid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;

            e.GridCell.GridRow.IsSelected = true;
            this.btEdit_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Bolds rows by ownership relative to the current user. Administrators see other users'
        /// rows in bold; everyone else sees their own rows in bold. For example, an administrator
        /// with id 7 sees a row owned by 3 in bold and a row owned by 7 in normal weight.
        /// </summary>
        private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null) return;
            if (e.Style == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridRow.Tag == null) return;

            // A Tag that is not a boxed int becomes -1, which never equals a real user id, so the
            // row counts as not owned.
            int _Owner = -1; try { _Owner = (int)e.GridCell.GridRow.Tag; }
            catch { _Owner = -1; }

            bool _IsOwn = _Owner == UserInfo.SymbolManagerID;
            bool _Bold = UserInfo.IsAdministrator ? !_IsOwn : _IsOwn;
            if (_Bold)
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
        }

        /// <summary>
        /// Opens the wizard with record id -1 rather than a selected id, and reloads the grid only
        /// when it closes with OK.
        /// </summary>
        private void btNew_Click(object sender, EventArgs e)
        {
            using (var _Form = new ColumnMappingWizard())
            {
                _Form.CurrentRecordId = -1;
                _Form.LoadRecord();
                _Form.ShowDialog();

                if (_Form.DialogResult == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.UpdateGrid(true);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Only administrators or the row's owner may edit; anyone else gets a not-owner message. A
        /// confirmed wizard reloads the grid with a cache reset.
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            GridRow _Row = this.GetSelectedRow();
            if (_Row == null) return;

            int _ID = (int)_Row.Cells[this.colId].Value;
            int _Owner = (int)_Row.Tag;

            if (!UserInfo.IsAdministrator && _Owner != UserInfo.SymbolManagerID)
            {
                beeDialogs.ShowTaskMessage(Common.MessageTask_Attention, Common.MessageText_NotOwner, true, (IWin32Window)null);
                return;
            }

            using (var _Form = new ColumnMappingWizard())
            {
                _Form.CurrentRecordId = _ID;
                _Form.LoadRecord();

                if (_Form.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.UpdateGrid(true);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Deletes the selected record after three checks, in this order: ownership (skipped for
        /// administrators), then references in three tables, then user confirmation.
        /// Non-administrators use a delete that also binds their SymbolManagerID.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection == null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;

            GridRow _Row = this.GetSelectedRow();
            if (_Row == null) return;

            int _ID = Convert.ToInt32(_Row.Cells[this.colId].Value);
            int _Owner = (int)_Row.Tag;

            if (!UserInfo.IsAdministrator && _Owner != UserInfo.SymbolManagerID)
            {
                beeDialogs.ShowTaskMessage(Common.MessageTask_Attention, Common.MessageText_NotOwner, true, (IWin32Window)null);
                return;
            }

            string _Name = _Row.Cells[this.colName].Value as string;

            // The three reference counts are summed, so any reference in any table blocks the
            // delete, and the message reports the total.
            int _Count = this.CountReferences(Global.SYM_SEC_CM_ReferenceTable1, _ID)
                       + this.CountReferences(Global.SYM_SEC_CM_ReferenceTable2, _ID)
                       + this.CountReferences(Global.SYM_SEC_CM_ReferenceTable3, _ID);

            if (_Count > 0)
            {
                beeDialogs.ShowTaskError(FormMarkets.MessageTask_InUse, string.Format(FormMarkets.MessageText_InUse, _Name, _Count), true, (IWin32Window)null);
                return;
            }

            // The question dialog must return exactly 100 for the delete to proceed; any other
            // result aborts without changes.
            if (beeDialogs.ShowTaskQuestion(Common.MessageTask_Confirmation,
                                            string.Format(FormMarkets.MessageText_DeleteConfirm, _Name),
                                            new string[] { Common.Button_Yes, Common.Button_No },
                                            null, string.Empty, string.Empty, false, string.Empty) != 100)
                return;

            bool _Success = false;
            using (var _Transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    if (UserInfo.IsAdministrator)
                    {
                        using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_DeleteStrategyCommissions, ConnectionHolder.Connection))
                        {
                            _Command.Parameters.Add(new MySqlParameter("p_ID", MySqlDbType.Int32) { Value = _ID });
                            _Command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_DeleteStrategyCommissionsByUser, ConnectionHolder.Connection))
                        {
                            _Command.Parameters.Add(new MySqlParameter("p_RECORD_ID", MySqlDbType.Int32) { Value = _ID });
                            _Command.Parameters.Add(new MySqlParameter("p_SYMBOL_MANAGER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            _Command.ExecuteNonQuery();
                        }
                    }

                    _Transaction.Commit();
                    _Success = true;
                    // Setting DataChanged on the shared holder happens only after a successful
                    // commit.
                    ConnectionHolder.DataChanged = true;
                }
                catch (Exception ex)
                {
                    // On failure the transaction is rolled back, the error is logged and shown,
                    // and the method returns before the grid reload.
                    _Transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskMessage(Common.MessageTask_Error, calneVo.Extensions.ExtendedMessage(ex, -1), true, (IWin32Window)null);
                    return;
                }
            }

            if (_Success)
            {
                this.Cursor = Cursors.WaitCursor;
                this.UpdateGrid(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reassigns the selected record and its details to the current user inside one
        /// transaction; both commands commit together or neither does. It also requires
        /// ConnectionHolder.CanWrite to return true.
        /// </summary>
        private void btTakeOwnership_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection == null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;

            GridRow _Row = this.GetSelectedRow();
            if (_Row == null) return;

            int _ID = Convert.ToInt32(_Row.Cells[this.colId].Value);
            if (_ID < 1) return;

            if (!ConnectionHolder.CanWrite()) return;

            using (var _Transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_TakeOwnership, ConnectionHolder.Connection))
                    {
                        _Command.Parameters.Add(new MySqlParameter("p_USER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        _Command.Parameters.Add(new MySqlParameter("p_RECORD_ID", MySqlDbType.Int32) { Value = _ID });
                        _Command.ExecuteNonQuery();
                    }

                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_TakeOwnershipDetails, ConnectionHolder.Connection))
                    {
                        _Command.Parameters.Add(new MySqlParameter("p_USER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        _Command.Parameters.Add(new MySqlParameter("p_ID", MySqlDbType.Int32) { Value = _ID });
                        _Command.ExecuteNonQuery();
                    }

                    _Transaction.Commit();

                    // The grid is not reloaded. Instead the row's Tag is set to the new owner and
                    // its style is invalidated, so Grid_GetCellStyle recomputes bold for that row
                    // alone.
                    ComboCellEditor.ResetCache();
                    _Row.Tag = UserInfo.SymbolManagerID;
                    _Row.InvalidateCellStyle();
                }
                catch (Exception ex)
                {
                    _Transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }
        }

        /// <summary>
        /// Copies the selected record under a new name typed into DataLoginForm; an empty or
        /// cancelled input does nothing. The copy is owned by the current user and includes the
        /// source's time zone, value and all of its period rows. All steps share one transaction,
        /// and any exception shows a copy-failed message.
        /// </summary>
        private void btCopy_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection == null) return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return;

            GridRow _Row = this.GetSelectedRow();
            if (_Row == null) return;

            int _ID = Convert.ToInt32(_Row.Cells[this.colId].Value);
            if (_ID < 1) return;

            string _NewName = string.Empty;
            using (var _Form = new DataLoginForm(false))
            {
                if (_Form.ShowDialog() == DialogResult.OK) _NewName = _Form.GetInputText();
            }

            if (string.IsNullOrEmpty(_NewName)) return;

            bool _Success = false;
            using (var _Transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    string _Query;
                    MySqlParameter _UserParameter = null;
                    // Administrators check the name against every record, other users only against
                    // their own, so the same name may exist under another user.
                    if (UserInfo.IsAdministrator)
                    {
                        _Query = Global.SYM_SEC_CM_CountByName;
                    }
                    else
                    {
                        _Query = Global.SYM_SEC_CM_CountByNameForUser;
                        _UserParameter = new MySqlParameter("p_USER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID };
                    }

                    long _Existing = 0L;
                    using (var _Command = new MySqlCommand(_Query, ConnectionHolder.Connection))
                    {
                        if (_UserParameter != null) _Command.Parameters.Add(_UserParameter);
                        _Command.Parameters.Add(new MySqlParameter("p_NAME", MySqlDbType.String) { Value = _NewName });
                        // The scalar must box a long. Any other type throws InvalidCastException,
                        // which is caught below and reported as a failed copy.
                        _Existing = (long)_Command.ExecuteScalar();
                    }

                    if (_Existing > 0L)
                    {
                        // A name clash rolls back and returns before the copy-failed message, so
                        // only the name-exists error is shown.
                        _Transaction.Rollback();
                        beeDialogs.ShowTaskError(Common.MessageTask_Copy, Common.MessageText_NameExists, true, (IWin32Window)null);
                        return;
                    }

                    string _TimeZone = string.Empty;
                    int _Value = 0;
                    // If the source row is not found, the copy proceeds with an empty time zone
                    // and a value of 0.
                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_LoadStrategyDetails, ConnectionHolder.Connection))
                    {
                        _Command.Parameters.Add(new MySqlParameter("p_RECORD_ID", MySqlDbType.Int32) { Value = _ID });

                        using (MySqlDataReader _Reader = _Command.ExecuteReader())
                        {
                            if (_Reader.Read())
                            {
                                _TimeZone = _Reader.GetString(0);
                                _Value = _Reader.GetInt32(1);
                            }
                            _Reader.Close();
                        }
                    }

                    int _NewID = -1;
                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_InsertStrategy, ConnectionHolder.Connection))
                    {
                        _Command.Parameters.Add(new MySqlParameter("p_SYMBOL_MANAGER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        _Command.Parameters.Add(new MySqlParameter("p_NAME", MySqlDbType.String) { Value = _NewName });
                        _Command.Parameters.Add(new MySqlParameter("p_TIMEZONE", MySqlDbType.String) { Value = _TimeZone });
                        _Command.Parameters.Add(new MySqlParameter("p_VALUE", MySqlDbType.Int32) { Value = _Value });
                        _Command.ExecuteNonQuery();
                        // The new record's id comes from LastInsertedId of this insert and becomes
                        // the parent id of every copied period.
                        _NewID = (int)_Command.LastInsertedId;
                    }

                    // An id below 1 rolls back and returns silently, skipping both the failure
                    // message and the reload.
                    if (_NewID < 1)
                    {
                        _Transaction.Rollback();
                        return;
                    }

                    // Periods are read fully into a list and the reader is closed before any
                    // insert runs, because a MySQL connection cannot run another command while a
                    // reader is still open on it.
                    List<PeriodEntry> _Entries = new List<PeriodEntry>();
                    using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_LoadStrategyPeriods, ConnectionHolder.Connection))
                    {
                        _Command.Parameters.Add(new MySqlParameter("p_ID", MySqlDbType.Int32) { Value = _ID });

                        using (MySqlDataReader _Reader = _Command.ExecuteReader())
                        {
                            while (_Reader.Read())
                            {
                                // Columns 3 to 6 hold entry id, start, rank and end. The dates
                                // arrive as strings and pass through ParseDate, so unparseable
                                // values become the current time.
                                _Entries.Add(new PeriodEntry
                                {
                                    Id = _Reader.GetInt32(3),
                                    StartDate = ParseDate(_Reader.GetString(4)),
                                    Rank = _Reader.GetInt32(5),
                                    EndDate = ParseDate(_Reader.GetString(6))
                                });
                            }
                            _Reader.Close();
                        }
                    }

                    foreach (PeriodEntry _Entry in _Entries)
                    {
                        if (_Entry == null) return;

                        using (var _Command = new MySqlCommand(Global.SYM_SEC_CM_InsertStrategyPeriod, ConnectionHolder.Connection))
                        {
                            _Command.Parameters.Add(new MySqlParameter("p_SYMBOL_MANAGER_ID", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            _Command.Parameters.Add(new MySqlParameter("p_PARENT_ID", MySqlDbType.Int32) { Value = _NewID });
                            _Command.Parameters.Add(new MySqlParameter("p_ENTRY_ID", MySqlDbType.Int32) { Value = _Entry.Id });
                            // Dates are written back as strings in a single fixed format,
                            // whichever of the accepted input formats they were read in.
                            _Command.Parameters.Add(new MySqlParameter("p_START", MySqlDbType.String) { Value = _Entry.StartDate.ToString("yyyy-MM-dd HH:mm:ss") });
                            _Command.Parameters.Add(new MySqlParameter("p_RANK", MySqlDbType.Int32) { Value = _Entry.Rank });
                            _Command.Parameters.Add(new MySqlParameter("p_END", MySqlDbType.String) { Value = _Entry.EndDate.ToString("yyyy-MM-dd HH:mm:ss") });
                            _Command.ExecuteNonQuery();
                        }
                    }

                    _Transaction.Commit();
                    _Success = true;
                }
                catch (Exception ex)
                {
                    _Transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            // Reached with _Success false only after a caught exception, because the other failure
            // paths return earlier.
            if (!_Success)
            {
                beeDialogs.ShowTaskError(Common.MessageTask_Copy, Common.MessageText_CopyFailed, true, (IWin32Window)null);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            this.UpdateGrid(true);
            this.Cursor = Cursors.Default;
        }

        #endregion "Events"

        #region "Designer"

        /// <summary>
        /// Designer setup: the grid is read-only with a hidden id column, toolbar buttons are wired
        /// to their click handlers, and text and layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityDetailsForm));
            this.Grid = new beeUI.beeSuperGrid();
            this.colId = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colTimeZone = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.toolbar = new DevComponents.DotNetBar.Metro.MetroToolbar();
            this.btNew = new DevComponents.DotNetBar.ButtonItem();
            this.btEdit = new DevComponents.DotNetBar.ButtonItem();
            this.btDelete = new DevComponents.DotNetBar.ButtonItem();
            this.btCopy = new DevComponents.DotNetBar.ButtonItem();
            this.btTakeOwnership = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
            // 
            // Grid
            // 
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.Grid.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.Grid.Name = "Grid";
            this.Grid.PrimaryGrid.AllowEdit = false;
            this.Grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.Grid.PrimaryGrid.AllowRowResize = true;
            this.Grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.Grid.PrimaryGrid.Columns.Add(this.colId);
            this.Grid.PrimaryGrid.Columns.Add(this.colName);
            this.Grid.PrimaryGrid.Columns.Add(this.colTimeZone);
            this.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.Grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.Grid.PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by that column";
            this.Grid.PrimaryGrid.MultiSelect = false;
            this.Grid.PrimaryGrid.ReadOnly = true;
            this.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.Grid.PrimaryGrid.RowHeaderWidth = 40;
            this.Grid.PrimaryGrid.ShowCheckBox = false;
            this.Grid.PrimaryGrid.ShowInsertRow = false;
            this.Grid.PrimaryGrid.ShowRowGridIndex = true;
            this.Grid.PrimaryGrid.ShowTreeButtons = false;
            // 
            // colId
            // 
            this.colId.AllowEdit = false;
            this.colId.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colId, "colId");
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // colName
            // 
            this.colName.AllowEdit = false;
            this.colName.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colTimeZone
            // 
            this.colTimeZone.AllowEdit = false;
            this.colTimeZone.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colTimeZone, "colTimeZone");
            this.colTimeZone.Name = "colTimeZone";
            this.colTimeZone.ReadOnly = true;
            // 
            // toolbar
            // 
            this.toolbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolbar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.toolbar, "toolbar");
            this.toolbar.DragDropSupport = true;
            this.toolbar.ExpandButtonVisible = false;
            this.toolbar.Expanded = true;
            this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btNew,
                this.btEdit,
                this.btDelete,
                this.btCopy,
                this.btTakeOwnership});
            this.toolbar.ItemSpacing = 4;
            this.toolbar.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.toolbar.Name = "toolbar";
            // 
            // btNew
            // 
            this.btNew.Name = "btNew";
            resources.ApplyResources(this.btNew, "btNew");
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btEdit
            // 
            this.btEdit.Name = "btEdit";
            resources.ApplyResources(this.btEdit, "btEdit");
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btDelete
            // 
            this.btDelete.Name = "btDelete";
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btCopy
            // 
            this.btCopy.Name = "btCopy";
            resources.ApplyResources(this.btCopy, "btCopy");
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // btTakeOwnership
            // 
            this.btTakeOwnership.Name = "btTakeOwnership";
            resources.ApplyResources(this.btTakeOwnership, "btTakeOwnership");
            this.btTakeOwnership.Click += new System.EventHandler(this.btTakeOwnership_Click);
            // 
            // SecurityDetailsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.toolbar);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityDetailsForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion "Designer"

        #region "Nested types"

        /// <summary>
        /// Holds one period row of the source record between reading and re-inserting during a
        /// copy.
        /// </summary>
        private sealed class PeriodEntry
        {
            public int Id;
            public DateTime StartDate;
            public int Rank;
            public DateTime EndDate;
        }

        /// <summary>
        /// Holds references only; creating one builds no controls, so each field stays null or zero
        /// until assigned.
        /// </summary>
        internal sealed class FilterControls
        {
            internal int Position;
            internal int Count;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label CaptionLabel;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx CodeBox;
            internal System.Windows.Forms.Label NoteLabel;
            internal DevComponents.DotNetBar.ButtonX BrowseButton;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order these fields freely, so this struct has no fixed
        /// memory layout for unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ViewState
        {
            internal int Index;
            internal bool IsVisible;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel Layout;
            internal System.Windows.Forms.Label Caption;
            internal System.Windows.Forms.Label Note;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx Combo;
            internal DevComponents.DotNetBar.ButtonX Button;
        }

        #endregion
    }
}
