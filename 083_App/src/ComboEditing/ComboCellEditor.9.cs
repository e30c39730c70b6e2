/*
 * Prepares a SuperGrid combo-box edit control before a cell is edited. Each method cancels the
 * edit first and checks the open database connection and the event arguments. It then fills the
 * control from the list BuildComboCache returns for the cell's font, preselects the entry whose
 * integer value matches a current value, and copies the cell's colors. Only after all of that does
 * it let the edit proceed. InitializeComboEditor reads the current value from the cell, and
 * ConfigureComboEditor reads it from order.ep.
 */
using SymbolManager2.Resources.Forms;
using SymbolManager2.Forms;


namespace ComboEditing
{
    static partial class ComboCellEditor
    {

        public static void InitializeComboEditor(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs m, DevComponents.DotNetBar.SuperGrid.GridCell cell)
        {

            // Cancel is set first, so every early return below leaves the edit cancelled. Only the
            // final line re-enables it.
            m.Cancel = true;

            if (AppDatabase.Connection == null) return;
            if (AppDatabase.Connection.State != System.Data.ConnectionState.Open) return;

            if (m == null) return;

            DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e = m as DevComponents.DotNetBar.SuperGrid.GridEditEventArgs;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (e.GridPanel == null) return;
            if (e.EditControl == null) return;
            if (cell == null) return;

            DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl destdd = e.EditControl as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
            if (destdd == null) return;

            // If the effective style is not a CellVisualStyle, a null font is passed to
            // BuildComboCache and the control's colors are left unchanged.
            object val = e.GridCell.GetEffectiveStyle(DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default);

            System.Drawing.Font font = val is DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle ?
            (val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Font :
            null;

            ComboCellEditor.ComboItemList timeFrameEnum = ComboCellEditor.BuildComboCache(font);

            if (timeFrameEnum == null) return;
            if (timeFrameEnum.Items == null) return;

            int wTimeFrame = -1;
            // The unboxing cast works only when the cell holds a boxed int. A null, string or long
            // value throws here, and the edit stays cancelled. For example, a boxed 5 gives
            // wTimeFrame = 5.
            try { wTimeFrame = (int)cell.Value; }
            catch
            {
                m.Cancel = true;
                return;
            }

            // Clearing first means each edit rebuilds the list from scratch rather than adding to
            // entries from an earlier edit.
            destdd.Items.Clear();
            destdd.StretchBehavior = DevComponents.DotNetBar.SuperGrid.StretchBehavior.VerticalOnly;

            int set = -1, i = 0;

            foreach (beeUI.ComboItem item in timeFrameEnum.Items)
            {

                int wSource;
                // An item whose value is not a boxed int is still listed. It gets int.MinValue, so
                // it matches only if the current value is itself int.MinValue.
                try { wSource = (int)item.Value; }
                catch { wSource = int.MinValue; }

                // set keeps the last matching index. With item values 1, 5, 5 and a current value
                // of 5, set ends at 2. If nothing matches, set stays -1 and no item is selected.
                if (wSource == wTimeFrame) set = i;

                destdd.Items.Add(item);
                i += 1;
            }

            /// לסמן ברירת מחדל
            if (set >= 0) 
                destdd.SelectedIndex = set;

            if (val is DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle)
            {
                if ((val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background != null)
                    destdd.BackColor = (val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background.Color1;
                destdd.ForeColor = (val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).TextColor;
            }

            // The drop-down width is taken from the Position value on the list that
            // BuildComboCache built.
            destdd.DropDownWidth = timeFrameEnum.Position;
            e.Cancel = false;
        }

        public static void ConfigureComboEditor(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs m, RecordLoader.PurchaseOrder order)
        {

            // This method follows the same cancel-first pattern as InitializeComboEditor, but it
            // takes the current value from the order instead of the cell.
            m.Cancel = true;

            if (AppDatabase.Connection == null) return;
            if (AppDatabase.Connection.State != System.Data.ConnectionState.Open) return;

            if (m == null) return;

            DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e = m as DevComponents.DotNetBar.SuperGrid.GridEditEventArgs;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (e.GridPanel == null) return;
            if (e.EditControl == null) return;
            if (order == null) return;

            DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl editor = e.EditControl as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
            if (editor == null) return;

            object val = e.GridCell.GetEffectiveStyle(DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default);

            System.Drawing.Font font = val is DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle ?
            (val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Font :
            null;

            ComboCellEditor.ComboItemList timeFrameEnum = ComboCellEditor.BuildComboCache(font);

            if (timeFrameEnum == null) return;
            if (timeFrameEnum.Items == null) return;

            // order.ep is already an int, so unlike the cell-based method there is no failing cast
            // at this step.
            int wTimeFrame = order.ep;

            editor.Items.Clear();
            editor.StretchBehavior = DevComponents.DotNetBar.SuperGrid.StretchBehavior.VerticalOnly;

            int set = -1, i = 0;

            foreach (beeUI.ComboItem item in timeFrameEnum.Items)
            {

                int wSource;
                try { wSource = (int)item.Value; }
                catch { wSource = int.MinValue; }

                if (wSource == wTimeFrame) set = i;

                editor.Items.Add(item);
                i += 1;
            }

            // The same last-match rule applies: no match leaves the editor with no selection.
            if (set >= 0) editor.SelectedIndex = set;

            if (val is DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle)
            {
                if ((val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background != null)
                    editor.BackColor = (val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).Background.Color1;
                editor.ForeColor = (val as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle).TextColor;
            }

            editor.DropDownWidth = timeFrameEnum.Position;

            // Reaching this line is the only path that lets the edit open.
            e.Cancel = false;
        }
    }
}
