/*
 * Handles editing of the strike-count cell in the symbol grid. HandleCellEditing acts only on the
 * strikes column of a row tagged with a SymbolDefinition. It fills that cell's combo editor with a
 * fixed list of counts and preselects the one that matches the cell's current value.
 * HandleComboValueChanged writes the chosen item's number into both the cell and the row's
 * SymbolDefinition, removes that symbol's cache entry from PremiumControl, and then auto-sizes the
 * grid columns. Both handlers identify the cell by its column tag and its row tag.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private void HandleCellEditing(object d, GridEditEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            if (e.GridCell.GridColumn.Tag is not GenericColumnTag tag)
                return;

            if (e.GridCell.GridRow.Tag is not SymbolDefinition)
                return;

            if ((ColumnIdMain)tag.columnID != ColumnIdMain.ColumnStrikes)
                return;

            if (e.EditControl is not GridComboBoxExEditControl comboBoxEx)
                return;

            // This is the default preselection, used when the cell value is null, non-numeric,
            // infinite, NaN, or outside 1 to 100000 after rounding.
            int selected = 17;

            object cellValue = e.GridCell.Value;
            double? value = cellValue == null ? null : cellValue.ConvertToDoubleOrNull();

            if (value.HasValue && !double.IsInfinity(value.Value) && !double.IsNaN(value.Value))
            {
                // For example, 16.6 rounds to 17. Math.Round uses banker's rounding by default, so
                // 16.5 becomes 16.
                int strikes = (int)Math.Round(value.Value);

                if (strikes >= 1 && strikes <= 100000)
                    selected = strikes;
            }

            // The list is rebuilt each time editing starts, so the order of these items must match
            // the indexes set in the switch below.
            comboBoxEx.Items.Clear();
            comboBoxEx.Items.Add(new ComboItem("ΣΣ", 5));
            comboBoxEx.Items.Add(new ComboItem("ΣΣΣ", 9));
            comboBoxEx.Items.Add(new ComboItem("ΣΣΣΣ", 17));
            comboBoxEx.Items.Add(new ComboItem("ΣΣΣΣΣ", 25));
            comboBoxEx.Items.Add(new ComboItem("ΣΣΣΣΣΣ", 33));
            comboBoxEx.Items.Add(new ComboItem("ΣΣΣΣΣΣΣ", 49));
            comboBoxEx.Items.Add(new ComboItem("ΣΣΣΣΣΣΣΣΣΣ", 65));
            comboBoxEx.Items.Add(new ComboItem(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString001(), 100000));

            // An in-range value that is not in the list, such as 20, matches no case, so this
            // method sets no SelectedIndex.
            switch (selected)
            {
                case 5:
                    comboBoxEx.SelectedIndex = 0;
                    break;
                case 9:
                    comboBoxEx.SelectedIndex = 1;
                    break;
                case 17:
                    comboBoxEx.SelectedIndex = 2;
                    break;
                case 25:
                    comboBoxEx.SelectedIndex = 3;
                    break;
                case 33:
                    comboBoxEx.SelectedIndex = 4;
                    break;
                case 49:
                    comboBoxEx.SelectedIndex = 5;
                    break;
                case 65:
                    comboBoxEx.SelectedIndex = 6;
                    break;
                case 100000:
                    comboBoxEx.SelectedIndex = 7;
                    break;
            }
        }

        /// <summary>
        /// Cells outside the strikes column skip the value update but still reach the column resize
        /// at the end.
        /// </summary>
        private void HandleComboValueChanged(object d, GridEditEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            if (e.GridCell.GridColumn.Tag is not GenericColumnTag tag)
                return;

            if (e.GridCell.GridRow.Tag is not SymbolDefinition symbol)
                return;

            if ((ColumnIdMain)tag.columnID == ColumnIdMain.ColumnStrikes)
            {
                if (e.EditControl is not GridComboBoxExEditControl comboBoxEx)
                    return;

                if (comboBoxEx.SelectedItem is not ComboItem comboItem)
                    return;

                // The cast expects an int boxed in Value, as every item added in HandleCellEditing
                // has.
                int val = (int)comboItem.Value;

                e.GridCell.Value = val;

                symbol.NumStrikes = val;
                // The symbol's cache entry is removed after its strike count changes. The
                // null-conditional skips this call when PremiumControl is null.
                PremiumControl?.RemoveSymbolCache(symbol.Symbol);
            }

            // Columns are resized on every call that passes the row and column checks, so widths
            // follow the new cell text.
            GridStyle.AutoSizeColumns(formContext.Grid.PrimaryGrid, formContext.Grid.Font);
        }
    }
}
