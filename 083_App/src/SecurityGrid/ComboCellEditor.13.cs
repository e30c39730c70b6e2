/*
 * Prepares a SuperGrid combo-box editor just before a cell enters edit mode. The edit is cancelled
 * by default and only allowed once the shared connection is open and the event carries a cell,
 * row, column, panel and combo editor. Mode 0 fills the list with seven choices and any other mode
 * with a single one. The item whose value matches the cell's integer value is selected, and the
 * drop-down is widened to fit the widest item text.
 */
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void OnCellEditBegin(GridEditEventArgs m, int mode)
        {
            if (m == null)
                return;

            // Cancel starts out true so that every early return below refuses the edit; only the
            // final line lets it go ahead.
            m.Cancel = true;

            // Editing needs the connection held by ConnectionHolder to exist and be open.
            if (ConnectionHolder.Connection2 == null)
                return;

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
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

            // Only SuperGrid combo-box editors are handled; any other editor type leaves the edit
            // cancelled.
            GridComboBoxExEditControl comboBox = m.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
                return;

            comboBox.Items.Clear();
            comboBox.StretchBehavior = StretchBehavior.RowOnly;

            CellVisualStyle cellStyle = m.GridCell.GetEffectiveStyle(StyleType.Default);
            int selectedValue;
            int dropDownWidth = 0;
            comboBox.Items.Clear();

            if (mode == 0)
            {
                comboBox.Items.Add(new beeUI.ComboItem(PurchaseOrderPanel.ReadTableString(1, 2, typeof(SymbolManager2.Resources.Forms.Common), 1009692145), 0));
                comboBox.Items.Add(new beeUI.ComboItem(LegendForm.DecodeStringAlt(14L, 23, 8, 1476783588), 1));
                comboBox.Items.Add(new beeUI.ComboItem(LegendForm.DecodeString(174628426, 2, null), 2));
                comboBox.Items.Add(new beeUI.ComboItem(PurchaseOrderPanel.ReadTableString(7, 6, typeof(OwnerParamType), 1009692044), 3));
                comboBox.Items.Add(new beeUI.ComboItem(LegendForm.DecodeString(174628463, 3, null), 4));
                comboBox.Items.Add(new beeUI.ComboItem(PurchaseOrderPanel.ReadTableString(0, 7, typeof(BrokerGridPanel), 1009692070), 5));
                comboBox.Items.Add(new beeUI.ComboItem(PurchaseOrderPanel.ReadTableString(mode, 1, typeof(global::App.GridEditing.AppSettings.SymbolTypeEnum), 1009692043), 3));
            }
            else
            {
                comboBox.Items.Add(new beeUI.ComboItem(LegendForm.DecodeStringAlt(13L, 2, 1, 1476783597), 1));
            }

            try
            {
                // The cast throws when Value is null or is not a boxed int, which sends control to
                // the fallback below.
                selectedValue = (int)m.GridCell.Value;
            }
            catch
            {
                // The fallback selects value 1 in mode 0 and value 4 otherwise; in other modes the
                // only item has value 1, so nothing is selected.
                selectedValue = mode != 0 ? 4 : 1;
            }

            int selectedIndex = -1;
            int itemIndex = 0;
            // When several items share the matching value, the later index wins: in mode 0 a cell
            // value of 3 ends on index 6.
            foreach (beeUI.ComboItem item in comboBox.Items)
            {
                if (item == null)
                    continue;

                if (cellStyle.Font != null)
                {
                    System.Drawing.Size measureText = TextRenderer.MeasureText(item.Text, cellStyle.Font);

                    if (measureText.Width > dropDownWidth)
                    {
                        dropDownWidth = measureText.Width;
                    }
                }

                int itemValue = -1;
                try
                {
                    itemValue = (int)item.Value;
                }
                catch
                {
                    itemValue = -1;
                }

                if (itemValue == selectedValue)
                    selectedIndex = itemIndex;

                itemIndex++;
            }

            if (selectedIndex >= 0)
                comboBox.SelectedIndex = selectedIndex;

            if (cellStyle != null)
            {
                if (cellStyle.Background != null)
                {
                    comboBox.BackColor = cellStyle.Background.Color1;
                }

                comboBox.ForeColor = cellStyle.TextColor;
            }

            // With no font, nothing is measured and the width falls back to 100 pixels. Otherwise
            // room is added for the scroll bar plus 8: a 120-pixel text with a 17-pixel bar gives
            // 145.
            if (dropDownWidth < 1)
            {
                dropDownWidth = 100;
            }

            else
            {
                dropDownWidth += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
            }
            comboBox.DropDownWidth = dropDownWidth;

            m.Cancel = false;
        }
    }
}
