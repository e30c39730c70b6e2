/*
 * Fills SuperGrid combo-box edit controls, either for a cell being edited or for a column's filter
 * header, with items returned by LoadComboItems for the relevant font. Both handlers set Cancel
 * first and clear it only as their last step, so a closed connection, a missing argument part, a
 * non-combo control or an empty cache leaves the edit refused. The cell handler also preselects
 * the item whose integer value equals the record's Owner. Both handlers copy the style's
 * background and text colours and set the drop-down width from the cache's ItemIndex.
 */
namespace SecurityGrid
{
    using System.Data;
    using System.Data.Common;
    using System.Drawing;
    using beeUI;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;

    internal static partial class ComboCellEditor
    {
        public static void ApplyComboEditStyle(GridEditEventArgs m, LegendLoader.PageRecord af)
        {
            m.Cancel = true;

            // The connection check comes before any argument is inspected; without an open
            // Connection2 no items are loaded.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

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

            if (af == null)
                return;

            if (!(m.EditControl is GridComboBoxExEditControl control))
                return;

            var Hov = m.GridCell.GetEffectiveStyle(StyleType.Default);

            // fontCellHov stays null when the effective style is not a CellVisualStyle, and
            // LoadComboItems then receives null.
            Font fontCellHov = null;
            if (Hov is CellVisualStyle)
                fontCellHov = Hov.Font;

            // The as cast treats a result of any other type like null, which cancels the edit.
            var cache = LoadComboItems(fontCellHov) as ComboItemCache;

            if (cache == null)
                return;

            if (cache.Items == null)
                return;

            control.Items.Clear();
            control.StretchBehavior = StretchBehavior.Both;
            // i keeps the index to preselect, with -1 meaning no match. j counts the items added
            // so far, so it equals each item's position in control.Items.
            int i = -1;
            int j = 0;

            foreach (var lstValPriceVariations in cache.Items)
            {
                int num = int.MinValue;
                // A Value that is not a boxed int, including null, throws on the cast and is
                // mapped to int.MinValue before being compared with Owner.
                try
                {
                    num = (int)lstValPriceVariations.Value;
                }
                catch
                {
                    num = int.MinValue;
                }
                // Later matches overwrite i, so the last match wins. For example, values 3, 5, 5
                // with Owner 5 give i = 2.
                if (num == af.Owner)
                {
                    i = j;
                }
                control.Items.Add(lstValPriceVariations);

                j++;
            }

            // When no item matches, SelectedIndex is not assigned.
            if (i >= 0)
            {
                control.SelectedIndex = i;
            }

            if (Hov is CellVisualStyle CellVisStyle)
            {
                if (CellVisStyle.Background != null)
                {
                    control.BackColor = CellVisStyle.Background.Color1;
                }

                control.ForeColor = CellVisStyle.TextColor;
            }

            control.DropDownWidth = cache.ItemIndex;
            m.Cancel = false;

            return;
        }

        public static void ApplyFilterComboStyle(GridFilterBeginEditEventArgs m)
        {
            m.Cancel = true;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            if (m == null)
                return;

            if (m.GridColumn == null)
                return;

            if (m.FilterPanel == null)
                return;

            if (m.GridColumn.EditControl == null)
                return;

            if (!(m.GridColumn.EditControl is GridComboBoxExEditControl control))
                return;

            // Unlike the cell handler, this one uses the column's edit control and the filter
            // panel's style, and it does not preselect an item.
            FilterPanel filterControl = m.FilterPanel;

            // If the panel style is not a FilterColumnHeaderVisualStyle, the font stays null and
            // the control's colours are left unchanged.
            var filterColumnHeaderVisualStyle = filterControl.Style as FilterColumnHeaderVisualStyle;

            Font fontFilterCell = null;
            if (filterColumnHeaderVisualStyle != null)
                fontFilterCell = filterColumnHeaderVisualStyle.Font;

            var cache = LoadComboItems(fontFilterCell) as ComboItemCache;

            if (cache == null)
                return;

            if (cache.Items == null)
                return;

            control.Items.Clear();
            control.StretchBehavior = StretchBehavior.Both;

            foreach (var lstValPriceVariations in cache.Items)
            {
                control.Items.Add(lstValPriceVariations);
            }

            if (filterColumnHeaderVisualStyle != null)
            {
                if (filterColumnHeaderVisualStyle.Background != null)
                {
                    control.BackColor = filterColumnHeaderVisualStyle.Background.Color1;
                }

                control.ForeColor = filterColumnHeaderVisualStyle.TextColor;
            }

            control.DropDownWidth = cache.ItemIndex;
            m.Cancel = false;

            return;
        }
    }
}
