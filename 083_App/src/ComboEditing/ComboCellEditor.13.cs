/*
 * Fills a SuperGrid combo-box editor with four fixed choices, selects the one whose value matches
 * the cell's current integer, and sizes and colours the dropdown from the cell's effective style.
 * The edit is allowed only when the shared connection is open, the event carries its cell, row,
 * column, panel and edit control, and that control is a GridComboBoxExEditControl. A comboKind of
 * 0 offers values 0, 1, 2 and 3 with a default of 1; any other kind offers 1, 4, 5 and 3 with a
 * default of 4.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        public static void PrepareComboEditor(GridEditEventArgs e, int comboKind)
        {
            // Cancel is set first so every early return leaves the edit refused; it is cleared
            // only on the last line.
            e.Cancel = true;
            if ((object)ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }
            if ((object)e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
            {
                return;
            }
            var editControl = e.EditControl as GridComboBoxExEditControl;
            if (!(editControl is GridComboBoxExEditControl))
            {
                return;
            }

            editControl.Items.Clear();
            editControl.StretchBehavior = StretchBehavior.Both;
            CellVisualStyle style = e.GridCell.GetEffectiveStyle(StyleType.Default);
            int selectedValue;
            int maxWidth = 0;
            editControl.Items.Clear();
            // The item captions come from resource lookups, and the integer beside each caption is
            // the value stored in the cell.
            if (comboKind == 0)
            {
                editControl.Items.Add(new beeUI.ComboItem(ColumnMappingWizard.DecodeString(7, null, 1188772122), 0));
                editControl.Items.Add(new beeUI.ComboItem(SymbolManager2.Properties.Resources.Ⴍ(2042840679, null, 1), 1));
                editControl.Items.Add(new beeUI.ComboItem(FormText.ႠႭ(2, 1083009298, 25), 2));
                editControl.Items.Add(new beeUI.ComboItem(FrmDataLogin.Ⴅ(1857197273, comboKind, typeof(ComboItemHelper), 6), 3));
                selectedValue = 1;
            }
            else
            {
                editControl.Items.Add(new beeUI.ComboItem(SymbolManager2.Properties.Resources.Ⴍ(2042840686, null, 8), 1));
                editControl.Items.Add(new beeUI.ComboItem(BrokerCostForm.DecodeString(4, 13L, 1351607595), 4));
                editControl.Items.Add(new beeUI.ComboItem(FormLegend.Ⴃ(1, 12L, null, 539268551), 5));
                editControl.Items.Add(new beeUI.ComboItem(FrmDataLogin.Ⴅ(1857197273, comboKind, typeof(RecordLoader.ImportRow), 6), 3));
                selectedValue = 4;
            }

            try
            {
                // The unboxing cast throws when Value is null or not a boxed int, such as DBNull
                // or a long, so the catch falls back to the kind's default.
                selectedValue = (int)e.GridCell.Value;
            }
            catch
            {
                selectedValue = comboKind != 0 ? 4 : 1;
            }

            int index = 0;
            int selectedIndex = -1;
            // One pass measures each caption in the cell font to find the widest, and records the
            // index whose value equals selectedValue.
            foreach (object temp in editControl.Items)
            {
                beeUI.ComboItem item = (beeUI.ComboItem)temp;
                if (item == null)
                {
                    continue;
                }
                if (style.Font != null)
                {
                    Size size = TextRenderer.MeasureText(item.Text, style.Font);
                    if (size.Width > maxWidth)
                    {
                        maxWidth = size.Width;
                    }
                }
                int id = -1;
                try
                {
                    id = (int)item.Value;
                }
                catch
                {
                    id = -1;
                }
                if (id == selectedValue)
                {
                    selectedIndex = index;
                }
                index++;
            }

            // If no item matches, for example a cell value of 2 with a nonzero comboKind, the
            // current selection is left unchanged.
            if (selectedIndex >= 0)
            {
                editControl.SelectedIndex = selectedIndex;
            }
            if (style != null)
            {
                if (style.Background != null)
                {
                    editControl.BackColor = style.Background.Color1;
                }
                editControl.ForeColor = style.TextColor;
            }
            // Without a font nothing was measured, so 100 pixels is used instead.
            if (maxWidth < 1)
            {
                maxWidth = 100;
            }
            // Adds room for the scrollbar plus a margin, e.g. a 120-pixel caption and a 17-pixel
            // scrollbar give 145.
            maxWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
            editControl.DropDownWidth = maxWidth;
            e.Cancel = false;
        }
    }
}
