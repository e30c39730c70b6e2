/*
 * Refreshes a trade grid row's cells from the Trade's property getter maps, and pushes the
 * strategy's underlying dividends to DividendWriter. PopulateTradeRow reads the Trade stored in
 * the row's Tag and walks the visible columns. For each column it writes a raw value, a formatted
 * string, or only sets a collapse flag. LoadUnderlyingDividends collects one Dividends entry per
 * underlying and passes the list on with the context name.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using System.Windows.Forms;
using IxroLio.UI.Resources;
using beeUI;
using System.Collections.Generic;
using zalneBex;
using renlaVel;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
        #region Private Methods

        /// <summary>
        /// Rows whose Tag is not a Trade are left unchanged and are not re-rendered.
        /// </summary>
        private void PopulateTradeRow(GridRow gridRow)
        {
            if (gridRow == null) return;
            var trade = gridRow.Tag as Trade;

            if (!(trade is Trade)) return;

            bool getValue = true;

            try
            {
                // The closed state drives the quantity cell: an open trade gets IsCollapsing true,
                // a closed one false.
                getValue = trade.isClosed();

                // get the default tag of each column
                foreach (GridColumn cellColumn in gridRow.GridPanel.Columns)
                {
                    if (!cellColumn.Visible) continue;

                    var cell = gridRow.Cells[cellColumn];

                    if (cell == null) continue;
                    // The cell SeriesControl holds as EditorCell is skipped, so a value being
                    // edited is not overwritten.
                    if (SeriesControl.EditorCell == cell) continue;

                    var columnTag = cellColumn.Tag as GenericColumnTag;

                    if (columnTag == null) continue;

                    // The column's numeric id is cast directly to a Trade.Properties key, so
                    // column tags and the enum must agree.
                    Trade.Properties columnKey = (Trade.Properties)columnTag.columnID;

                    bool deafultValue = false;

                    if (columnKey == Trade.Properties.QUANTITY)
                    {
                        QuantityGridCell c = cell as QuantityGridCell;

                        if (c is QuantityGridCell)
                            c.IsCollapsing = !getValue;
                    }
                    else if (columnKey == Trade.Properties.CLOSE_OPTION_PRICE
                        || columnKey == Trade.Properties.CLOSE_UNDERLYING_PRICE
                        || columnKey == Trade.Properties.COMMISSION_CLOSE)
                    {
                        // Close-side columns are set from the raw getter, or to null when the map
                        // or key is absent. The flag then keeps them from being replaced by a
                        // formatted string below.
                        deafultValue = true;
                        Func<object> defaultGetter = null;
                        object defaultVal = null;

                        if (trade.PropertiesMap != null)
                        {
                            if (!trade.PropertiesMap.TryGetValue(columnKey, out defaultGetter))
                                defaultGetter = null;

                            defaultVal = defaultGetter != null ? defaultGetter() : null;
                        }

                        cell.Value = defaultVal;
                    }

                    // Typed cells and the open option price take the raw getter value and skip
                    // formatting. For a currency cell the symbol is set first.
                    if (columnTag.CellType != null || columnKey == Trade.Properties.OPEN_OPTION_PRICE)
                    {
                        var currencyCell = cell as CurrencyGridCell;

                        if (currencyCell != null)
                            currencyCell.CurrencySymbol = trade.GetCurrencySymbol(columnKey);

                        object rawVal = null;

                        if (trade.PropertiesMap != null && trade.PropertiesMap.ContainsKey(columnKey))
                            rawVal = trade.PropertiesMap[columnKey]();

                        cell.Value = rawVal;
                        continue;
                    }

                    if (deafultValue) continue;

                    // With no formatter for the key, the cell shows an empty string.
                    string formattedVal = "";

                    if (trade.FormattedPropertiesMap != null)
                    {
                        if (trade.FormattedPropertiesMap.ContainsKey(columnKey))
                        {
                            var formatter = trade.FormattedPropertiesMap[columnKey];
                            formattedVal = formatter();
                        }
                    }

                    cell.Value = formattedVal;
                }
            }
            catch (Exception x)
            {
                // An exception ends the walk, leaving the remaining columns unchanged, and is only
                // logged.
                Logger.Iceberg.Error(x);
            }

            // Every row except the editor row is invalidated, even after a logged error.
            if (SeriesControl.EditorRow != gridRow)
                gridRow.InvalidateRender();
        }

        private void LoadUnderlyingDividends()
        {
            if (strategy == null)
                return;

            // Without a parent context, an empty name is passed to DividendWriter.
            string ContextName = strategy.ParentContext != null
                ? strategy.ParentContext.ContextName
                : string.Empty;
            var dividends = new List<Dividends>();

            foreach (var item in strategy.Underlyings)
            {
                dividends.Add((item as Underlying).Dividends);
            }

            DividendWriter.SetDividends(dividends, ContextName);
        }

        #endregion
    }
}
