/*
 * Refreshes the cells of a grid row bound to a Trade, and passes the dividends of the strategy's
 * underlyings to TradeListWriter. RefreshTradeRow walks the row panel's columns and skips any
 * column that fails a filter check. For each remaining cell it picks one fill path: realized
 * value, raw value with currency symbol, or formatted text. The filled-quantity cell is also
 * locked or unlocked, and the row is redrawn afterwards unless it is the grid's editor row.
 * RefreshUnderlyings builds one dividends entry per underlying and hands the list to the writer.
 */
using System;
using System.Collections.Generic;

using App.OptionStrategyEditors;
using renlaVel;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Portfolio;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        private void RefreshTradeRow(GridRow row)
        {
            // A null row, or a row whose Tag is not a Trade, returns at once, so no render
            // invalidation happens either.
            if (row == null) return;

            var trade = row.Tag as Trade;

            if (trade == null) return;

            Boolean addInRow = true;

            try
            {
                // Computed once per row; a false result locks the filled-quantity cell below.
                addInRow = frmPortfolioHistoryDataEditor.CanEditTrade(trade, '˙', '˩');

                foreach (GridColumn column in row.GridPanel.Columns)
                {
                    if (StrategyEditorControl.IsColumnSkipped(column, 483, 432))
                    {
                        continue;
                    }

                    if (!IxroLio.UI.Resources.ctlEditUnderlyingGeneral.IsColumnUsable(column, 194, 206))
                    {
                        continue;
                    }

                    GridCell cell = row.Cells[column];

                    if (cell == null)
                    {
                        continue;
                    }

                    // A cell equal to the one returned by GetActiveCell is left as it is, so a
                    // refresh does not replace its content.
                    if (AbstractPartControl.GetActiveCell(gridHolder.SuperGrid, 376, 'Ĥ') == cell)
                    {
                        continue;
                    }

                    var cellTag = column.Tag as GenericColumnTag;

                    if (cellTag == null)
                    {
                        continue;
                    }

                    Boolean valueSet = false;

                    // The column id is cast straight to Trade.Properties, so the value stored in
                    // the column tag must match the enum value.
                    var columnKey = (Trade.Properties)cellTag.columnID;

                    // This branch leaves valueSet false, so the filled-quantity cell still gets a
                    // value from one of the later branches.
                    if (columnKey == Trade.Properties.FilledQuantity)
                    {
                        var quantityCell = cell as QuantityGridCell;

                        if (quantityCell != null)
                        {
                            AbstractPartControl.SetCellLocked(quantityCell, !addInRow, 384, 397);
                        }
                    }
                    else if (columnKey == Trade.Properties.Realized)
                    {
                        // Set before the lookup, so the realized cell skips the formatted-text
                        // step even when no delegate exists.
                        valueSet = true;

                        Func<object> propertyDelegate = null;

                        object propertyValue = null;

                        if (trade.PropertiesMap != null)
                        {
                            // A missing key, or a null map, leaves propertyValue null, which
                            // clears the cell.
                            if (!trade.PropertiesMap.TryGetValue(columnKey, out propertyDelegate))
                            {
                                propertyDelegate = null;
                            }

                            if (propertyDelegate != null)
                            {
                                propertyValue = propertyDelegate.Invoke();
                            }
                        }

                        cell.Value = propertyValue;
                    }

                    // Currency and price columns take the raw value, not the formatted text. This
                    // branch runs even after the realized branch and overwrites that value.
                    if (cellTag.CellType != null || columnKey == Trade.Properties.FilledPrice)
                    {
                        var currencyCell = cell as CurrencyGridCell;

                        if (currencyCell != null)
                        {
                            OptionStrategyEditor.SetCurrencySymbol(currencyCell,
                                IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.GetCurrencySymbol(trade, columnKey, '\u0098', 229),
                                942, 'Ϧ');
                        }

                        object rawValue = null;

                        // Without a matching delegate the cell is set to null rather than left
                        // unchanged.
                        if (trade.PropertiesMap != null && trade.PropertiesMap.ContainsKey(columnKey))
                        {
                            rawValue = trade.PropertiesMap[columnKey].Invoke();
                        }

                        cell.Value = rawValue;
                        // Skips the formatted-text step for every cell handled here.
                        continue;
                    }

                    // This stops the realized value from being overwritten with
                    // formatted text.
                    if (valueSet)
                    {
                        continue;
                    }

                    // A missing formatted entry writes an empty string, not null.
                    string forwardInfo = string.Empty;

                    if (trade.FormattedPropertiesMap != null && trade.FormattedPropertiesMap.ContainsKey(columnKey))
                    {
                        forwardInfo = trade.FormattedPropertiesMap[columnKey].Invoke();
                    }

                    cell.Value = (string)forwardInfo;
                }
            }
            catch (Exception ex)
            {
                // An exception aborts the rest of this row's columns; it is logged and not
                // rethrown.
                Logger.Iceberg.Error(ex);
            }

            // Runs even after a caught exception. The row that GetEditorRow returns is not
            // invalidated.
            if (CtlPortfolioHistoryDataInfoPanel.GetEditorRow(gridHolder.SuperGrid, 403, 475) != row)
            {
                row.InvalidateRender();
            }
        }

        private void RefreshUnderlyings()
        {
            // Without a strategy nothing is written.
            if (strategy == null) return;

            // A null underlying gives an empty separator. Otherwise the GetCurrencySymbol result
            // is passed as the separator argument to WriteDividends.
            var separator = frmSelectOptions.GetStrategyUnderlying(strategy, 'ş', 312) == null
                ? string.Empty
                : CtlChainPreview.GetCurrencySymbol(frmSelectOptions.GetStrategyUnderlying(strategy, 'ͬ', 779), 'Ä', 177);
            var upperCaseDiarizedDividends = new List<Dividends>();
            // One entry per underlying, in iteration order, holding whatever GetDividends returns.
            foreach (Underlying underlying in strategy.Underlyings)
            {
                upperCaseDiarizedDividends.Add(AbstractPartControl.GetDividends(underlying, 230, 175));
            }

            TradeListWriter.WriteDividends(upperCaseDiarizedDividends, separator);
        }
    }
}
