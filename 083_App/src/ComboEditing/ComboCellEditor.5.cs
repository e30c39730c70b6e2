/*
 * Fills a SuperGrid combo-box edit control with the items from LoadComboItems and selects the
 * entry whose integer value matches either the edited cell's value or a purchase order's er field.
 * Both methods need ConnectionHolder.Connection to be open. They pass the cell's default-style
 * font to LoadComboItems and copy that style's colours onto the editor. Every early return leaves
 * the edit cancelled.
 */
using beeUI;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        public static void PopulateComboEditor(GridEditEventArgs e, GridCell gridCell)
        {
            // Cancel is set first so that any early return below cancels the edit; only the last
            // line of the method turns it back off.
            e.Cancel = true;

            if (ConnectionHolder.Connection == null)
                return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null
                || e.GridPanel == null || e.EditControl == null)
                return;

            if (gridCell == null)
                return;

            GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
            if (editor == null)
                return;

            CellVisualStyle style = e.GridCell.CellStyles[StyleType.Default];
            Font font = style != null ? style.Font : null;

            // The item list must come back as a ComboItemList with a non-null Items collection,
            // otherwise the edit stays cancelled.
            ComboItemList itemList = LoadComboItems(font) as ComboItemList;
            if (itemList == null || itemList.Items == null)
                return;

            int cellValue = -1;
            // A cell value that is not a boxed int (for example null or a string) throws on
            // unboxing, and the edit is cancelled rather than shown with no selection.
            try { cellValue = (int)gridCell.Value; }
            catch
            {
                e.Cancel = true;
                return;
            }

            editor.Items.Clear();
            editor.StretchBehavior = StretchBehavior.Both;
            int selectedIndex = -1;
            int i = 0;
            foreach (ComboItem item in itemList.Items)
            {
                int itemValue = int.MinValue;
                // Items whose value is not a boxed int get int.MinValue, so they are still listed
                // but can only match a cell value of int.MinValue.
                try { itemValue = (int)item.Value; }
                catch { itemValue = int.MinValue; }

                // If several items share the value, the last one wins: with values 3, 5, 3 and a
                // cell value of 3, selectedIndex ends at 2.
                if (itemValue == cellValue)
                    selectedIndex = i;

                editor.Items.Add(item);
                i++;
            }

            // When no item matches, this method sets no selection.
            if (selectedIndex >= 0)
                editor.SelectedIndex = selectedIndex;

            if (style != null)
            {
                if (style.Background != null)
                    editor.BackColor = style.Background.Color1;
                editor.ForeColor = style.TextColor;
            }

            // The editor's drop-down width is taken from the list's Position value.
            editor.DropDownWidth = itemList.Position;

            e.Cancel = false;
        }

        /// <summary>
        /// Works like PopulateComboEditor, but the value to select comes from the order instead of
        /// the cell, and a null order cancels the edit.
        /// </summary>
        public static void ApplyComboEditorState(GridEditEventArgs e, RecordLoader.PurchaseOrder order)
        {
            e.Cancel = true;

            if (ConnectionHolder.Connection == null)
                return;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null
                || e.GridPanel == null || e.EditControl == null)
                return;

            if (order == null)
                return;

            GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
            if (editor == null)
                return;

            CellVisualStyle style = e.GridCell.CellStyles[StyleType.Default];
            Font font = style != null ? style.Font : null;

            ComboItemList itemList = LoadComboItems(font) as ComboItemList;
            if (itemList == null || itemList.Items == null)
                return;

            // er is already an int, so unlike the cell path there is no cast here that can cancel
            // the edit.
            int orderValue = order.er;
            editor.Items.Clear();
            editor.StretchBehavior = StretchBehavior.Both;
            int selectedIndex = -1;
            int i = 0;
            foreach (ComboItem itemItem in itemList.Items)
            {
                int itemValue = int.MinValue;
                try { itemValue = (int)itemItem.Value; }
                catch { itemValue = int.MinValue; }

                if (itemValue == orderValue)
                    selectedIndex = i;

                editor.Items.Add(itemItem);
                i++;
            }

            if (selectedIndex >= 0)
                editor.SelectedIndex = selectedIndex;

            if (style != null)
            {
                if (style.Background != null)
                    editor.BackColor = style.Background.Color1;
                editor.ForeColor = style.TextColor;
            }

            editor.DropDownWidth = itemList.Position;

            e.Cancel = false;
        }
    }
}
