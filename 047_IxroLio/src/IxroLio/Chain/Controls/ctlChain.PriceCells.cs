/*
 * Fills and colors price cells in the chain grid. HighlightRowPrices compares two prices to choose
 * moneyness modes, then passes each non-default cell of the visible and hidden column lists to
 * ApplyRowColors. FormatPriceCell writes either a theoretical price or a rounded market price and
 * sets its text color, and FormatPriceCellValue is an object-typed entry point into it.
 * SetTheoreticalCell prefers a positive price and otherwise falls back to the quotation. Both
 * value writers leave a cell untouched when it is the one GetEditorCell returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using beeUI;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Chain.Resources;
using IxroLio.Chain.Forms;
using beeSettings;
using IxroLio.Payoff;
using beeTheoreticals;
using System.Xml.Serialization;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private void HighlightRowPrices(GridRow row, double firstPrice, double secondPrice, double visiblePrice, double hiddenPrice) {
            // Equal prices count as ascending, so visible columns get InTheMoney and hidden columns
            // OutOfTheMoney; a descending pair swaps the two modes.
            bool ascending = firstPrice <= secondPrice;
            ChainMoneyness visibleMode = ascending ? ChainMoneyness.InTheMoney : ChainMoneyness.OutOfTheMoney;
            ChainMoneyness hiddenMode = ascending ? ChainMoneyness.OutOfTheMoney : ChainMoneyness.InTheMoney;

            // Visible columns are colored with visiblePrice and visibleMode; columns listed in
            // defaultColumns are never recolored by either loop.
            foreach (ChainColumns column in visibleColumns)
            {
                if (defaultColumns.Contains(column))
                    continue;

                GridCell cell = row.Cells[columnMap[column]];
                if (cell == null)
                    continue;

                // Only for an ascending pair are cells in a currently hidden grid column skipped;
                // for a descending pair they are still colored.
                if (ascending && !cell.GridColumn.Visible)
                    continue;

                // Cells already flagged LowerValue or HightValue keep their existing highlight, so
                // this pass does not overwrite them.
                if (cell is PriceGridCell priceCell)
                {
                    var status = priceCell.HighlightStatus;
                    if (status == PriceGridCell.HighlighStatus.LowerValue)
                        continue;
                    if (status == PriceGridCell.HighlighStatus.HightValue)
                        continue;
                }

                ApplyRowColors(cell, visiblePrice, visibleMode, column);
            }

            // Unlike the first loop, this one has no check on column visibility.
            foreach (ChainColumns column in hiddenColumns)
            {
                if (defaultColumns.Contains(column))
                    continue;

                GridCell cell = row.Cells[columnMap[column]];
                if (cell == null)
                    continue;

                if (cell is PriceGridCell priceCell)
                {
                    var status = priceCell.HighlightStatus;
                    if (status == PriceGridCell.HighlighStatus.LowerValue)
                        continue;
                    if (status == PriceGridCell.HighlighStatus.HightValue)
                        continue;
                }

                ApplyRowColors(cell, hiddenPrice, hiddenMode, column);
            }
        }

        private void FormatPriceCell(GridCell cell, double price, bool useTheoretical, TheoreticalQuotation quotation, int digits)
        {
            // If this cell equals the one GetEditorCell returns, nothing is written to it.
            if (OptionChainGrid.WhatIfPlannerForm.GetEditorCell<SuperGridControl>(superGrid, 'Ư', 401) == cell)
                return;

            PriceGridCell priceCell = cell as PriceGridCell;
            if (priceCell == null)
                return;

            double displayPrice;
            {
                // With no quotation the passed price is shown as is; otherwise the value from
                // GetDisplayPrice2 replaces it.
                if (quotation is null)
                {
                    displayPrice = price;
                }
                else
                    displayPrice = OptionChainGrid.OptionChainGridControl.GetDisplayPrice2<TheoreticalQuotation>(quotation, 278, 'ĳ');
            }

            double theoretical = displayPrice;

            // The theoretical path writes the display price unrounded, in the theoretical text
            // color, and returns before the zero check and digit handling.
            if (useTheoretical)
            {
                SetGridCellValue(theoretical, cell);
                frmQuickComparison.SetCellTextColor<PriceGridCell>(priceCell, beeUI.beeSuperGrid.TheoreticalTextColor, 761, 732);

                if (this.WhatIf)
                    priceCell.OverridenTextColor = beeUI.beeSuperGrid.TheoreticalTextColor;

                return;
            }

            // A market price at or below double.Epsilon, so zero or negative, leaves the cell's
            // current value and color unchanged.
            if (price <= double.Epsilon)
                return;

            double value = useTheoretical ? theoretical : price;

            // The text color is reset to Color.Empty before the digit count is applied.
            frmQuickComparison.SetCellTextColor<PriceGridCell>(priceCell, Color.Empty, 335, 362);
            IxroLio.Chain.Resources.ctlWhatIfPlanner.SetDigits<PriceGridCell>(priceCell, digits, 'ϋ', 896);

            // Rounding happens only for a positive digit count, which is passed negated; digits 2
            // becomes -2. With 0 or fewer digits the value is written unrounded.
            if (digits > 0)
                value = calneVo.Extensions.FastRoundTo(value, -digits);

            SetGridCellValue(value, cell);

            // In WhatIf mode even a market price gets the theoretical text color override.
            if (this.WhatIf)
                priceCell.OverridenTextColor = beeUI.beeSuperGrid.TheoreticalTextColor;
        }

        private void FormatPriceCellValue(GridCell cell, object price, bool useTheoretical, TheoreticalQuotation quotation, int digits)
        {
            double value = default;
            try
            {
                // Unboxing succeeds only for a boxed double; a boxed int or any other type throws
                // InvalidCastException and is caught. That case and null both yield 0, which
                // FormatPriceCell skips on its market path.
                value = price != null ? (double)price : 0;
            }
            catch
            {
                value = 0;
            }

            FormatPriceCell(cell, value, useTheoretical, quotation, digits);
        }

        private void SetTheoreticalCell(GridCell cell, double price, beeTheoreticals.TheoreticalQuotation quotation)
        {
            if (cell == null)
                return;

            if (OptionChainGrid.WhatIfPlannerForm.GetEditorCell<SuperGridControl>(superGrid, 'ϟ', 993) == cell)
                return;

            // A positive price wins. Otherwise the quotation's theoretical price is used, or the
            // non-positive price itself when there is no quotation.
            if (price > double.Epsilon)
            {
                SetGridCellValue(price, cell);
                return;
            }

            if (quotation is null)
                SetGridCellValue(price, cell);
            else
                SetGridCellValue(WhatIfSettings.GetTheoreticalPrice<TheoreticalQuotation>(quotation, 'Ϩ', 977), cell);
        }

        private static void SetCellBackColor(GridCell cell, Color color)
        {
            // A null cell is ignored; otherwise the color itself is stored through SetCellValue.
            if (cell == null)
                return;

            CtlSimpleChain.SetCellValue<object, GridCell>(cell, color, 1017, 929);
        }
    }
}
