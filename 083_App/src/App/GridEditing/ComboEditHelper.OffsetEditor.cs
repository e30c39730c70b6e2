/*
 * Fills a SuperGrid combo-box edit control from a shared cache returned by LoadComboCache, once
 * for editing a grid cell and once for editing a column filter. Each method cancels the edit by
 * setting m.Cancel when the primary connection is missing or not open, when a needed grid part or
 * the combo control is absent, or when the cache or its item list is null. Otherwise each clears
 * the combo, adds the cache items in order, sets the drop-down width from the cache's Position,
 * and copies colours from the cell or filter-header style. Only the cell editor preselects an
 * item, the one whose value equals the record's Offset.
 */
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;

namespace App.GridEditing
{
    internal static partial class ComboEditHelper
    {
        public static void ConfigureGridEditor(GridEditEventArgs m, RecordCopier.SecurityRecord record)
        {
            if (AppSettings.ConnectionPrimary == null) { m.Cancel = true; return; }
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) { m.Cancel = true; return; }
            if (m == null) return;
            if (m.GridCell == null) { m.Cancel = true; return; }
            if (m.GridCell.GridRow == null) { m.Cancel = true; return; }
            if (m.GridCell.GridColumn == null) { m.Cancel = true; return; }
            if (m.GridPanel == null) { m.Cancel = true; return; }
            if (m.EditControl == null) { m.Cancel = true; return; }
            if (record == null) { m.Cancel = true; return; }

            GridComboBoxExEditControl combo = m.EditControl as GridComboBoxExEditControl;
            if (combo == null) { m.Cancel = true; return; }

            // The style may be null, in which case LoadComboCache gets a null font and the combo
            // colours are left as they are.
            CellVisualStyle VS = DataFeedWizardForm2.GetCellVisualStyle<GridCell>(m.GridCell, StyleType.Default, 'ɻ', 'Ȭ') as CellVisualStyle;

            Font f = VS != null ? VS.Font : null;
            object cache = LoadComboCache(f);
            if (cache == null) { m.Cancel = true; return; }

            if ((cache as ComboCache).Items == null) { m.Cancel = true; return; }

            // SelectedIndex stays -1 when no item matches, for example Offset 5 against item
            // values 1, 3 and 7, and the combo's selection is then left untouched.
            int SelectedValue = record.Offset;
            combo.Items.Clear();

            combo.StretchBehavior = StretchBehavior.Both;

            int SelectedIndex = -1;
            int index = 0;

            foreach (object Item in (cache as ComboCache).Items)
            {
                int Value = int.MinValue;
                // A null item or a value that is not a boxed int lands in the catch and becomes
                // int.MinValue instead of ending the loop.
                try { Value = (int)(Item as ComboItem).Value; } catch { Value = int.MinValue; }

                if (Value == SelectedValue) SelectedIndex = index;

                // The index counts every added item, so SelectedIndex is the matching item's
                // position in the combo.
                combo.Items.Add((ComboItem)Item);
                index++;
            }

            if (SelectedIndex >= 0) combo.SelectedIndex = SelectedIndex;

            if (VS != null)
            {
                if (VS.Background != null)
                {
                    // Only the background's Color1 is used, as a single solid colour.
                    combo.BackColor = VS.Background.Color1;
                }
                combo.ForeColor = VS.TextColor;
            }

            // The cache's Position sets the drop-down width in pixels.
            combo.DropDownWidth = (cache as ComboCache).Position;
            // Clearing Cancel lets the edit start with the combo filled as above.
            m.Cancel = false;
        }

        public static void ConfigureFilterEditor(GridFilterBeginEditEventArgs m)
        {
            if (AppSettings.ConnectionPrimary == null) { m.Cancel = true; return; }
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) { m.Cancel = true; return; }
            if (m == null) return;
            if (m.GridColumn == null) { m.Cancel = true; return; }
            if (m.FilterPanel == null) { m.Cancel = true; return; }
            if (FileBrowserForm.GetEditControl<GridColumn>(m.GridColumn, 96, 104) == null) { m.Cancel = true; return; }

            GridComboBoxExEditControl combo = FileBrowserForm.GetEditControl<GridColumn>(m.GridColumn, 176, 184) as GridComboBoxExEditControl;
            if (combo == null) { m.Cancel = true; return; }

            VisualStyle VS = OptionSettingsForm.GetFilterHeaderStyle<FilterPanel>(m.FilterPanel, '\u000B', ';') as FilterColumnHeaderVisualStyle;

            Font f = (VS as FilterColumnHeaderVisualStyle) != null ? (VS as FilterColumnHeaderVisualStyle).Font : null;
            object cache = LoadComboCache(f);
            // Unlike the cell editor, this also cancels when the cached object is not a
            // ComboCache.
            if (!(cache is ComboCache)) { m.Cancel = true; return; }

            if ((cache as ComboCache).Items == null) { m.Cancel = true; return; }

            combo.Items.Clear();

            combo.DropDownWidth = (cache as ComboCache).Position;
            combo.StretchBehavior = StretchBehavior.Both;

            // Items are added in cache order, and this loop selects no item.
            foreach (object Item in (cache as ComboCache).Items)
            {
                int Value = int.MinValue;
                try { Value = (int)(Item as ComboItem).Value; } catch { Value = int.MinValue; }

                combo.Items.Add((ComboItem)Item);
            }

            if ((VS as FilterColumnHeaderVisualStyle) != null)
            {
                if ((VS as FilterColumnHeaderVisualStyle).Background != null)
                {
                    combo.BackColor = (VS as FilterColumnHeaderVisualStyle).Background.Color1;
                }
                combo.ForeColor = (VS as FilterColumnHeaderVisualStyle).TextColor;
            }

            // Clearing Cancel lets the filter edit start.
            m.Cancel = false;
        }
    }
}
