/*
 * Shows securities in a SuperGrid panel with two editable numeric columns, three editable combo
 * columns (category, group, subgroup) and four hidden read-only columns that hold the matching ids
 * and the owner. The static ValidateCellEdit and SaveCellEdit handlers check the open Connection2,
 * the edit arguments and the row's owner against UserInfo.SymbolManagerID before allowing or
 * saving an edit. SaveCellEdit writes a numeric field with a parameterized MySQL command inside a
 * POTransaction, while combo edits are handed to ComboCellEditor together with their hidden id
 * cell. DeleteSecurity and SaveCellValue run their own transactional statements keyed by the int
 * id stored in each row's Tag. LoadSymbolIds reads the positive ids that one query returns into a
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;


using SymbolManagerConnector;

using beeUI;

using zalneBex;

using calneVo;

namespace SecurityGrid
{

    internal sealed class SecuritiesPanel : GridPanel
    {
        /// <summary>
        /// The values are the column ids: the constructor stores them in GenericColumnTag.columnID,
        /// the handlers cast columnID back to this enum, and grid.GetCell is called with them to
        /// reach a sibling cell in the same row.
        /// </summary>
        private enum ResourceKey
        {
            columnValue,
            columnSecondValue,
            columnCategory,
            columnGroup,
            columnSubgroup,
            columnCategoryId,
            columnGroupId,
            columnSubgroupId,
            columnOwner
        }



        /// <summary>
        /// Builds the nine columns and then sets up the panel: selection by single cell, square
        /// expand buttons with tree buttons and lines, Enter not moving to the next row, and a
        /// visible markup title 24 pixels high.
        /// </summary>
        public SecuritiesPanel()
        {
            // Only the first five tags have ReadOnly false. The two numeric ones use a double
            // input editor and the three combo ones use GridComboBoxExEditControl. The last four
            // are hidden, read-only holders whose values the handlers read for combo setup, saving
            // and owner checks.
            List<GenericColumnTag> columns = new List<GenericColumnTag>{
                new GenericColumnTag{columnID = ResourceKey.columnValue, Alignment = Alignment.MiddleRight, AutoSize = true, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl), HeaderText = SymbolManager2.Resources.Forms.FormSectors.Ⴗ(1, null, typeof(BrokerEditForm), 1750126161)},
                new GenericColumnTag{columnID = ResourceKey.columnSecondValue, Alignment = Alignment.MiddleRight, AutoSize = true, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl), HeaderText = LegendForm.DecodeString(174621467, 5, null)},
                new GenericColumnTag{columnID = ResourceKey.columnCategory, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = SymbolManager2.Resources.Forms.FormSectors.Ⴗ(0, null, typeof(OrderParameters), 1750124096)},
                new GenericColumnTag{columnID = ResourceKey.columnGroup, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = PurchaseOrderPanel.ReadTableString(7, 3, typeof(BrokerGridPanel.EntryListHolder), 1009694951)},
                new GenericColumnTag{columnID = ResourceKey.columnSubgroup, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = LegendForm.DecodeString(174621476, 5, null)},
                new GenericColumnTag{columnID = ResourceKey.columnCategoryId, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = PurchaseOrderPanel.ReadTableString(0, 8, typeof(SymbolManager2.Resources.NewSecurities.Common), 1009694565), IsVisible = false},
                new GenericColumnTag{columnID = ResourceKey.columnGroupId, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = PurchaseOrderPanel.ReadTableString(5, 8, typeof(ComboBoxHelper), 1009694590), IsVisible = false},
                new GenericColumnTag{columnID = ResourceKey.columnSubgroupId, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = BrokersForm.DecodeLookupString(5, 510000147, null), IsVisible = false},
                new GenericColumnTag{columnID = ResourceKey.columnOwner, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = LegendForm.DecodeString(174621482, 2, null), IsVisible = false}
            };
            // The handlers later treat each column's Tag as a GenericColumnTag and switch on its
            // columnID. A column whose Tag is anything else makes both handlers return early.
            GenericColumnTag.CreateColumns(this, columns, null);
            CommissionEditorForm.ႳႭ<Font, GridPanel>(this, null, 519, '\u022A');
            FlagHelper.ႰႤ<GridPanel>(this, true, '\u0307', 770);
            FuturesSymbolEditForm.ConfigureGridPanel<GridPanel>(this, true, 271, 292);
            DataEntryForm.SetGridOptions<GridContainer>(this, false, 261, 301);
            FlagHelper.ႰႤ<GridPanel>(this, true, '\u02DB', 735);
            this.SelectionGranularity = SelectionGranularity.Cell;
            this.ExpandButtonType = ExpandButtonType.Square;
            this.ShowTreeButtons = true;
            FuturesSymbolEditForm.ConfigureGridPanel<GridPanel>(this, true, 865, 845);
            this.ShowTreeLines = true;
            this.EnterKeySelectsNextRow = false;
            this.Title.Visible = true;
            this.Title.EnableMarkup = true;
            this.Title.Text = PurchaseOrderPanel.ReadTableString(8, 5, typeof(LegendLoader.SecuritiesColumns), 1009694964);
            this.Title.RowHeight = 24;
        }

        #region Methods

        /// <summary>
        /// Returns the first SecuritiesPanel found among the group row's child rows, so repeated
        /// calls on the same row reuse one panel. A new panel is created and appended only when
        /// none exists yet. A null row yields null.
        /// </summary>
        public static SecuritiesPanel GetOrCreatePanel(GridRow groupRow)
        {
            if (groupRow == null)
            {
                return null;
            }
            foreach (GridElement element in groupRow.Rows)
            {
                SecuritiesPanel existing = element as SecuritiesPanel;
                if (existing != null)
                {
                    return existing;
                }
            }
            SecuritiesPanel panel = new SecuritiesPanel();
            groupRow.Rows.Add(panel);
            return panel;
        }

        /// <summary>
        /// Decides whether a cell edit may start. Cancel is set to true first, so every early
        /// return refuses the edit. Cancel is cleared only after the owner check passes, and for
        /// the three combo columns the editor is then filled from the row's hidden id cell.
        /// </summary>
        public static void ValidateCellEdit(GridEditEventArgs e)
        {
            e.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
            {
                return;
            }
            beeSuperGrid grid = e.GridCell.SuperGrid as beeSuperGrid;
            if (grid == null)
            {
                return;
            }
            // The owner is read from the hidden owner column of the row being edited.
            GridCell ownerCell = grid.GetCell(e.GridCell.GridRow, ResourceKey.columnOwner);
            if (ownerCell == null)
            {
                return;
            }
            // A null or non-int owner value refuses the edit.
            if (!(ownerCell.Value is int))
            {
                return;
            }
            int ownerId = (int)ownerCell.Value;
            if (!FlagHelper.ႷႳ(248, 192) && ownerId != UserInfo.SymbolManagerID)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }
            _ = (int)e.GridCell.GridRow.Tag;
            // Each combo column uses its own ComboCellEditor method and passes the hidden id cell
            // that matches it. Any other column, such as the two numeric ones, gets no extra setup
            // and keeps Cancel false.
            switch ((ResourceKey)tag.columnID)
            {
                case ResourceKey.columnCategory:
                    ComboCellEditor.PopulateComboEditor2(e, grid.GetCell(e.GridCell.GridRow, ResourceKey.columnCategoryId));
                    break;
                case ResourceKey.columnGroup:
                    ComboCellEditor.PopulateComboEditor(e, grid.GetCell(e.GridCell.GridRow, ResourceKey.columnGroupId));
                    break;
                case ResourceKey.columnSubgroup:
                    ComboCellEditor.PopulateComboBoxFromCell(e, grid.GetCell(e.GridCell.GridRow, ResourceKey.columnSubgroupId));
                    break;
            }
        }

        /// <summary>
        /// Commits a finished cell edit. Cancel starts as true and becomes false only after the
        /// database write commits, which tells the caller whether to keep the new value. The two
        /// numeric columns are written by the SQL below. The combo columns are passed to
        /// ComboCellEditor, and any other column is left cancelled.
        /// </summary>
        public static void SaveCellEdit(GridEditEventArgs e)
        {
            e.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
            {
                return;
            }
            beeSuperGrid grid = e.GridCell.SuperGrid as beeSuperGrid;
            if (grid == null)
            {
                return;
            }
            GridCell ownerCell = grid.GetCell(e.GridCell.GridRow, ResourceKey.columnOwner);
            if (ownerCell == null)
            {
                return;
            }
            int ownerId = (int)ownerCell.Value;
            if (!FlagHelper.ႷႳ(509, 453) && ownerId != UserInfo.SymbolManagerID)
            {
                e.Cancel = true;
                return;
            }
            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }
            // The row's Tag holds the security id. It becomes the id parameter of the update and
            // is also passed to the combo save methods.
            int rowId = (int)e.GridCell.GridRow.Tag;
            ResourceKey column = (ResourceKey)tag.columnID;
            object value = null;
            string fieldName = string.Empty;
            // Double is only a starting value. Both numeric branches set it again, and the other
            // branches return before it is used.
            MySqlDbType dbType = MySqlDbType.Double;
            switch (column)
            {
                case ResourceKey.columnValue:
                    fieldName = LegendForm.DecodeStringAlt(6L, 16, 5, 1476785538);
                    dbType = MySqlDbType.Double;
                    double firstValue;
                    // For example, a boxed double 2.5 from the editor becomes the value 2.5. An
                    // unboxing failure, such as a boxed int or a null EditorValue, is caught and
                    // turned into NaN, which leaves value null, and that null is what gets written
                    // to the parameter.
                    try
                    {
                        firstValue = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        firstValue = double.NaN;
                    }
                    if (!double.IsNaN(firstValue))
                    {
                        value = firstValue;
                    }
                    break;
                case ResourceKey.columnSecondValue:
                    fieldName = PurchaseOrderPanel.ReadTableString(14, 4, typeof(ConnectionSettingsPanel), 1009693826);
                    dbType = MySqlDbType.Double;
                    double secondValue;
                    // This follows the same path as the first numeric column but uses its own
                    // field name. A value that cannot be read as a double ends up as a null
                    // parameter value.
                    try
                    {
                        secondValue = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        secondValue = double.NaN;
                    }
                    if (!double.IsNaN(secondValue))
                    {
                        value = secondValue;
                    }
                    break;
                case ResourceKey.columnCategory:
                    // The combo branches return right after the call, so the SQL below runs only
                    // for the two numeric columns. Cancel is still true when the call starts, and
                    // the shown code does not change it afterwards.
                    ComboCellEditor.SaveComboCellValue(e, CommissionForm.ႷႨ(7, '\u00CA', 659078004, 1), rowId, grid.GetCell(e.GridCell.GridRow, ResourceKey.columnCategoryId));
                    return;
                case ResourceKey.columnGroup:
                    ComboCellEditor.CommitComboEdit(e, CommissionForm.ႷႨ(16, '\u0080', 659078013, 8), rowId, grid.GetCell(e.GridCell.GridRow, ResourceKey.columnGroupId));
                    return;
                case ResourceKey.columnSubgroup:
                    ComboCellEditor.SaveComboSelection(e, CommissionForm.ႷႨ(19, 'h', 659078004, 1), rowId, grid.GetCell(e.GridCell.GridRow, ResourceKey.columnSubgroupId));
                    return;
                default:
                    e.Cancel = true;
                    break;
            }
            // An empty field name is left only by the default branch. That branch exits here with
            // the edit still cancelled.
            if (string.IsNullOrEmpty(fieldName))
            {
                return;
            }

            MySqlParameter userParameter = null;
            string sql;
            // The field name is put into the SQL text with string.Format, because parameters can
            // carry values but not column names. The name comes from a fixed call for each column,
            // never from the edited value. When the ႷႳ call returns false, a second template is
            // used and an extra Int32 parameter carries the current user's id.
            if (FlagHelper.ႷႳ(299, 275))
            {
                sql = string.Format(LegendForm.DecodeString(174623374, 7, null), fieldName);
            }
            else
            {
                sql = string.Format(PurchaseOrderPanel.ReadTableString(15, 1, typeof(SymbolManager2.DataManagerExt), 1009694871), fieldName);
                userParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
            }

            // Commit runs only after ExecuteNonQuery succeeds. Any exception leads to Rollback and
            // a log entry, and Cancel stays true so the cell keeps its old value. The transaction
            // is disposed in every case.
            POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
            try
            {
                using (MySqlCommand cmd = new MySqlCommand(sql, ConnectionHolder.Connection2))
                {
                    MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(1, null, typeof(BrokerGridPanel.DbRowLoader), 1750130641), MySqlDbType.Int32);
                    idParameter.Value = rowId;
                    cmd.Parameters.Add(idParameter);
                    MySqlParameter valueParameter = new MySqlParameter(BrokersForm.DecodeLookupString(6, 510000205, null), dbType);
                    valueParameter.Value = value;
                    cmd.Parameters.Add(valueParameter);
                    if (userParameter != null)
                    {
                        cmd.Parameters.Add(userParameter);
                    }
                    cmd.ExecuteNonQuery();
                }
                transaction.Commit();
                e.Cancel = false;
                // The grid cell gets the same value that was just written, which is null when the
                // editor value could not be read.
                e.GridCell.Value = value;
                // Setting AutoSizeMode to None and then back to its saved mode makes the column
                // recompute its width for the new content.
                ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
                e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
                grid.Update();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                ((IDisposable)transaction).Dispose();
            }
        }

        /// <summary>
        /// Deletes the security in the cell's row. It returns false when the connection is not
        /// open, the cell has no row or panel, the Tag is not an int of at least 1, or the grid is
        /// not a beeSuperGrid. It also returns false when the owner check fails or the user does
        /// not confirm. Only a committed delete changes the grid.
        /// </summary>
        public bool DeleteSecurity(GridCell cell, bool showMessage = true)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            if (cell == null || cell.GridRow == null || cell.GridPanel == null)
            {
                return false;
            }
            // A Tag that cannot be unboxed as int is caught and becomes -1. The check below then
            // rejects it together with 0 and negative ids.
            int securityId = -1;
            try
            {
                securityId = (int)cell.GridRow.Tag;
            }
            catch
            {
                securityId = -1;
            }
            if (securityId < 1)
            {
                return false;
            }
            beeSuperGrid grid = cell.SuperGrid as beeSuperGrid;
            if (grid == null)
            {
                return false;
            }
            int ownerId = FlagHelper.ႰႣ<beeSuperGrid, object, GridRow>(grid, cell.GridRow, ResourceKey.columnOwner, -1, '\u00CE', 180);
            // Unless the ႷႳ call returns true, a row whose owner differs from the current user is
            // refused. When showMessage is true, a message is shown before the method returns
            // false.
            if (!FlagHelper.ႷႳ(123, 67) && ownerId != UserInfo.SymbolManagerID)
            {
                if (showMessage)
                {
                    SymbolManager2.Resources.NewSecurities.Common.ႰႭ<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ႤႤႤ(), SymbolManager2.Resources.Forms.Common.ႤႤႷ(), true, null, '\u0211', '\u020F');
                }
                return false;
            }
            // Passing false for showMessage skips both the ownership message and this
            // confirmation. When the confirmation is shown, only the answer 100 continues, and any
            // other result returns false without touching the database.
            if (showMessage)
            {
                int answer = ComboCellEditor.ShowTaskMessage<string, string, IWin32Window, string, string, string>(
                    SymbolManager2.Resources.Forms.Common.ႼႼ(),
                    SymbolManager2.Resources.Forms.FuturesPanel.ႰႨ(),
                    new string[] { SymbolManager2.Resources.Forms.FuturesPanel.ႰႼ(), SymbolManager2.Resources.Forms.FuturesPanel.ႰႣ() },
                    null,
                    LegendForm.DecodeStringAlt(14L, 3, 2, 1476781563),
                    LegendForm.DecodeStringAlt(11L, 26, 1, 1476781560),
                    false,
                    LegendForm.DecodeStringAlt(9L, 0, 7, 1476781566),
                    424,
                    '\u0198');
                if (answer != 100)
                {
                    return false;
                }
            }

            MySqlParameter userParameter = null;
            // When the ႷႳ call returns false, an extra SQL fragment is appended and the current
            // user's id is bound as an added parameter. That user parameter is added to the
            // command before the id parameter.
            string sql = CommissionForm.ႷႨ(31, '\u00CE', 659073654, 2);
            if (!FlagHelper.ႷႳ(982, 1006))
            {
                sql = string.Concat(sql, CommissionForm.ႷႨ(13, '0', 659074794, 6));
                userParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
            }

            // deleted becomes true only after the commit, so a failed or rolled-back delete leaves
            // the grid row and the cleanup calls untouched.
            bool deleted = false;
            POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
            try
            {
                using (MySqlCommand cmd = new MySqlCommand(sql, ConnectionHolder.Connection2))
                {
                    if (userParameter != null)
                    {
                        cmd.Parameters.Add(userParameter);
                    }
                    MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(5, null, typeof(BrokerGridPanel.EntryListHolder), 1750130645), MySqlDbType.Int32);
                    idParameter.Value = securityId;
                    cmd.Parameters.Add(idParameter);
                    cmd.ExecuteNonQuery();
                }
                transaction.Commit();
                deleted = true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                ((IDisposable)transaction).Dispose();
            }

            if (!deleted)
            {
                return false;
            }
            // After the database delete, the row's contents are cleared and the row is removed
            // from its panel. The security id is then passed to four follow-up calls, each with
            // false as the second argument.
            beeSuperGrid.ClearRowsForContainer(cell.GridRow);
            cell.GridPanel.Rows.Remove(cell.GridRow);
            BrokerGridPanel.RemoveFutureEntries(securityId);
            FuturesSymbolEditForm.LaunchSymbolLookup(securityId, false);
            CommissionEditorForm.DeleteSymbolFiles(securityId, false);
            FuturesSymbolForm.ClearCacheFiles(securityId, false);
            return true;
        }

        /// <summary>
        /// Runs five statements against the security in the cell's row, all sharing one owner
        /// parameter and one id parameter. The method needs an open connection, a valid cell, the
        /// ႷႳ call returning true and an int Tag of at least 1. It returns true only after Commit
        /// succeeds.
        /// </summary>
        public bool SaveCellValue(GridCell cell, int newOwnerId = -1)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            if (cell == null || cell.GridRow == null || cell.GridPanel == null)
            {
                return false;
            }
            if (!FlagHelper.ႷႳ(635, 579))
            {
                return false;
            }
            int securityId = -1;
            try
            {
                securityId = (int)cell.GridRow.Tag;
            }
            catch
            {
                securityId = -1;
            }
            if (securityId < 1)
            {
                return false;
            }

            bool saved = false;
            POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
            try
            {
                MySqlParameter ownerParameter = new MySqlParameter(LegendForm.DecodeString(174625500, 8, null), MySqlDbType.Int32);
                // The owner falls back to the current user when no real id is given. For example,
                // the default -1 or 0 binds UserInfo.SymbolManagerID, while 7 binds 7.
                if (newOwnerId >= 1)
                {
                    ownerParameter.Value = newOwnerId;
                }
                else
                {
                    ownerParameter.Value = UserInfo.SymbolManagerID;
                }
                MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(3, null, typeof(CommissionWizardForm), 1750130643), MySqlDbType.Int32);
                idParameter.Value = securityId;

                string[] statements = new string[]
                {
                    BrokersForm.DecodeLookupString(5, 509998412, null),
                    CommissionForm.ႷႨ(22, '\u0089', 659073442, 0),
                    SymbolManager2.Resources.Forms.FormSectors.Ⴗ(0, null, typeof(BrokerGridPanel.ColumnMapHolder), 1750124153),
                    BrokersForm.DecodeLookupString(3, 509998223, null),
                    CommissionForm.ႷႨ(12, 'h', 659073435, 4)
                };
                // The same two parameter objects are added to each new command. Commit runs only
                // after all five statements succeed, and an exception in any of them skips the
                // remaining statements and goes to Rollback.
                foreach (string statement in statements)
                {
                    using (MySqlCommand cmd = new MySqlCommand(statement, ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(ownerParameter);
                        cmd.Parameters.Add(idParameter);
                        cmd.ExecuteNonQuery();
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
            finally
            {
                ((IDisposable)transaction).Dispose();
            }
            return saved;
        }

        /// <summary>
        /// Runs one query bound to the given id and collects the first column of each row as an
        /// int. Zero and negative values are skipped and duplicates collapse in the set, so an
        /// empty result gives an empty set. Connection2 is not checked here, so it must already be
        /// open.
        /// </summary>
        internal static HashSet<int> LoadSymbolIds(int id)
        {
            HashSet<int> ids = new HashSet<int>();
            using (MySqlCommand cmd = new MySqlCommand(BrokersForm.DecodeLookupString(1, 509996660, null), ConnectionHolder.Connection2))
            {
                MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(6, null, typeof(SymbolManager2.Resources.Forms.FormTicks), 1750130646), MySqlDbType.Int32);
                idParameter.Value = id;
                cmd.Parameters.Add(idParameter);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int value = reader.GetInt32(0);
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

        #endregion
    }
}
