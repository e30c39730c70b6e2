/*
 * Two static SuperGrid handlers built around a combo-box editor, both needing
 * ConnectionHolder.Connection2 to be open. The first refills a filter-row combo editor from the
 * cache that MeasureComboItems returns for the filter header's font, then colours and sizes its
 * drop-down. The second writes the selected item's integer value to a column of dbinstrinfo inside
 * a POTransaction and, only after a commit, copies the value and text into the grid cells. Each
 * sets Cancel to true first and clears it only at the very end, so every early return leaves the
 * edit cancelled.
 */
#region Using Directives

using SymbolManager2;
using SymbolManager2.Editors;
using SymbolManagerConnector;
using System.Data;
using System.Data.Common;
using beeUI;
using DevComponents.DotNetBar.SuperGrid.Style;
using Color = System.Drawing.Color;
using ComboBox = DevComponents.DotNetBar.Controls.ComboBoxEx;
using ComboItem = beeUI.ComboItem;
using MySql.Data.MySqlClient;
using Point = System.Drawing.Point;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;

#endregion

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void HandleFilterBeginEdit2(GridFilterBeginEditEventArgs m)
        {
            m.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            if (m == null)
                return;
            if (m.GridColumn == null)
                return;
            if (m.FilterPanel == null)
                return;
            if (m.GridColumn.EditControl == null)
                return;
            if (!(m.GridColumn.EditControl is GridComboBoxExEditControl element))
            {
                return;
            }

            var headerStyle = m.FilterPanel.GetEffectiveStyle() as FilterColumnHeaderVisualStyle;

            // A null font is passed when the header style is missing or of another type; a result
            // that is not a ComboItemCache, or has no Items, cancels the edit.
            var cache = MeasureComboItems(headerStyle?.Font) as ComboItemCache;
            if (cache == null)
            {
                return;
            }

            if (cache.Items == null)
            {
                return;
            }

            // Clearing first keeps the list from growing with duplicates each time filter editing
            // begins.
            element.Items.Clear();
            foreach (ComboItem item in cache.Items)
            {
                element.Items.Add(item);
            }

            if (headerStyle != null)
            {
                if (headerStyle.Background != null)
                    element.BackColor = headerStyle.Background.Color1;
                element.ForeColor = headerStyle.TextColor;
            }

            // The drop-down is never narrower than the editor: with width 120 and ItemIndex 180 it
            // becomes 180; with ItemIndex 90 it stays 120.
            element.DropDownWidth = element.Width;
            if (cache.ItemIndex > element.Width)
                element.DropDownWidth = cache.ItemIndex;
            m.Cancel = false;
        }

        public static void SaveComboCellValue(GridEditEventArgs m, string columnName, int id, GridCell targetCell)
        {
            m.Cancel = true;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            if (m == null)
                return;
            if (m.GridCell == null)
                return;
            if (m.GridCell.GridRow == null)
                return;
            if (m.GridCell.GridColumn == null)
                return;
            if (m.GridPanel == null)
                return;
            if (m.EditControl == null)
                return;
            if (string.IsNullOrEmpty(columnName))
            {
                return;
            }

            // Zero and negative row ids are rejected before any SQL is built.
            if (id <= 0)
            {
                return;
            }

            if (targetCell == null)
                return;
            if (!(m.EditControl is GridComboBoxExEditControl combo))
                return;
            if (!(combo.SelectedItem is ComboItem selectedItem))
            {
                return;
            }

            int selectedValue;
            try
            {
                // Unboxing succeeds only if Value holds a boxed int; a null, long or string throws
                // and cancels the edit.
                selectedValue = (int)selectedItem.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }

            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter managerParameter = null;
                    // Column names cannot be bound as parameters, so the name is escaped and any
                    // backtick doubled before being placed inside the backtick-quoted identifier.
                    var query = string.Format("UPDATE dbinstrinfo SET `{0}` = @SYMBOL WHERE ID = @ID", MySqlHelper.EscapeString(columnName).Replace("`", "``"));
                    // The feature flag picks which STYP condition restricts the rows the update
                    // may touch.
                    if (FeatureFlags.IsEnabled(75, 115))
                        query += " AND STYP <> 'R'";
                    else
                        query += " AND STYP IN (@cash, @none)";

                    managerParameter = new MySqlParameter("PRE_DATE", MySqlDbType.Int32);
                    managerParameter.Value = CommissionEditor.GetManagerId(310, 348);

                    using (var cmd = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(managerParameter);
                        cmd.Parameters.Add(new MySqlParameter("SYMBOL", MySqlDbType.Int32)
                        {
                            Value = selectedValue
                        });
                        cmd.Parameters.Add(new MySqlParameter("ID", MySqlDbType.Int32)
                        {
                            Value = id
                        });
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception e)
                {
                    // On any failure the transaction is rolled back, the error logged and the edit
                    // cancelled, leaving both grid cells unchanged.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(e);
                    m.Cancel = true;
                    return;
                }
            }

            // The target cell keeps the numeric value while the edited cell shows the item's
            // display text.
            targetCell.Value = selectedValue;
            m.GridCell.Value = selectedItem.Text;
            m.Cancel = false;
            // Setting AutoSizeMode to None and back restores the column's own mode while making
            // the column re-evaluate its size for the new text.
            var autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (m.GridCell.SuperGrid != null)
                m.GridCell.SuperGrid.Update();
        }
    }
}
