/*
 * Builds a nested, editable grid panel for commission rows, plus static handlers the hosting grid
 * calls on its events. The handlers turn integer Mode and Method codes into text, open cell
 * editors and write edits back to MySQL over the shared ConnectionHolder.cn connection. Every
 * handler that touches the database first needs that connection open. It then allows the change
 * only if an access check passes or the row's OwnerId equals a value from
 * DataGridForm.ComputeCode. The record id comes from GridRow.Tag as a boxed int, and hidden id
 * columns hold the keys behind the visible combo columns. Each write runs in a POTransaction that
 * commits on success or rolls back and logs on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using CellAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;
using ResourceForms = SymbolManager2.Resources.Forms;

namespace App.Forms
{
    internal sealed partial class CommissionGridPanel : GridPanel
    {
        /// <summary>
        /// Defines eight editable columns (Market, Amount, Minimum, Mode, Method, Currency,
        /// Category, Broker), each with its own editor type, and five hidden read-only id columns.
        /// Four of the id columns feed the combo helpers, and OwnerId decides who may change the
        /// row.
        /// </summary>
        public CommissionGridPanel()
        {
            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag { columnID = CommissionColumn.Market, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = StringDecoder.Decode('s', 13, 1455502440, 1) },
                new GenericColumnTag { columnID = CommissionColumn.Amount, Alignment = CellAlignment.MiddleRight, AutoSize = true, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl), HeaderText = ResourceForms.OptionsPanel.LookupText(6L, 224315437, null, 0) },
                new GenericColumnTag { columnID = CommissionColumn.Minimum, Alignment = CellAlignment.MiddleRight, AutoSize = true, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl), HeaderText = StringLookup.Get(961375647, null, 1, 4L) },
                new GenericColumnTag { columnID = CommissionColumn.Mode, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = DataFeedForm2.DecodeText(31, 1071700738, 8) },
                new GenericColumnTag { columnID = CommissionColumn.Method, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = SymbolComboHelper.DecryptString(1814568572, 7, 6L, '\u0002') },
                new GenericColumnTag { columnID = CommissionColumn.Currency, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = DataFeedForm.LookupText(6L, 7, 851690258) },
                new GenericColumnTag { columnID = CommissionColumn.Category, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = StringDecoder.Decode('\u00D0', 10, 1455502463, 3) },
                new GenericColumnTag { columnID = CommissionColumn.Broker, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = StringLookup.Get(961375624, null, 7, 13L) },
                new GenericColumnTag { columnID = CommissionColumn.MarketId, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = StringDecoder.Decode('@', 14, 1455499890, 0), IsVisible = false },
                new GenericColumnTag { columnID = CommissionColumn.CurrencyId, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = DataFeedForm2.DecodeText(11, 1071695560, 2), IsVisible = false },
                new GenericColumnTag { columnID = CommissionColumn.CategoryId, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = DataFeedForm2.DecodeText(30, 1071695554, 3), IsVisible = false },
                new GenericColumnTag { columnID = CommissionColumn.BrokerId, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = StringDecoder.Decode('J', 13, 1455499852, 6), IsVisible = false },
                new GenericColumnTag { columnID = CommissionColumn.OwnerId, Alignment = CellAlignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = StringLookup.Get(961375623, null, 7, 10L), IsVisible = false }
            };
            GenericColumnTag.CreateColumns(this, columns, null);
            ControlHelper.SetFont<System.Drawing.Font, GridPanel>(this, null, 473, 422);
            ResourceForms.OptionsPanel.SetPanelOption<GridPanel>(this, true, '\u0328', '\u030C');
            // AllowEdit together with ReadOnly false lets cells open editors at all. Whether a
            // given edit goes ahead is still decided per row by HandleCellEdit.
            AllowEdit = true;
            ReadOnly = false;
            SymbolEditForm.SetGridOption<GridPanel>(this, true, 345, 258);
            // With cell granularity, each edit and save event targets a single cell, which the
            // handlers resolve through the cell's column tag.
            SelectionGranularity = SelectionGranularity.Cell;
            ExpandButtonType = ExpandButtonType.Square;
            ResourceForms.FormWizardCommissioni.SetContainerOption<GridContainer>(this, true, 834, 799);
            ResourceForms.FormCurrencies.SetPanelFlag<GridPanel>(this, true, 'p', 46);
            ShowTreeLines = true;
            // Stops Enter from moving the selection to the next row.
            EnterKeySelectsNextRow = false;
            // The title is shown with markup enabled and a row height of 24.
            Title.Visible = true;
            Title.EnableMarkup = true;
            Title.Text = StringDecoder.Decode('\u00F0', 13, 1455502411, 8);
            Title.RowHeight = 24;
        }

        /// <summary>
        /// Returns the first CommissionGridPanel already among the row's child rows, or else
        /// creates one and appends it. Repeated calls for the same row therefore reuse one nested
        /// panel instead of stacking duplicates. A null row gives null.
        /// </summary>
        public static CommissionGridPanel FindOrCreatePanel(GridRow row)
        {
            if (row == null)
            {
                return null;
            }

            foreach (GridElement element in row.Rows)
            {
                CommissionGridPanel existing = element as CommissionGridPanel;
                if (existing != null)
                {
                    return existing;
                }
            }

            CommissionGridPanel panel = new CommissionGridPanel();
            row.Rows.Add(panel);
            return panel;
        }

        /// <summary>
        /// Supplies display text only for the Mode and Method columns. Every other column, and any
        /// code not matched below, keeps the grid's default formatted value.
        /// </summary>
        public static void FormatCellValue(GridGetCellFormattedValueEventArgs e)
        {
            if (e == null ||
                e.GridCell == null ||
                e.GridCell.GridRow == null ||
                e.GridCell.GridColumn == null ||
                e.GridPanel == null)
            {
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            // The column tag's columnID is read as a CommissionColumn to decide which conversion
            // applies.
            CommissionColumn column = (CommissionColumn)columnTag.columnID;
            if (column == CommissionColumn.Mode)
            {
                if (e.GridCell.Value == null)
                {
                    return;
                }

                int mode;
                // The unboxing cast succeeds only for a boxed int. Any other boxed type throws,
                // and the catch turns it into -1, which matches no case and leaves the default
                // text.
                try
                {
                    mode = (int)e.GridCell.Value;
                }
                catch
                {
                    mode = -1;
                }

                // Only codes 0 and 1 get text, each from its own lookup call. For example, a Mode
                // of 2 is shown unchanged.
                if (mode == 0)
                {
                    e.FormattedValue = StringDecoder.Decode('\u00CB', 6, 1455503278, 4);
                }
                else if (mode == 1)
                {
                    e.FormattedValue = StringDecoder.Decode('\u00A1', 0, 1455503282, 3);
                }
            }
            else if (column == CommissionColumn.Method)
            {
                if (e.GridCell.Value == null)
                {
                    return;
                }

                int method;
                try
                {
                    method = (int)e.GridCell.Value;
                }
                catch
                {
                    method = -1;
                }

                // Maps codes 0 through 5 to fixed names. For example, a Method cell holding 4
                // shows "VWAP", while 6 or -1 keeps the default text.
                switch (method)
                {
                    case 0:
                        e.FormattedValue = "FIFO";
                        break;

                    case 1:
                        e.FormattedValue = "LIFO";
                        break;

                    case 2:
                        e.FormattedValue = "HighCost";
                        break;

                    case 3:
                        e.FormattedValue = "LowCost";
                        break;

                    case 4:
                        e.FormattedValue = "VWAP";
                        break;

                    case 5:
                        e.FormattedValue = "AverageCost";
                        break;
                }
            }
        }

        /// <summary>
        /// Decides whether an edit may start and prepares the combo editors. The edit starts out
        /// cancelled, and only reaching the line that clears Cancel lets it proceed.
        /// </summary>
        public static void HandleCellEdit(GridEditEventArgs e)
        {
            e.Cancel = true;
            if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null ||
                e.GridCell == null ||
                e.GridCell.GridRow == null ||
                e.GridCell.GridColumn == null ||
                e.GridPanel == null ||
                e.EditControl == null)
            {
                return;
            }

            beeSuperGrid grid = e.GridCell.SuperGrid as beeSuperGrid;
            if (grid == null)
            {
                return;
            }

            GridRow row = e.GridCell.GridRow;
            // Looks up the row's OwnerId cell, which drives the permission check below. A missing
            // cell leaves the edit cancelled.
            GridCell ownerCell = grid.GetCell(row, CommissionColumn.OwnerId);
            if (ownerCell == null)
            {
                return;
            }

            // An OwnerId cell that holds null or a non-int refuses the edit. DeleteRow uses
            // GetIntCell with a -1 default instead.
            if (!(ownerCell.Value is int))
            {
                return;
            }

            int ownerId = (int)ownerCell.Value;
            // A user who fails the access check may edit only rows whose OwnerId equals the
            // ComputeCode result. For everyone else the edit stays cancelled.
            if (!ResourceForms.FormLegend.CheckAccess('\u03E6', 1021) && ownerId != DataGridForm.ComputeCode('\u025D', 560))
            {
                e.Cancel = true;
                return;
            }

            // From here the edit is allowed. A missing column tag still returns with the edit
            // allowed. Amount and Minimum match no case and keep the editor their column was
            // created with.
            e.Cancel = false;
            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            switch ((CommissionColumn)columnTag.columnID)
            {
                case CommissionColumn.Market:
                    // Each combo column passes its matching hidden id cell to a GridComboEditor
                    // helper. Market also passes true, which the Category call omits.
                    GridComboEditor.PopulateComboEditor(e, grid.GetCell(row, CommissionColumn.MarketId), true);
                    break;

                case CommissionColumn.Mode:
                    GridComboEditor.HandleComboEdit(e);
                    break;

                case CommissionColumn.Method:
                    // The Method editor receives the row's current Mode as an int, or -1 when that
                    // cell is not an int, so the helper can take the mode into account.
                    GridComboEditor.FillComboItems(e, grid.GetIntCell(row, CommissionColumn.Mode, -1));
                    break;

                case CommissionColumn.Currency:
                    GridComboEditor.ApplyComboEditor(e, grid.GetCell(row, CommissionColumn.CurrencyId));
                    break;

                case CommissionColumn.Category:
                    GridComboEditor.PopulateComboEditor(e, grid.GetCell(row, CommissionColumn.CategoryId));
                    break;

                case CommissionColumn.Broker:
                    GridComboEditor.InitComboCellEditor(e, grid.GetCell(row, CommissionColumn.BrokerId));
                    break;
            }
        }

        /// <summary>
        /// Writes a finished edit back to the database. Amount and Minimum are updated directly
        /// here. The combo columns are passed to GridComboEditor helpers along with the record id,
        /// and any other column is cancelled. The edit starts cancelled and is accepted only after
        /// a successful commit in the direct path.
        /// </summary>
        public static void SaveCellEdit(GridEditEventArgs e)
        {
            e.Cancel = true;
            if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null ||
                e.GridCell == null ||
                e.GridCell.GridRow == null ||
                e.GridCell.GridColumn == null ||
                e.GridPanel == null ||
                e.EditControl == null)
            {
                return;
            }

            beeSuperGrid grid = e.GridCell.SuperGrid as beeSuperGrid;
            if (grid == null)
            {
                return;
            }

            GridRow row = e.GridCell.GridRow;
            GridCell ownerCell = grid.GetCell(row, CommissionColumn.OwnerId);
            if (ownerCell == null)
            {
                return;
            }

            int ownerId = (int)ownerCell.Value;
            // Applies the same owner-or-access rule as HandleCellEdit before anything is written,
            // with its own check and ComputeCode arguments.
            if (!ResourceForms.FormLegend.CheckAccess('\u0165', 382) && ownerId != DataGridForm.ComputeCode('\u0333', 862))
            {
                e.Cancel = true;
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            // The row's Tag must be the record id as a boxed int. It becomes the id parameter of
            // the update and is passed to the combo save helpers.
            int recordId = (int)row.Tag;
            object value = null;
            string field = string.Empty;
            MySqlDbType dbType = MySqlDbType.Double;
            switch ((CommissionColumn)columnTag.columnID)
            {
                case CommissionColumn.Amount:
                    field = DataFeedForm.LookupText(4L, 8, 851697233);
                    dbType = MySqlDbType.Double;
                    double amount;
                    try
                    {
                        // The editor value must unbox to double. For example, a boxed int throws
                        // here and becomes NaN, so value stays null and null is sent as the new
                        // value.
                        amount = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        amount = double.NaN;
                    }

                    if (!double.IsNaN(amount))
                    {
                        value = amount;
                    }
                    break;

                case CommissionColumn.Minimum:
                    field = DataFeedForm2.DecodeText(8, 1071700057, 8);
                    dbType = MySqlDbType.Double;
                    double minimum;
                    try
                    {
                        minimum = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        minimum = double.NaN;
                    }

                    if (!double.IsNaN(minimum))
                    {
                        value = minimum;
                    }
                    break;

                case CommissionColumn.Market:
                    // The combo save paths leave field empty, so the method returns right after
                    // the switch and the direct update below does not run for them.
                    GridComboEditor.SaveGridCellValue(e, SymbolComboHelper.DecryptString(1814568563, 1, 7L, '\u009A'), recordId, grid.GetCell(row, CommissionColumn.MarketId));
                    break;

                case CommissionColumn.Category:
                    GridComboEditor.SaveCellValue(e, SymbolComboHelper.DecryptString(1814568566, 4, 7L, '\u00F9'), recordId, grid.GetCell(row, CommissionColumn.CategoryId));
                    break;

                case CommissionColumn.Broker:
                    GridComboEditor.SaveSelectedItem(e, SymbolComboHelper.DecryptString(1814568562, 0, 2L, '!'), recordId, grid.GetCell(row, CommissionColumn.BrokerId));
                    break;

                case CommissionColumn.Currency:
                    GridComboEditor.SaveComboSelection(e, SymbolComboHelper.DecryptString(1814568566, 4, 1L, '\u0002'), recordId, grid.GetCell(row, CommissionColumn.CurrencyId));
                    break;

                case CommissionColumn.Mode:
                    GridComboEditor.SaveCellToDatabase(e, recordId);
                    break;

                case CommissionColumn.Method:
                    GridComboEditor.SaveComboSelection(e, recordId);
                    break;

                default:
                    e.Cancel = true;
                    break;
            }

            // An empty field means the switch either handed the column to a helper or cancelled
            // it.
            if (string.IsNullOrEmpty(field))
            {
                return;
            }

            MySqlParameter userParameter = null;
            string sql;
            // The access result picks one of two SQL templates, each formatted with the field
            // name. Without access, a third parameter carrying UserInfo.SymbolManagerID is added
            // to the command.
            if (ResourceForms.FormLegend.CheckAccess('\u03EE', 1013))
            {
                sql = string.Format(SymbolComboHelper.DecryptString(1814568557, 8, 9L, 'e'), field);
            }
            else
            {
                sql = string.Format(StringDecoder.Decode('1', 12, 1455503237, 1), field);
                userParameter = new MySqlParameter(StringLookup.Get(961373805, null, 4, 6L), MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
            }

            // The update runs inside a transaction on the shared connection, so a failure is
            // rolled back before the grid changes.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
                    {
                        MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 7L, '\u00CF'), MySqlDbType.Int32);
                        idParameter.Value = recordId;
                        command.Parameters.Add(idParameter);

                        MySqlParameter valueParameter = new MySqlParameter(StringDecoder.Decode('7', 3, 1455502750, 1), dbType);
                        valueParameter.Value = value;
                        command.Parameters.Add(valueParameter);

                        if (userParameter != null)
                        {
                            command.Parameters.Add(userParameter);
                        }

                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    // Only after the commit are Cancel cleared and the cell's value set, so the
                    // grid shows what was stored.
                    e.Cancel = false;
                    e.GridCell.Value = value;
                    // Switching AutoSizeMode to AllCells and then back makes the column re-measure
                    // for the new value while keeping its configured mode.
                    ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
                    e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
                    e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
                    grid.Update();
                }
                catch (Exception ex)
                {
                    // On failure, Cancel stays true, so the grid discards the edit and the cell
                    // keeps its old value.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
        }

        /// <summary>
        /// Deletes the row's record and removes the row from the panel. It returns true only when
        /// the database delete committed. Passing confirm as false skips both the not-owner message
        /// and the confirmation prompt but keeps every check.
        /// </summary>
        public bool DeleteRow(GridCell cell, bool confirm = true)
        {
            if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            {
                return false;
            }

            if (cell == null || cell.GridRow == null || cell.GridPanel == null)
            {
                return false;
            }

            int recordId;
            try
            {
                // A Tag that is not a boxed int becomes -1. Because any id below 1 is rejected,
                // such rows are never deleted.
                recordId = (int)cell.GridRow.Tag;
            }
            catch
            {
                recordId = -1;
            }

            if (recordId < 1)
            {
                return false;
            }

            beeSuperGrid grid = cell.SuperGrid as beeSuperGrid;
            if (grid == null)
            {
                return false;
            }

            int ownerId = grid.GetIntCell(cell.GridRow, CommissionColumn.OwnerId, -1);
            if (!ResourceForms.FormLegend.CheckAccess('\u03AF', 948) && ownerId != DataGridForm.ComputeCode('\u0153', 318))
            {
                // The not-owner message is shown only when confirm is true. In either case the
                // method returns false.
                if (confirm)
                {
                    ResourceForms.FormLegend.ShowMessage<IWin32Window, string, string>(ResourceForms.Common.MessageOwner(), ResourceForms.Common.NotOwnerText(), true, null, 1007, 977);
                }
                return false;
            }

            // The delete goes ahead only when ShowConfirmation returns 100. Any other result, such
            // as a dismissed dialog, returns false with nothing changed.
            if (confirm && SymbolManager2.Properties.Resources.ShowConfirmation<string, IWin32Window, string, string, string, string>(
                    ResourceForms.Common.DialogOwner(),
                    ResourceForms.OptionsPanel.DeletePromptText(),
                    new string[] { ResourceForms.OptionsPanel.DeletePromptLine1(), ResourceForms.OptionsPanel.DeletePromptLine2() },
                    null,
                    DataFeedForm.LookupText(6L, 6, 851695587),
                    DataFeedForm.LookupText(4L, 7, 851695586),
                    false,
                    DataFeedForm.LookupText(10L, 8, 851695597),
                    733,
                    743) != 100)
            {
                return false;
            }

            MySqlParameter userParameter = null;
            string sql = ResourceForms.OptionsPanel.LookupText(4L, 224318630, null, 7);
            // When this access check fails, the SQL gets an extra fragment and a parameter set
            // from ComputeCode, added to the command before the id parameter.
            if (!ResourceForms.FormLegend.CheckAccess(';', 32))
            {
                sql = sql + SymbolComboHelper.DecryptString(1814568889, 5, 14L, '\u00D2');
                userParameter = new MySqlParameter(StringLookup.Get(961373800, null, 1, 9L), MySqlDbType.Int32);
                userParameter.Value = DataGridForm.ComputeCode('\u02DA', 695);
            }

            bool deleted = false;
            using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
                    {
                        if (userParameter != null)
                        {
                            command.Parameters.Add(userParameter);
                        }

                        MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 11L, '\u00AB'), MySqlDbType.Int32);
                        idParameter.Value = recordId;
                        command.Parameters.Add(idParameter);
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    deleted = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            // Nothing outside the database changes unless the transaction committed.
            if (!deleted)
            {
                return false;
            }

            // Clears the rows under this row before the row itself is removed from its panel.
            beeSuperGrid.ClearRowsForContainer(cell.GridRow);
            cell.GridPanel.Rows.Remove(cell.GridRow);
            // The follow-up calls each receive the deleted record id, and the last three pass
            // false as their second argument.
            BrokerGridPanel.RemoveOptionEntries(recordId);
            OptionChainForm2.ExportSymbolFiles(recordId, false);
            SymbolOptionsForm.DeleteCacheFiles(recordId, false);
            OptionsChainDownloadForm.DeleteTempFiles(recordId, false);
            return true;
        }

        /// <summary>
        /// Runs five statements for the row's record in one transaction and returns whether they
        /// all committed. It needs an open connection, a valid cell, a passing access check and a
        /// record id of at least 1.
        /// </summary>
        public bool SaveRecord(GridCell cell, int targetId = -1)
        {
            if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            {
                return false;
            }

            if (cell == null || cell.GridRow == null || cell.GridPanel == null)
            {
                return false;
            }

            if (!ResourceForms.FormLegend.CheckAccess('p', 107))
            {
                return false;
            }

            int recordId;
            try
            {
                recordId = (int)cell.GridRow.Tag;
            }
            catch
            {
                recordId = -1;
            }

            if (recordId < 1)
            {
                return false;
            }

            bool saved = false;
            using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    MySqlParameter ownerParameter;
                    // A targetId of 1 or more becomes the owner value. Otherwise the value comes
                    // from ComputeCode, and the two branches build the parameter name from
                    // different lookup arguments. For example, SaveRecord(cell) uses the
                    // ComputeCode value, while SaveRecord(cell, 5) uses 5.
                    if (targetId >= 1)
                    {
                        ownerParameter = new MySqlParameter(StringLookup.Get(961373800, null, 1, 11L), MySqlDbType.Int32);
                        ownerParameter.Value = targetId;
                    }
                    else
                    {
                        ownerParameter = new MySqlParameter(StringLookup.Get(961373804, null, 5, 0L), MySqlDbType.Int32);
                        ownerParameter.Value = DataGridForm.ComputeCode('\u03AB', 966);
                    }

                    MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 0L, '\u000B'), MySqlDbType.Int32);
                    idParameter.Value = recordId;

                    string[] statements =
                    {
                        DataFeedForm.LookupText(2L, 6, 851690374),
                        DataFeedForm2.DecodeText(23, 1071700736, 2),
                        StringLookup.Get(961374560, null, 4, 3L),
                        DataFeedForm.LookupText(10L, 6, 851690433),
                        DataFeedForm2.DecodeText(7, 1071700932, 3)
                    };

                    // The same two parameter objects are added to each new command, so all five
                    // statements see the same owner and record id. A failure in any statement
                    // rolls back the ones before it.
                    foreach (string statement in statements)
                    {
                        using (MySqlCommand command = new MySqlCommand(statement, ConnectionHolder.cn))
                        {
                            command.Parameters.Add(ownerParameter);
                            command.Parameters.Add(idParameter);
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            return saved;
        }

        /// <summary>
        /// Runs a query keyed by id and collects the first column of every result row as an int. It
        /// expects ConnectionHolder.cn to be open already.
        /// </summary>
        internal static HashSet<int> LoadIdSet(int id)
        {
            HashSet<int> ids = new HashSet<int>();
            using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('L', 5, 1455503304, 2), ConnectionHolder.cn))
            {
                MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 9L, 'd'), MySqlDbType.Int32);
                idParameter.Value = id;
                command.Parameters.Add(idParameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int value = reader.GetInt32(0);
                        // Values of zero or below are skipped, and the set collapses repeats. For
                        // example, rows 3, 0, 3 and 7 give {3, 7}.
                        if (value > 0)
                        {
                            ids.Add(value);
                        }
                    }

                    reader.Close();
                }
            }

            return ids;
        }

        /// <summary>
        /// Each helper from here on does one property read or write on its first argument, typed
        /// through a generic constraint.
        /// </summary>
        internal static GridItemsCollection GetRowItems<T0>(T0 container, short key1, int key2) where T0 : GridContainer
        {
            return container.Rows;
        }

        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType value, char key1, int key2) where T0 : SuperGridControl
        {
            grid.ExpandButtonType = value;
        }

        internal static void SetRowHeaderOffset<T0>(T0 panel, int value, short key1, short key2) where T0 : GridPanel
        {
            panel.RowHeaderIndexOffset = value;
        }

        internal static void SetFinishButtonTabIndex<T0>(T0 wizard, int value, int key1, int key2) where T0 : Wizard
        {
            wizard.FinishButtonTabIndex = value;
        }

        internal static void SetCheckBoxStyle<T0>(T0 checkBox, eCheckBoxStyle value, int key1, int key2) where T0 : CheckBoxX
        {
            checkBox.CheckBoxStyle = value;
        }

        internal static void SetControlLeft<T0>(T0 control, int value, char key1, short key2) where T0 : Control
        {
            control.Left = value;
        }

        /// <summary>
        /// Returns the runtime type of the value, which can be a type derived from T0.
        /// </summary>
        internal static Type GetObjectType<T0>(T0 value, int key1, int key2)
        {
            return value.GetType();
        }
    }
}
