/*
 * Two static handlers link a SuperGrid combo-box editor to a lookup list and to a MySQL table.
 * HandleFilterBeginEdit fills a column's filter editor from GetItemSet, copies the filter header
 * colors onto it and fixes the column and editor widths to the list's Position. SaveGridCellValue
 * takes the item chosen in a cell editor and writes its integer Value for recordId inside a
 * POTransaction. Only after a commit does it show the item's text in the edited cell and the
 * integer in valueCell. Both need the shared ConnectionHolder.Connection to be open, and each sets
 * Cancel to false only in its final steps.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;
using zalneBex;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        public static void HandleFilterBeginEdit(DevComponents.DotNetBar.SuperGrid.GridFilterBeginEditEventArgs e, bool alternate)
        {
            SymbolSelectionForm.SetCancel(e, true, 759, 643);
            // Nothing is filled without an open shared connection; the method just returns and
            // leaves Cancel as the call above left it.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            if (e is null)
            {
                return;
            }

            if (e.GridColumn == null)
            {
                return;
            }

            if (e.FilterPanel == null)
            {
                return;
            }

            if (e.GridColumn.EditControl == null)
            {
                return;
            }

            // Only a GridComboBoxExEditControl can take the ComboItem list; any other editor type
            // ends the method here.
            GridComboBoxExEditControl editor = e.GridColumn.EditControl as GridComboBoxExEditControl;
            if (!(editor is GridComboBoxExEditControl))
            {
                return;
            }

            BaseVisualStyle style = BrokerEntryForm.GetFilterHeaderStyle(e.FilterPanel, '»', 'º');
            // Font is null whenever the header style is not a FilterColumnHeaderVisualStyle, and
            // GetItemSet receives that null together with the alternate flag.
            System.Drawing.Font font = ((style is FilterColumnHeaderVisualStyle)) ? (style as FilterColumnHeaderVisualStyle).Font : null;
            object itemSet = GetItemSet(font, alternate);
            if (((object)itemSet == null))
            {
                return;
            }

            // A list object with a null Items collection is treated like no list at all, so the
            // editor keeps its old items.
            if (((itemSet as ComboCellEditor.ComboItemList).Items == null))
            {
                return;
            }
            // The editor's items are cleared and then refilled from Items, so each begin-edit
            // rebuilds the list instead of adding to the previous one.
            FuturesSymbolDialog.GetComboBoxItems(editor, 917, 1012).Clear();
            ProgressForm.SetStretchBehavior(editor, DevComponents.DotNetBar.SuperGrid.StretchBehavior.Both, 701, 'ˆ');

            foreach (beeUI.ComboItem item in (itemSet as ComboCellEditor.ComboItemList).Items)
            {
                FuturesSymbolDialog.GetComboBoxItems(editor, 954, 987).Add(item);
            }

            if (style is FilterColumnHeaderVisualStyle)
            {
                // BackColor is copied only when the style has a Background, and then only its
                // Color1; ForeColor is taken from TextColor either way.
                if ((style as FilterColumnHeaderVisualStyle).Background != null)
                {
                    editor.BackColor = (style as FilterColumnHeaderVisualStyle).Background.Color1;
                }

                editor.ForeColor = (style as FilterColumnHeaderVisualStyle).TextColor;
            }

            // Auto-sizing is turned off before the width is set, so the fixed width is not
            // recomputed from the content. With a Position of 120, the column width, minimum
            // width, editor width and drop-down width all become 120.
            e.GridColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            e.GridColumn.Width = (itemSet as ComboCellEditor.ComboItemList).Position;
            e.GridColumn.MinimumWidth = (itemSet as ComboCellEditor.ComboItemList).Position;
            e.GridColumn.InvalidateLayout();
            editor.Width = ((ComboCellEditor.ComboItemList)itemSet).Position;
            editor.DropDownWidth = (itemSet as ComboCellEditor.ComboItemList).Position;
            // Cancel is cleared only here, after the editor is filled and sized; every earlier
            // return skips this line.
            e.Cancel = false;
        }

        public static void SaveGridCellValue(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e, string targetName, int recordId, DevComponents.DotNetBar.SuperGrid.GridCell valueCell)
        {
            // Cancel is set first so that every early return below rejects the edit; it is cleared
            // only after the database write has committed.
            e.Cancel = true;
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            if (e == null)
            {
                return;
            }

            if (RecordEditForm.GetGridCell(e, 'Ô', 'Ô') == null)
            {
                return;
            }

            if (CommissionEntryForm.GetRowOfCell(RecordEditForm.GetGridCell(e, 'ƶ', 'ƶ'), 620, 516) == null)
            {
                return;
            }

            if (MarketEditForm.GetGridColumn(RecordEditForm.GetGridCell(e, 'Ǚ', 'Ǚ'), 136, 184) == null)
            {
                return;
            }

            // The cell, its row and column, and both edit-event lookups must be non-null before
            // any value is read.
            if (EditEventGetter.ႳႰ(e, 16, 28) == null)
            {
                return;
            }

            if (ContractEditForm.GetEditControl(e, 786, 893) == null)
            {
                return;
            }

            if (ComboItemHelper.IsEmptyString(targetName, '̯', 843))
            {
                return;
            }

            // A recordId of zero or less is rejected, so no UPDATE runs without a positive id.
            if (recordId <= 0)
            {
                return;
            }

            if (valueCell == null)
            {
                return;
            }

            GridComboBoxExEditControl editor = ContractEditForm.GetEditControl(e, 341, 314) as GridComboBoxExEditControl;
            if (!(editor is GridComboBoxExEditControl))
            {
                return;
            }

            beeUI.ComboItem selected = editor.SelectedItem as beeUI.ComboItem;
            if (!(selected is beeUI.ComboItem))
            {
                return;
            }

            // The cast below is an unboxing conversion: it throws when Value is null or holds
            // anything but a boxed int, such as 5L. The edit is then cancelled before any database
            // work.
            System.Int32 value = -1;
            try
            {
                value = (int)selected.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            object transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection);
            try
            {
                MySqlParameter extraParameter = null;
                // targetName goes into the statement text, while the chosen value and recordId are
                // bound as Int32 parameters further down.
                object sql = PurchaseOrderControl.FormatMessage(BrokerCostForm.DecodeString(1, 5L, 1351612974), targetName, 'ȹ', 'ȩ');
                // One branch appends more text built from targetName; the other appends a clause
                // plus an extra Int32 parameter whose value comes from ComputeKey.
                if (SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(293, 260))
                {
                    sql = BrokerEntryForm.ConcatenateStrings(sql as string, ColumnMappingWizard.DecodeString(6, targetName, 1188767394), '~', '-');
                }
                else
                {
                    sql = BrokerEntryForm.ConcatenateStrings(sql as string, EditEventGetter.Ⴗ(0, 376849151, null), 'Ɍ', 'ȟ');
                    extraParameter = new MySql.Data.MySqlClient.MySqlParameter(EditEventGetter.Ⴗ(6, 376851575, null), MySqlDbType.Int32);
                    CommissionGridForm.SetParameterValue(extraParameter, (object)BrokerEditForm.ComputeKey(742, 677), 'ɱ', 'ɰ');
                }

                MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand((string)sql, ConnectionHolder.Connection);
                try
                {
                    if (extraParameter is MySql.Data.MySqlClient.MySqlParameter)
                    {
                        command.Parameters.Add(extraParameter);
                    }

                    MySql.Data.MySqlClient.MySqlParameterCollection valueParameters = command.Parameters;
                    MySql.Data.MySqlClient.MySqlParameter valueParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(0, 10L, null, 539268857), MySqlDbType.Int32);
                    CommissionGridForm.SetParameterValue(valueParameter, (object)value, 'Í', 'Ì');
                    valueParameters.Add(valueParameter);
                    MySql.Data.MySqlClient.MySqlParameterCollection idParameters = command.Parameters;
                    MySql.Data.MySqlClient.MySqlParameter idParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193033, recordId, typeof(ComboCellEditor), 8), MySqlDbType.Int32);
                    idParameter.Value = recordId;
                    idParameters.Add(idParameter);
                    // If ExecuteNonQuery throws, the inner finally disposes the command and the
                    // exception reaches the outer catch, which rolls back.
                    command.ExecuteNonQuery();
                }
                finally
                {
                    // The command is disposed whether or not the statement succeeded.
                    if (command is MySql.Data.MySqlClient.MySqlCommand)
                    {
                        ((System.IDisposable)command).Dispose();
                    }
                }

                ((SymbolManagerConnector.POTransaction)transaction).Commit();
            }
            catch (System.Exception ex)
            {
                ((SymbolManagerConnector.POTransaction)transaction).Rollback();
                // After rollback the failure is logged and the edit is cancelled, so the grid
                // keeps its old cell text and valueCell is not changed.
                zalneBex.Logger.SymbolManager.Error(ex as System.Exception);
                ((System.ComponentModel.CancelEventArgs)e).Cancel = true;
                return;
            }
            finally
            {
                // The transaction is disposed after either a commit or a rollback.
                if (transaction is SymbolManagerConnector.POTransaction)
                {
                    ((System.IDisposable)(transaction as SymbolManagerConnector.POTransaction)).Dispose();
                }
            }

            // valueCell receives the stored integer, and the edited cell receives the item's
            // display text, so the two cells always match what was committed.
            valueCell.Value = value;
            e.GridCell.Value = selected.Text;
            ((System.ComponentModel.CancelEventArgs)e).Cancel = false;
            // The auto-size mode is saved, set to None and then restored, so the column keeps its
            // original setting once this block ends.
            DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            // Update forces the grid control to repaint its invalidated areas right away, and it
            // runs only when the cell belongs to a grid.
            if (((DevComponents.DotNetBar.SuperGrid.GridElement)e.GridCell).SuperGrid != null)
            {
                ((System.Windows.Forms.Control)((DevComponents.DotNetBar.SuperGrid.GridElement)e.GridCell).SuperGrid).Update();
            }
        }
    }
}
