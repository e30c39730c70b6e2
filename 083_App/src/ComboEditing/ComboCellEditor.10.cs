/*
 * Prepares and commits a SuperGrid combo-box editor for a commission column. One handler fills the
 * filter-row combo, and the other writes the chosen item to the transaction_records table. Both
 * set Cancel to true first and clear it only at the end of their success path, so any early return
 * (connection not open, missing control, no items, failed update) leaves the edit cancelled. The
 * value handler expects each ComboItem's Value to be an int id. It stores that id in the companion
 * cell gcCopy and shows the item's Text in the edited cell.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeNetwork;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        public static void OnFilterBeginEdit(GridFilterBeginEditEventArgs m)
        {
            m.Cancel = true;
            if (ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open)
            {
                if (m != null && m.GridColumn != null && m.FilterPanel != null)
                {
                    if (m.GridColumn.EditControl == null)
                    {
                        return;
                    }
                    GridComboBoxExEditControl comboBoxCommission = m.GridColumn.EditControl as GridComboBoxExEditControl;
                    if (null != comboBoxCommission)
                    {
                        BaseVisualStyle baseVisualStyle = BrokerEntryForm.GetFilterHeaderStyle(m.FilterPanel, '͕', '͔');
                        FilterColumnHeaderVisualStyle visualStyle = baseVisualStyle as FilterColumnHeaderVisualStyle;
                        Font font = null;
                        if (visualStyle != null)
                        {
                            font = visualStyle.Font;
                        }
                        // The font taken from the filter header style may be null here. The result
                        // is used only if it is a ComboItemList with a non-null Items collection,
                        // and its Position is then used as a pixel width for the drop-down.
                        ComboItemList comboItemList = BuildComboCache(font) as ComboItemList;
                        if (comboItemList == null || comboItemList.Items == null)
                        {
                            return;
                        }
                        // Clearing first keeps items from piling up when the filter editor is
                        // opened more than once.
                        comboBoxCommission.Items.Clear();
                        foreach (ComboItem item in comboItemList.Items)
                        {
                            comboBoxCommission.Items.Add(item);
                        }

                        if (baseVisualStyle is FilterColumnHeaderVisualStyle)
                        {
                            if (visualStyle.Background != null)
                            {
                                comboBoxCommission.BackColor = visualStyle.Background.Color1;
                            }
                            comboBoxCommission.ForeColor = visualStyle.TextColor;
                        }
                        // The drop-down is at least as wide as the control and grows to Position
                        // when that is larger: with a width of 120 and a Position of 180 it
                        // becomes 180, while a Position of 90 leaves it at 120.
                        comboBoxCommission.DropDownWidth = comboBoxCommission.Width;
                        if (comboItemList.Position > comboBoxCommission.Width)
                        {
                            comboBoxCommission.DropDownWidth = comboItemList.Position;
                        }
                        m.Cancel = false;
                    }
                }
            }
        }

        public static void OnCellValueEdit(GridEditEventArgs m, string cellText, int internalId, GridCell gcCopy)
        {
            m.Cancel = true;
            if (ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open)
            {
                if (m != null && m.GridCell != null && m.GridCell.GridRow != null && m.GridCell.GridColumn != null && m.GridPanel != null && m.EditControl != null)
                {
                    // internalId is the Internal key of the row to update, so zero or a negative
                    // value means there is no row and the edit stays cancelled.
                    if (string.IsNullOrEmpty(cellText) || internalId <= 0 || gcCopy == null)
                    {
                        return;
                    }
                    var comboBoxExCommission = m.EditControl as GridComboBoxExEditControl;
                    if (null != comboBoxExCommission)
                    {
                        var selectedItem = comboBoxExCommission.SelectedItem as ComboItem;
                        if (selectedItem is ComboItem)
                        {
                            int ididSelect = -1;
                            try
                            {
                                // The cast succeeds only if Value holds a boxed int; any other
                                // type ends the edit cancelled before the database is touched.
                                ididSelect = (int)selectedItem.Value;
                            }
                            catch
                            {
                                m.Cancel = true;
                                return;
                            }
                            var trans = new POTransaction(ConnectionHolder.Connection);
                            try
                            {
                                // Only the ididCommission column of the single row whose Internal
                                // matches internalId is changed, and both values are passed as
                                // Int32 parameters.
                                using (MySqlCommand cmd = new MySqlCommand("update `transaction_records` set ididCommission=@ididCommission where Internal=@Internal; ", ConnectionHolder.Connection))
                                {
                                    cmd.Parameters.Add("@Internal", MySqlDbType.Int32).Value = internalId;
                                    cmd.Parameters.Add("@ididCommission", MySqlDbType.Int32).Value = ididSelect;
                                    cmd.ExecuteNonQuery();
                                }

                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                // On any failure of the update or the commit, the transaction is
                                // rolled back, the error is logged and the edit stays cancelled,
                                // so neither grid cell is changed.
                                trans.Rollback();
                                Logger.SymbolManager.Error(ex);
                                m.Cancel = true;
                                return;
                            }
                            finally
                            {
                                if (trans != null) trans.Dispose();
                            }

                            // Cells are updated only after a successful commit, so the grid
                            // matches what was stored: gcCopy keeps the numeric id and the edited
                            // cell shows the item's text.
                            gcCopy.Value = ididSelect;
                            m.GridCell.Value = selectedItem.Text;
                            m.Cancel = false;
                            // The column's auto-size mode is switched to None and back to its
                            // saved value, leaving the mode itself unchanged.
                            var columnAutoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
                            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                            m.GridCell.GridColumn.AutoSizeMode = columnAutoSizeMode;
                            // Update is called only when the cell belongs to a SuperGrid, so that
                            // the grid redraws with the new cell values.
                            if (m.GridCell.SuperGrid != null)
                            {
                                m.GridCell.SuperGrid.Update();
                            }
                        }
                    }
                }
            }
        }
    }
}
