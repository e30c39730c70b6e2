/*
 * Fills a SuperGrid combo-box editor with items from a cache, preselects the item whose integer
 * value matches a current value, and copies the cell's colours onto the editor. Both methods set
 * e.Cancel to true first and clear it only as their last step. Any early return (Connection2 not
 * open, a missing grid part, a non-combo editor, no cache) therefore leaves the edit cancelled.
 * Items come from LoadComboItems2, called with the cell's effective font, and the cache's
 * ItemIndex sets the drop-down width. The two methods differ only in where the value to match
 * comes from.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace SecurityGrid
{
    static partial class ComboCellEditor
    {
        /// <summary>
        /// The value to match is the cell's Value, which must unbox to int.
        /// </summary>
        public static void PopulateComboEditor(GridEditEventArgs e, GridCell cell)
        {
            // Cancelled by default, so every return below keeps the editor closed.
            e.Cancel = true;
            if (ConnectionHolder.Connection2 != null && ConnectionHolder.Connection2.State == ConnectionState.Open)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null || cell == null)
                    return;
                GridComboBoxExEditControl comboBoxExEditControl = e.EditControl as GridComboBoxExEditControl;
                if (comboBoxExEditControl == null)
                    return;
                CellVisualStyle style = e.GridCell.GetEffectiveStyle(StyleType.Default);
                // The font stays null when the cell has no effective style, and LoadComboItems2
                // receives that null.
                Font font = null;
                if (style != null)
                    font = style.Font;
                ComboItemCache cache = LoadComboItems2(font) as ComboItemCache;
                if (cache == null || cache.Items == null)
                    return;
                int num = -1;
                try
                {
                    // This is an unboxing cast: null, or a boxed long, short or string, throws
                    // here and cancels the edit before the item list is touched.
                    num = (int)cell.Value;
                }
                catch
                {
                    e.Cancel = true;
                    return;
                }
                // Clearing first stops a reused edit control from keeping items left over from an
                // earlier edit.
                comboBoxExEditControl.Items.Clear();
                comboBoxExEditControl.StretchBehavior = StretchBehavior.Both;
                int selectedvalue = -1;
                int count = 0;
                List<beeUI.ComboItem>.Enumerator enumerator = cache.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        beeUI.ComboItem current = enumerator.Current;
                        // An item whose Value is not a boxed int is still listed. It gets
                        // int.MinValue, so it can only match a target of int.MinValue.
                        int result = int.MinValue;
                        try
                        {
                            result = (int)current.Value;
                        }
                        catch
                        {
                            result = int.MinValue;
                        }
                        // A later match overwrites an earlier one, so with duplicate values the
                        // last one wins. For items valued 3, 5, 5 and num = 5, selectedvalue ends
                        // as 2.
                        if (result == num)
                            selectedvalue = count;
                        comboBoxExEditControl.Items.Add(current);
                        ++count;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                // With no match, SelectedIndex is not set here.
                if (selectedvalue >= 0)
                    comboBoxExEditControl.SelectedIndex = selectedvalue;
                if (style != null)
                {
                    // Only the background's Color1 is copied onto the control.
                    if (style.Background != null)
                        comboBoxExEditControl.BackColor = style.Background.Color1;
                    comboBoxExEditControl.ForeColor = style.TextColor;
                }
                // Both methods take the drop-down width from the same cache field.
                comboBoxExEditControl.DropDownWidth = cache.ItemIndex;
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Follows the same steps as PopulateComboEditor, but the value to match is
        /// record.SecurityType. Because it is already an int, no cast can cancel the edit at that
        /// point.
        /// </summary>
        public static void RefreshComboEditor(GridEditEventArgs e, LegendLoader.PageRecord record)
        {
            e.Cancel = true;
            if (ConnectionHolder.Connection2 != null && ConnectionHolder.Connection2.State == ConnectionState.Open)
            {
                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null || record == null)
                    return;
                GridComboBoxExEditControl comboBoxExEditControl = e.EditControl as GridComboBoxExEditControl;
                if (comboBoxExEditControl == null)
                    return;
                CellVisualStyle style = e.GridCell.GetEffectiveStyle(StyleType.Default);
                Font font = null;
                if (style != null)
                    font = style.Font;
                ComboItemCache cache = LoadComboItems2(font) as ComboItemCache;
                if (cache == null || cache.Items == null)
                    return;
                // Every check has passed by now, so the list is always rebuilt from the cache.
                int num = record.SecurityType;
                comboBoxExEditControl.Items.Clear();
                comboBoxExEditControl.StretchBehavior = StretchBehavior.Both;
                int selectedvalue = -1;
                int count = 0;
                List<beeUI.ComboItem>.Enumerator enumerator = cache.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        beeUI.ComboItem current = enumerator.Current;
                        int result = int.MinValue;
                        try
                        {
                            result = (int)current.Value;
                        }
                        catch
                        {
                            result = int.MinValue;
                        }
                        // As above, the last item whose value equals SecurityType is the one
                        // selected.
                        if (result == num)
                            selectedvalue = count;
                        comboBoxExEditControl.Items.Add(current);
                        ++count;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                if (selectedvalue >= 0)
                    comboBoxExEditControl.SelectedIndex = selectedvalue;
                if (style != null)
                {
                    if (style.Background != null)
                        comboBoxExEditControl.BackColor = style.Background.Color1;
                    comboBoxExEditControl.ForeColor = style.TextColor;
                }
                comboBoxExEditControl.DropDownWidth = cache.ItemIndex;
                // The edit proceeds only after items, selection, colours and width are all set.
                e.Cancel = false;
            }
        }
    }
}
