/*
 * Both methods fill a grid cell's combo-box editor from the list returned by LoadComboData and
 * preselect the item whose integer Value matches a target number. FillGridComboEditor takes that
 * number from a grid cell's value, and RefreshGridComboEditor takes it from a record's Width. Each
 * method first requires AppSettings.ConnectionPrimary to exist and report Open, then walks a chain
 * of null checks on the edit event before touching the editor. The editor's colours come from the
 * cell's default CellVisualStyle, and its drop-down width comes from the cache's Position.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
    internal static partial class ComboEditHelper
    {
        public static void FillGridComboEditor(GridEditEventArgs m, GridCell @as)
        {
            // Cancel is set back to false only on the last line, so every early return below
            // leaves whatever this opening call set.
            DataFeedWizardForm2.SetCancel<CancelEventArgs>(m, true, 846, '\u0319');
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }
            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 21, 10) != ConnectionState.Open)
            {
                return;
            }
            // The edit control is fetched again below rather than kept, so this check only proves
            // the accessor returned non-null at this point.
            if ((object)m == null
                || GetGridCell<GridEditEventArgs>(m, 144, 237) == null
                || OptionSettingsForm.GetGridRow<GridCell>(GetGridCell<GridEditEventArgs>(m, 599, 554), 'Ī', 264) == null
                || FormDividends.GetCellColumn<GridCell>(GetGridCell<GridEditEventArgs>(m, 560, 589), '¦', 190) == null
                || UiHelpers.GetGridPanel<GridEditEventArgs>(m, 'ʆ', 679) == null
                || SymbolGridForm.GetEditControl<GridEditEventArgs>(m, 872, '\u0338') == null)
            {
                return;
            }
            if ((object)@as == null)
            {
                return;
            }
            // The cast uses "as", so an editor of any other type ends the method quietly instead
            // of throwing.
            GridComboBoxExEditControl combo = SymbolGridForm.GetEditControl<GridEditEventArgs>(m, 755, 'ʣ') as GridComboBoxExEditControl;
            if (combo == null)
            {
                return;
            }
            // When the style is not a CellVisualStyle, font stays null and null is passed to
            // LoadComboData.
            object style = DataFeedWizardForm2.GetCellVisualStyle<GridCell>(GetGridCell<GridEditEventArgs>(m, 736, 669), StyleType.Default, 'Ǫ', 'ƽ');
            CellVisualStyle cellStyle = style as CellVisualStyle;
            Font font = null;
            if (cellStyle != null)
            {
                font = BrokerCostsWizardForm.GetFont<VisualStyle>(cellStyle, 12, 93);
            }
            ComboCache cache = LoadComboData(font);
            if (cache == null || cache.Items == null)
            {
                return;
            }
            int intValue = -1;
            try
            {
                // The unboxing throws if the cell value is null or is any type other than int,
                // such as a long or a string; the catch repeats the opening call and leaves the
                // combo untouched.
                intValue = (int)PurchaseOrderForm.GetCellValue<GridCell>(@as, 974, 1001);
            }
            catch
            {
                DataFeedWizardForm2.SetCancel<CancelEventArgs>(m, true, 860, '\u030B');
                return;
            }
            // Clearing first keeps earlier items from piling up when the editor is filled again.
            SymbolLegendForm.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(combo, 704, 715).Clear();
            RecordEditDialog.SetStretchBehavior<GridComboBoxExEditControl>(combo, StretchBehavior.Both, 381, 371);
            int index = -1;
            int counter = 0;
            // When several items match, the last one wins, because index is overwritten; with
            // values 5, 7, 5 and a target of 5, index ends at 2.
            foreach (beeUI.ComboItem item in cache.Items)
            {
                int val = int.MinValue;
                try
                {
                    // An item whose Value is not a boxed int gets int.MinValue, so it matches only
                    // when the target is itself int.MinValue.
                    val = (int)item.Value;
                }
                catch { val = int.MinValue; }
                if (val == intValue) { index = counter; }
                combo.Items.Add(item);
                counter++;
            }
            // With no match, SelectedIndex is not assigned at all.
            if (index >= 0)
            {
                combo.SelectedIndex = index;
            }
            if (cellStyle != null)
            {
                if (cellStyle.Background != null)
                {
                    // Only the first background colour, Color1, is copied to the editor.
                    combo.BackColor = cellStyle.Background.Color1;
                }
                combo.ForeColor = cellStyle.TextColor;
            }
            combo.DropDownWidth = cache.Position;
            m.Cancel = false;
        }

        public static void RefreshGridComboEditor(GridEditEventArgs m, RecordCopier.SecurityRecord @as)
        {
            DataFeedWizardForm2.SetCancel<CancelEventArgs>(m, true, 358, 'ı');
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }
            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 455, 472) != ConnectionState.Open)
            {
                return;
            }
            if ((object)m == null
                || GetGridCell<GridEditEventArgs>(m, 407, 490) == null
                || OptionSettingsForm.GetGridRow<GridCell>(GetGridCell<GridEditEventArgs>(m, 350, 291), 'Ż', 345) == null
                || FormDividends.GetCellColumn<GridCell>(GetGridCell<GridEditEventArgs>(m, 966, 955), 'ĸ', 288) == null
                || UiHelpers.GetGridPanel<GridEditEventArgs>(m, 'ƛ', 442) == null
                || SymbolGridForm.GetEditControl<GridEditEventArgs>(m, 196, '\u0094') == null)
            {
                return;
            }
            if (@as == null)
            {
                return;
            }
            GridComboBoxExEditControl combo = SymbolGridForm.GetEditControl<GridEditEventArgs>(m, 644, '˔') as GridComboBoxExEditControl;
            if (combo == null)
            {
                return;
            }
            VisualStyle style = DataFeedWizardForm2.GetCellVisualStyle<GridCell>(GetGridCell<GridEditEventArgs>(m, 230, 155), StyleType.Default, 'ǹ', 'Ʈ');
            CellVisualStyle cellStyle = style as CellVisualStyle;
            Font font = null;
            if (cellStyle != null)
            {
                font = BrokerCostsWizardForm.GetFont<VisualStyle>(cellStyle, 320, 273);
            }
            ComboCache cache = LoadComboData(font);
            if (cache == null || cache.Items == null)
            {
                return;
            }
            // Width is compared directly with each item's integer Value, so it must use the same
            // numbering as the cached items.
            int intValue = @as.Width;
            SymbolLegendForm.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(combo, 127, 116).Clear();
            RecordEditDialog.SetStretchBehavior<GridComboBoxExEditControl>(combo, StretchBehavior.Both, 357, 363);
            int index = -1;
            int counter = 0;
            foreach (beeUI.ComboItem item in cache.Items)
            {
                int val = int.MinValue;
                try
                {
                    val = (int)item.Value;
                }
                catch { val = int.MinValue; }
                if (val == intValue) { index = counter; }
                combo.Items.Add(item);
                counter++;
            }
            if (index >= 0)
            {
                combo.SelectedIndex = index;
            }
            if (cellStyle != null)
            {
                if (cellStyle.Background != null)
                {
                    combo.BackColor = cellStyle.Background.Color1;
                }
                combo.ForeColor = cellStyle.TextColor;
            }
            combo.DropDownWidth = cache.Position;
            // Only this success path clears Cancel after the editor has been filled and styled.
            m.Cancel = false;
        }
    }
}
