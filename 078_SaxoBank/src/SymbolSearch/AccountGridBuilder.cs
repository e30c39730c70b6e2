/*
 * Configures a SuperGrid panel as a read-only, single-select tree grid with two columns: the first
 * stretches to fill the spare width and the second sizes to its header.
 */
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank.Resources.Controls.AccountDetails;
using SaxoBank.SaxoBank;

namespace SymbolSearch
{
    internal sealed class AccountGridBuilder
    {
        public static void BuildColumns(GridPanel c)
        {
            object l = default;
            GridElement e;
            // With a null panel there is nothing to configure, so the method returns early.
            if (c == null)
            {
                return;
            }

            // First column: editing off, fills leftover width, read-only.
            GridColumn gridColumn = new GridColumn();
            SymbolEntryDialog.SetColumnAllowEdit(gridColumn, false, 920, 898);
            SymbolGridControl.SetAutoSizeMode(gridColumn, ColumnAutoSizeMode.Fill, 475, 'ƃ');
            NotBookedDetailGrid.SetColumnLabel<string, GridColumn>(gridColumn, CtlAccountBalance.GetFirstColumnText(), 422, 403);
            NotBookedDetailGrid.SetColumnLabel<string, GridColumn>(gridColumn, ControlFinder2.GetString(1, typeof(ProductType), 0, 1971506255), 378, 332);
            LoginPanel.SetColumnReadOnly(gridColumn, true, '\u0091', 'Ý');
            e = gridColumn;

            // Second column: editing off, width follows its header text, read-only.
            GridColumn gridColumn2 = new GridColumn();
            SymbolEntryDialog.SetColumnAllowEdit(gridColumn2, false, 252, 230);
            SymbolGridControl.SetAutoSizeMode(gridColumn2, ColumnAutoSizeMode.ColumnHeader, 380, 'Ĥ');
            NotBookedDetailGrid.SetColumnLabel<string, GridColumn>(gridColumn2, CtlAccountBalance.GetSecondColumnText(), 377, 332);
            NotBookedDetailGrid.SetColumnLabel<string, GridColumn>(gridColumn2, ProgressForm.DecryptString(7, null, 1614965051), 307, 261);
            LoginPanel.SetColumnReadOnly(gridColumn2, true, 'υ', 'Ή');
            l = gridColumn2;

            // The first column is added to the collection that MarketOrderForm.GetGridColumns
            // returns for this panel; the second goes straight into c.Columns.
            MarketOrderForm.GetGridColumns(c, 8, '7').Add(e as GridColumn);
            c.Columns.Add((GridColumn)l);

            c.ShowRowHeaders = false;
            c.ShowTreeButton = true;
            c.ShowTreeButtons = true;
            c.ShowTreeLines = true;

            // Editing is switched off on the whole panel as well as on each column, and only one
            // row can be selected.
            c.AllowEdit = false;
            c.ReadOnly = true;
            c.MultiSelect = false;
        }
    }
}
