/*
 * Writes a double into a SuperGrid cell. Price, quantity and currency cells receive the raw
 * number, and any other cell receives text formatted by its column's GenericColumnTag. Cells
 * without a visible column or such a tag are left untouched.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private static void SetGridCellValue(double c, GridCell e)
        {
            if (e == null)
                return;
            GridColumn gridColumn = e.GridColumn;
            if (gridColumn == null || !gridColumn.Visible)
                return;
            // The tag supplies NumericFormat for the text path, and untagged columns are skipped
            // even for typed cells.
            GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;
            if (genericColumnTag == null)
                return;
            bool flag = false;
            PriceGridCell priceGridCell = e as PriceGridCell;
            if (priceGridCell != null)
            {
                priceGridCell.Value = (object)c;
                // Price cells also have their highlight reset after the value changes.
                OptionChainGrid.WhatIfPlannerForm.ResetHighlight(priceGridCell, 'ė', 365);
                flag = true;
            }
            else
            {
                QuantityGridCell quantityGridCell = e as QuantityGridCell;
                if (quantityGridCell != null)
                {
                    quantityGridCell.Value = (object)c;
                    flag = true;
                }
                CurrencyGridCell currencyGridCell = e as CurrencyGridCell;
                if (currencyGridCell != null)
                {
                    currencyGridCell.Value = (object)c;
                    flag = true;
                }
            }
            if (!flag)
            {
                // NaN shows as an empty cell; otherwise, for example, 3.14159 with format "F2"
                // becomes "3.14".
                string str = double.IsNaN(c) ? string.Empty : c.ToString(genericColumnTag.NumericFormat);
                e.Value = (object)str;
            }
        }
    }
}
