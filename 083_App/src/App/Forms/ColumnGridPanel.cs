/*
 * Defines a DevComponents SuperGrid panel whose rows are edited cell by cell and kept in step with
 * a MySQL database through the shared ConnectionHolder.cn connection. The constructor builds nine
 * columns: five editable ones (two numeric, three combo) and four hidden read-only companions
 * named Currency, FactorCurrency, KindCurrency and OwnerId, which the handlers read by ColumnId.
 * HandleCellEdit decides whether an edit may start, and SaveCellValue writes the result. Both
 * refuse edits unless the connection is open and the user is an admin or owns the row.
 * RemoveGridRow and SaveGridRow run their commands inside a POTransaction and treat the row's Tag
 * as its integer database id.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Properties;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace App.Forms
{
    internal sealed partial class ColumnGridPanel : GridPanel
    {
        /// <summary>
        /// Sets up columns and grid behaviour only; no data is loaded here, and rows are added by
        /// other code.
        /// </summary>
        public ColumnGridPanel()
        {
            // Each tag pairs a ColumnId with its alignment, editability and editor type. Header
            // texts come from lookup calls. The handlers below find cells through these ColumnId
            // values, so changing an id here changes which cell they read or write.
            var columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag()
                {
                    // Kind and Factor use the double input editor because SaveCellValue casts
                    // their EditorValue to double; with another editor type the cast would fail
                    // and the value would become null.
                    columnID = ColumnId.Kind,
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    HeaderText = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224315437, null, 0)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Factor,
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    HeaderText = StringLookup.Get(961375642, null, 4, 1L)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Signal,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = DataFeedForm.LookupText(8L, 3, 851690262)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Market,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = StringDecoder.Decode('-', 7, 1455502459, 7)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Position,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = StringLookup.Get(961375629, null, 2, 3L)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Currency,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = DataFeedForm2.DecodeText(11, 1071695560, 2),
                    IsVisible = false
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.FactorCurrency,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = DataFeedForm2.DecodeText(13, 1071695558, 7),
                    IsVisible = false
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.KindCurrency,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = StringDecoder.Decode('Á', 14, 1455499842, 8),
                    IsVisible = false
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.OwnerId,
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = StringLookup.Get(961375619, null, 3, 6L),
                    IsVisible = false
                },
            };
            // Turns the tag list into real grid columns on this panel; the third argument is
            // passed as null.
            GenericColumnTag.CreateColumns(this, columns, null);

            // Tree buttons and lines let this panel show nested rows, which GetOrAddChildPanel
            // relies on.
            ShowTreeButtons = true;
            // Editing is enabled at panel level, so permission is checked per edit by
            // HandleCellEdit and SaveCellValue, not by making the panel read-only.
            AllowEdit = true;
            ReadOnly = false;
            // Cell granularity makes each edit target one cell, matching the per-column switch
            // statements in the handlers.
            SelectionGranularity = SelectionGranularity.Cell;
            ExpandButtonType = ExpandButtonType.Square;

            ShowTreeLines = true;
            // Enter does not jump to the next row, so confirming an edit leaves the selection on
            // the edited row.
            EnterKeySelectsNextRow = false;
            Title.Visible = true;
            // Markup is enabled, so the looked-up title text is rendered as markup rather than as
            // plain text.
            Title.EnableMarkup = true;
            Title.Text = DataFeedForm2.DecodeText(3, 1071700879, 7);
            Title.RowHeight = 24;
        }

        /// <summary>
        /// Returns the first ColumnGridPanel already nested under the row, or creates and appends
        /// one. Repeated calls for the same row therefore reuse one child panel instead of stacking
        /// duplicates. A null row gives null.
        /// </summary>
        public static ColumnGridPanel GetOrAddChildPanel(GridRow row)
        {
            if (row == null) return null;

            foreach (var element in row.Rows)
            {
                if (element is ColumnGridPanel panel) return panel;
            }

            // The new panel goes at the end of row.Rows, after any other child elements.
            var newPanel = new ColumnGridPanel();
            row.Rows.Add(newPanel);
            return newPanel;
        }

        /// <summary>
        /// Start-edit handler. It sets e.Cancel to true first, so every early return refuses the
        /// edit. Only after the connection, argument, grid and ownership checks pass does it set
        /// Cancel to false. For combo columns it then prepares the editor with the row's hidden
        /// companion cell.
        /// </summary>
        public static void HandleCellEdit(GridEditEventArgs e)
        {
            e.Cancel = true;
            if (ConnectionHolder.cn == null) return;
            if (ConnectionHolder.cn.State != ConnectionState.Open) return;

            if (e == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (e.GridPanel == null) return;
            if (e.EditControl == null) return;

            // GetCell by ColumnId is available only on beeSuperGrid, so an edit in any other grid
            // type is refused.
            if (!(e.GridCell.SuperGrid is beeSuperGrid sg)) return;

            var r = e.GridCell.GridRow;
            var ownerCell = sg.GetCell(r, ColumnId.OwnerId);
            if (ownerCell == null) return;
            // A null or non-int owner value refuses the edit; RemoveGridRow falls back to -1.
            if (!(ownerCell.Value is int)) return;
            var ownerId = (int)ownerCell.Value;

            // A non-admin may edit only rows whose OwnerId equals their own SymbolManagerID. For
            // example, an owner of 7 and a non-admin user with id 3 gives a refused edit, while a
            // user with id 7 may edit.
            if (!UserInfo.IsAdmin && ownerId != UserInfo.SymbolManagerID)
            {
                e.Cancel = true;
                return;
            }

            // From here the edit is allowed even if the column has no GenericColumnTag. Kind and
            // Factor have no case below, so they edit with their own double editor unchanged.
            e.Cancel = false;
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag c)) return;

            var tag = (ColumnId)c.columnID;
            // Each combo column is paired with one hidden cell: Signal with Currency, Market with
            // FactorCurrency, and Position with KindCurrency. SaveCellValue uses the same pairs,
            // so they must change together.
            switch (tag)
            {
                case ColumnId.Signal:
                    GridComboEditor.ApplyComboEditor(e, sg.GetCell(r, ColumnId.Currency));
                    break;
                case ColumnId.Market:
                    GridComboEditor.PopulateComboEditor(e, sg.GetCell(r, ColumnId.FactorCurrency));
                    break;
                case ColumnId.Position:
                    GridComboEditor.InitComboCellEditor(e, sg.GetCell(r, ColumnId.KindCurrency));
                    break;
            }
        }

        /// <summary>
        /// End-edit handler. It uses the same cancel-first guard pattern as HandleCellEdit. Numeric
        /// columns are written here with a single UPDATE-style command, combo columns are passed to
        /// GridComboEditor together with their companion cell, and any other column is cancelled.
        /// </summary>
        public static void SaveCellValue(GridEditEventArgs e)
        {
            e.Cancel = true;
            if (ConnectionHolder.cn == null) return;
            if (ConnectionHolder.cn.State != ConnectionState.Open) return;

            if (e == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (e.GridPanel == null) return;
            if (e.EditControl == null) return;

            if (!(e.GridCell.SuperGrid is beeSuperGrid sg)) return;

            var r = e.GridCell.GridRow;
            var ownerCell = sg.GetCell(r, ColumnId.OwnerId);
            if (ownerCell == null) return;
            var ownerId = (int)ownerCell.Value;

            if (!UserInfo.IsAdmin && ownerId != UserInfo.SymbolManagerID)
            {
                e.Cancel = true;
                return;
            }

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag c)) return;

            // The row Tag is the record id and becomes the Int32 parameter that selects the row to
            // update.
            var id = (int)r.Tag;
            var tag = (ColumnId)c.columnID;
            object value = null;
            var columnName = string.Empty;

            switch (tag)
            {
                case ColumnId.Kind:
                    columnName = DataFeedForm.LookupText(11L, 8, 851697233);
                    double kind;
                    // A non-double EditorValue, such as null, makes the cast throw and becomes
                    // NaN. NaN leaves value null, so null is what the parameter and the cell then
                    // receive.
                    try
                    {
                        kind = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        kind = double.NaN;
                    }
                    if (!double.IsNaN(kind)) value = kind;
                    break;
                case ColumnId.Factor:
                    columnName = DataFeedForm2.DecodeText(6, 1071700048, 1);
                    double factor;
                    try
                    {
                        factor = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        factor = double.NaN;
                    }
                    if (!double.IsNaN(factor)) value = factor;
                    break;
                // Combo columns return straight after delegating. The save, the companion cell
                // update and the final e.Cancel are left to GridComboEditor, which receives a
                // column name, the row id and the paired hidden cell.
                case ColumnId.Market:
                    GridComboEditor.SaveCellValue(e, DataFeedForm2.DecodeText(14, 1071700587, 8), id, sg.GetCell(r, ColumnId.FactorCurrency));
                    return;
                case ColumnId.Position:
                    GridComboEditor.SaveSelectedItem(e, DataFeedForm2.DecodeText(27, 1071700579, 0), id, sg.GetCell(r, ColumnId.KindCurrency));
                    return;
                case ColumnId.Signal:
                    GridComboEditor.SaveComboSelection(e, DataFeedForm2.DecodeText(19, 1071700578, 1), id, sg.GetCell(r, ColumnId.Currency));
                    return;
                // Hidden columns and any column not listed above are never saved; the edit is
                // cancelled.
                default:
                    e.Cancel = true;
                    return;
            }

            // Admins get one query text. Non-admins get a different text plus an Int32 user
            // parameter holding their SymbolManagerID, so their command carries one extra
            // parameter. The column name is put into the text by string.Format, and the id and
            // value go in as parameters.
            MySqlParameter pUser = null;
            string query;
            if (UserInfo.IsAdmin)
            {
                query = string.Format(StringLookup.Get(961374639, null, 8, 12L), columnName);
            }
            else
            {
                query = string.Format(DataFeedForm2.DecodeText(4, 1071700556, 0), columnName);
                pUser = new MySqlParameter(StringLookup.Get(961373805, null, 4, 13L), MySqlDbType.Int32)
                { Value = UserInfo.SymbolManagerID };
            }

            // The command runs inside a POTransaction. The grid cell is changed only after Commit
            // returns, so the grid and the database stay in step when the write throws.
            var transaction = new POTransaction(ConnectionHolder.cn);
            try
            {
                using (var cm = new MySqlCommand(query, ConnectionHolder.cn))
                {
                    cm.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 4L, '\u0080'), MySqlDbType.Int32) { Value = id });
                    cm.Parameters.Add(new MySqlParameter(StringDecoder.Decode('¦', 0, 1455502747, 4), MySqlDbType.Double) { Value = value });
                    if (pUser != null) cm.Parameters.Add(pUser);
                    cm.ExecuteNonQuery();
                }
                transaction.Commit();
                // e.Cancel turns false only on success. On failure it stays true from the first
                // line, and the grid does not accept the edit.
                e.Cancel = false;
                e.GridCell.Value = value;

                // Setting AutoSizeMode to None and then back to its previous mode, followed by
                // Update, makes the grid lay out the column again for the new cell value.
                var autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
                e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
                sg.Update();
            }
            catch (Exception ex)
            {
                // Errors are rolled back and logged, not rethrown, so the caller sees only the
                // cancelled edit.
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                if (transaction != null) transaction.Dispose();
            }
        }

        /// <summary>
        /// Fully dispose a ‘Database Row’ from the SuperGrid panel (GUI)
        /// </summary>
        /// <param name="cell">Cell</param>
        /// <param name="confirm">Ask the user before deleting</param>
        /// <returns></returns>
        public bool RemoveGridRow(GridCell cell, bool confirm = true)
        {
            // Every failed guard returns false before any database or grid change.
            if (ConnectionHolder.cn == null) return false;
            if (ConnectionHolder.cn.State != ConnectionState.Open) return false;
            if (cell == null) return false;
            if (cell.GridRow == null) return false;
            if (cell.GridPanel == null) return false;

            var r = cell.GridRow;
            // A Tag that is not an int becomes -1, and any id below 1 (for example 0 or -1) is
            // rejected before the query is built.
            var tag = -1;
            try
            {
                tag = (int)r.Tag;
            }
            catch
            {
                tag = -1;
            }
            if (tag < 1) return false;

            if (!(cell.SuperGrid is beeSuperGrid sg)) return false;

            var ownerCell = sg.GetCell(r, ColumnId.OwnerId);
            // A missing or non-int owner becomes -1 here, whereas HandleCellEdit refuses such rows
            // outright.
            var ownerId = ownerCell?.Value is int owner ? owner : -1;

            if (!UserInfo.IsAdmin && ownerId != UserInfo.SymbolManagerID)
            {
                // With confirm false, a refused delete returns false silently, without a message.
                if (confirm)
                    Program.MsgBox.Show(ResourcesLabel.MSG_RECORD_NOT_OWNED, ResourcesLabel.MSG_RECORD_NOT_OWNED_TITLE);
                return false;
            }

            if (confirm)
            {
                // Only a dialog result of exactly 100 goes on to the delete; any other result
                // aborts it.
                if ((Program.MsgBox.Show(ResourcesLabel.MSG_BTN_DELETE_OPTION, ResourcesLabel.MSG_BTN_DELETE_OPTION_TITLE, eTaskDialogButton.Yes | eTaskDialogButton.No, eTaskDialogIcon.Information, eTaskDialogBackgroundColor.Blue)) != 100) return false;
            }

            MySqlParameter pUser = null;
            // The base delete text is extended for non-admins by an extra clause and a user
            // parameter, so they can delete only their own records.
            var query = SymbolComboHelper.DecryptString(1814568489, 5, 13L, 'õ');
            if (!UserInfo.IsAdmin)
            {
                query = string.Concat(query, SymbolComboHelper.DecryptString(1814568888, 4, 15L, 'ò'));
                pUser = new MySqlParameter(StringLookup.Get(961373807, null, 6, 13L), MySqlDbType.Int32)
                { Value = UserInfo.SymbolManagerID };
            }

            // isValid turns true only after Commit. Any exception leaves it false, so the grid and
            // the caches are left untouched.
            bool isValid = false;
            var transaction = new POTransaction(ConnectionHolder.cn);
            try
            {
                using (var cm = new MySqlCommand(query, ConnectionHolder.cn))
                {
                    if (pUser != null) cm.Parameters.Add(pUser);
                    cm.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 3L, '\u0092'), MySqlDbType.Int32) { Value = tag });
                    cm.ExecuteNonQuery();
                }
                transaction.Commit();
                isValid = true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                if (transaction != null) transaction.Dispose();
            }

            if (!isValid) return false;

            // Nested rows under the record are cleared first, then the row itself is removed from
            // its panel.
            beeSuperGrid.ClearRowsForContainer(r);
            cell.GridPanel.Rows.Remove(r);

            // After the row is gone, four cleanup calls run, each keyed by the deleted record id.
            BrokerGridPanel.RemoveFutureEntries(tag);
            ContractEditorForm.ReloadSymbols(tag, false);
            ContractEditorForm2.DeleteItemFiles(tag, false);
            FuturesSymbolForm.ClearCacheFiles(tag, false);
            return true;
        }

        /// <summary>
        /// Admin-only. It runs five commands in one transaction, and they share the same owner and
        /// row parameters. The owner is the given id when it is 1 or more, otherwise the current
        /// user's SymbolManagerID; for example, id -1 with SymbolManagerID 12 gives an owner of 12.
        /// It returns true only if all five commands commit.
        /// </summary>
        public bool SaveGridRow(GridCell cell, int id = -1)
        {
            if (ConnectionHolder.cn == null) return false;
            if (ConnectionHolder.cn.State != ConnectionState.Open) return false;
            if (cell == null) return false;
            if (cell.GridRow == null) return false;
            if (cell.GridPanel == null) return false;
            if (!UserInfo.IsAdmin) return false;

            var tag = -1;
            try
            {
                tag = (int)cell.GridRow.Tag;
            }
            catch
            {
                tag = -1;
            }
            if (tag < 1) return false;

            bool isValid = false;
            var transaction = new POTransaction(ConnectionHolder.cn);
            try
            {
                MySqlParameter pOwner;
                if (id >= 1)
                    pOwner = new MySqlParameter(StringLookup.Get(961373804, null, 5, 2L), MySqlDbType.Int32)
                    { Value = id };
                else
                    pOwner = new MySqlParameter(StringLookup.Get(961373803, null, 2, 2L), MySqlDbType.Int32)
                    { Value = UserInfo.SymbolManagerID };

                var pRow = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 4L, '\u0094'), MySqlDbType.Int32)
                { Value = tag };

                // The id argument is also passed to the lookup that yields this first command
                // text.
                using (var cm = new MySqlCommand(StringDecoder.Decode('L', id, 1455503111, 7), ConnectionHolder.cn))
                {
                    cm.Parameters.Add(pOwner);
                    cm.Parameters.Add(pRow);
                    cm.ExecuteNonQuery();
                }

                using (var cm = new MySqlCommand(SymbolComboHelper.DecryptString(1814568694, 8, 3L, '\u001C'), ConnectionHolder.cn))
                {
                    cm.Parameters.Add(pOwner);
                    cm.Parameters.Add(pRow);
                    cm.ExecuteNonQuery();
                }

                using (var cm = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(5L, 224318623, null, 8), ConnectionHolder.cn))
                {
                    cm.Parameters.Add(pOwner);
                    cm.Parameters.Add(pRow);
                    cm.ExecuteNonQuery();
                }

                using (var cm = new MySqlCommand(StringDecoder.Decode('ð', 0, 1455503171, 4), ConnectionHolder.cn))
                {
                    cm.Parameters.Add(pOwner);
                    cm.Parameters.Add(pRow);
                    cm.ExecuteNonQuery();
                }

                using (var cm = new MySqlCommand(SymbolComboHelper.DecryptString(1814568632, 1, 6L, '8'), ConnectionHolder.cn))
                {
                    cm.Parameters.Add(pOwner);
                    cm.Parameters.Add(pRow);
                    cm.ExecuteNonQuery();
                }

                // Commit runs only after all five commands finish. An exception in any of them
                // rolls back the whole set and returns false.
                transaction.Commit();
                isValid = true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                if (transaction != null) transaction.Dispose();
            }
            return isValid;
        }

        /// <summary>
        /// Runs one query with id as its Int32 parameter and reads the first column of each row.
        /// Only positive values are kept, and duplicates collapse in the HashSet. A query with no
        /// rows gives an empty set.
        /// </summary>
        internal static HashSet<int> LoadIdSet(int id)
        {
            var ids = new HashSet<int>();
            using (var cm = new MySqlCommand(StringDecoder.Decode('?', id, 1455497757, 3), ConnectionHolder.cn))
            {
                cm.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 8L, 'Æ'), MySqlDbType.Int32) { Value = id });
                using (var reader = cm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var value = reader.GetInt32(0);
                        if (value > 0) ids.Add(value);
                    }
                    reader.Close();
                }
            }
            return ids;
        }

        /// <summary>
        /// Holds references to wizard pages, labels, inputs, layout tables and a button panel. It
        /// has no behaviour, and no code here assigns its fields, so they stay null until set
        /// elsewhere.
        /// </summary>
        internal sealed class WizardControls
        {
            internal WizardPage FirstPage;
            internal System.Windows.Forms.Label CaptionLabel;
            internal WizardPage SecondPage;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal WizardPage ThirdPage;
            internal DevComponents.DotNetBar.Controls.TextBoxX NameTextBox;
            internal System.Windows.Forms.Label AmountLabel;
            internal System.Windows.Forms.Label DateLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal DevComponents.Editors.DoubleInput PriceInput;
            internal beeTableLayoutPanel DetailTable;
            internal beeTableLayoutPanel SummaryTable;
            internal beeTableLayoutPanel FooterTable;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX ActiveCheckBox;
            internal PanelEx ButtonPanel;

            internal WizardControls()
            {
            }
        }

        /// <summary>
        /// Holds two grid columns and three button items for a name/value editor. It contains no
        /// logic, and its fields are null until assigned.
        /// </summary>
        internal sealed class ColumnControls
        {
            internal GridColumn NameColumn;
            internal GridColumn ValueColumn;
            internal ButtonItem EditButton;
            internal ButtonItem DeleteButton;
            internal ButtonItem SaveButton;

            internal ColumnControls()
            {
            }
        }
    }
}
