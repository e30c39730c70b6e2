/*
 * Fills and formats grid rows that show strategies, each row tagged with a SuspendedStrategyPair
 * that holds either a live strategy context or suspended-strategy data. PopulateRow picks the
 * source: a context is handed to BindRowCells, otherwise PopulateCells writes the suspended data's
 * raw or formatted values into the visible cells. FormatCellValue answers the grid's
 * formatted-value requests from the same row tag and prefers the context's delegates over the
 * suspended data's stored strings. GetSuspendedStrategies reads those tags back from the selected
 * rows, and OnHidePanelClick hides the content panel.
 */
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Load information about the suspended strategy into a grid row.
        /// </summary>
        /// <param name="row">The grid row to be updated.</param>
        /// <param name="data">The suspended strategy data to be displayed.</param>
        void PopulateCells(GridRow row, SuspendedStrategyData data)
        {
            // Any exception while filling the row is logged by the catch instead of being thrown,
            // so a failing property stops the loop and leaves the remaining cells of that row with
            // their old values.
            try
            {
                // Off-screen rows are not updated at all by this call.
                if (row == null)
                    return;
                if (!row.IsOnScreen)
                    return;
                if (data == null)
                    return;
                // Rendering is invalidated only when the host has a portfolio, but the cell values
                // below are written either way.
                if (gridHost.Portfolio != null)
                    row.InvalidateRender();

                foreach (GridColumn column in row.GridPanel.Columns)
                {
                    // Columns for which this group-column check returns true are skipped and keep
                    // their current values.
                    if (SecurityAdjuster.IsGroupColumnEnabled(column, '˹', 658))
                        continue;
                    if (!column.Visible)
                        continue;

                    GridCell cell = row.Cells[column];
                    if (cell == null)
                        continue;
                    // The cell currently being edited is left untouched
                    if (row.SuperGrid.EditorCell == cell)
                        continue;

                    GenericColumnTag cellTag = column.Tag as GenericColumnTag;
                    if (cellTag == null)
                        continue;

                    // Stop condition: exists cell tag
                    if (cellTag.columnID == null)
                        continue;

                    // The column's id is taken as the strategy property the column shows, and it
                    // keys both the Properties and FormattedProperties lookups below.
                    StrategyContext.Properties property = (StrategyContext.Properties)cellTag.columnID;

                    // A cell type on the tag means the cell holds a typed value rather than text,
                    // and every path through this block ends at a continue, so the formatted-text
                    // default below is never reached for such columns.
                    if (cellTag.CellType != null)
                    {
                        // Typed cells get the raw value, or null when the property is missing
                        object value = null;
                        if (data.Properties.ContainsKey(property))
                            value = data.Properties[property];

                        // A PriceGridCell gets its value and a highlight reset, then falls through
                        // the remaining type checks and leaves at the final continue.
                        PriceGridCell priceCell = cell as PriceGridCell;
                        if (priceCell != null)
                        {
                            priceCell.Value = value;
                            priceCell.ResetHighlight();
                        }

                        PriceGridCell2 priceCell2 = cell as PriceGridCell2;
                        if (priceCell2 != null)
                        {
                            priceCell2.Value = value;
                            priceCell2.ResetHighlight();
                            continue;
                        }

                        QuantityGridCell quantityCell = cell as QuantityGridCell;
                        if (quantityCell != null)
                        {
                            quantityCell.Value = value;
                            continue;
                        }

                        CurrencyGridCell currencyCell = cell as CurrencyGridCell;
                        if (currencyCell != null)
                        {
                            string currency;
                            // The currency symbol comes from PropertiesCurrencies, and a property
                            // with no entry there is shown with an empty symbol.
                            if (!data.PropertiesCurrencies.TryGetValue(property, out currency))
                                currency = string.Empty;
                            currencyCell.CurrencySymbol = currency;
                            currencyCell.Value = value;
                            continue;
                        }

                        ColorGridCell colorCell = cell as ColorGridCell;
                        if (colorCell != null)
                        {
                            colorCell.Value = value;
                            continue;
                        }

                        // A typed cell of none of these classes receives nothing and keeps its
                        // previous value.
                        BooleanGridCell booleanCell = cell as BooleanGridCell;
                        if (booleanCell != null)
                            booleanCell.Value = value;
                        continue;
                    }

                    // The ID column gets the raw value rather than formatted text, and when the ID
                    // is missing the cell keeps its old value, unlike the default branch, which
                    // clears it to an empty string.
                    if (property == StrategyContext.Properties.ID)
                    {
                        if (data.Properties.ContainsKey(property))
                            cell.Value = data.Properties[property];
                        continue;
                    }

                    // Default: set the formatted value, empty when not available
                    string tFormattedvalue = string.Empty;
                    if (data.FormattedProperties.ContainsKey(property))
                        tFormattedvalue = data.FormattedProperties[property];
                    cell.Value = tFormattedvalue;
                    // (Must) force update, because it's not notified
                    cell.InvalidateStyle();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Load information about the strategy into a grid row.
        /// </summary>
        /// <param name="row">The grid row to be updated.</param>
        /// <param name="pair">The strategy to be displayed.</param>
        void PopulateRow(GridRow row, SuspendedStrategyPair pair)
        {
            // Null input returns silently and leaves the row unchanged.
            if (row == null)
                return;
            if (pair == null)
                return;
            // A live context takes precedence, so when a pair has both a context and suspended
            // data, only the context is bound and the suspended data is ignored.
            if (pair.GetContext() != null)
            {
                BindRowCells(row, pair.GetContext());
                return;
            }
            if (pair.GetSuspendedData() != null)
                PopulateCells(row, pair.GetSuspendedData());
        }

        /// <summary>
        /// Supplies the formatted value of a strategy cell.
        /// </summary>
        /// <param name="m">The unused sender.</param>
        /// <param name="s">The event arguments receiving the formatted value.</param>
        void FormatCellValue(object m, GridGetCellFormattedValueEventArgs s)
        {
            try
            {
                if (s == null)
                    return;
                if (s.GridCell == null)
                    return;
                if (s.GridCell.GridColumn == null)
                    return;

                // Columns without a GenericColumnTag or id leave FormattedValue as the grid
                // supplied it.
                GenericColumnTag tGenericColumnTag = s.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tGenericColumnTag == null)
                    return;
                if (tGenericColumnTag.columnID == null)
                    return;

                StrategyContext.Properties tProperties = (StrategyContext.Properties)tGenericColumnTag.columnID;
                GridRow gridRow = s.GridCell.GridRow;
                // A row that is missing or whose tag is not a SuspendedStrategyPair gets no
                // formatted value from here.
                SuspendedStrategyPair gridTag = (gridRow == null ? null : gridRow.Tag) as SuspendedStrategyPair;
                if (gridTag == null)
                    return;

                // For an active strategy the text is produced on each request by invoking the
                // delegate stored for the property, and a property missing from the map leaves
                // FormattedValue unchanged, whereas the suspended path below sets an empty string.
                if (gridTag.GetContext() != null)
                {
                    // Active strategies provide their formatted values through delegates
                    if (gridTag.GetContext().FormattedPropertiesMap == null)
                        return;
                    if (!gridTag.GetContext().FormattedPropertiesMap.ContainsKey(tProperties))
                        return;
                    s.FormattedValue = gridTag.GetContext().FormattedPropertiesMap[tProperties]();
                    return;
                }

                if (gridTag.GetSuspendedData() == null)
                    return;
                if (gridTag.GetSuspendedData().FormattedProperties == null)
                    return;

                string tFormattedvalue;
                // For example, a suspended strategy whose FormattedProperties has no entry for the
                // column's property displays an empty string.
                if (!gridTag.GetSuspendedData().FormattedProperties.TryGetValue(tProperties, out tFormattedvalue))
                    tFormattedvalue = string.Empty;
                s.FormattedValue = tFormattedvalue;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                // On any failure, including a delegate that throws, the cell is shown as empty
                // text.
                if (s != null)
                    s.FormattedValue = string.Empty;
            }
        }

        void OnHidePanelClick(object sender, EventArgs e)
        {
            // Only the content panel's visibility changes; the grid rows and their tags are left
            // as they are.
            ContentPanel.Visible = false;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns the strategies of the selected grid rows.
        /// </summary>
        internal List<SuspendedStrategyPair> GetSuspendedStrategies()
        {
            // The result is never null and is empty when nothing is selected.
            List<SuspendedStrategyPair> strategies = new List<SuspendedStrategyPair>();
            if (gridHost.ResultGrid.PrimaryGrid.GetSelectedRows() == null)
                return strategies;

            foreach (GridElement element in gridHost.ResultGrid.PrimaryGrid.GetSelectedRows())
            {
                // Selected elements that are not rows are skipped, as are rows whose tag is not a
                // pair, so the list can be shorter than the selection, and its order follows the
                // order GetSelectedRows returns.
                GridRow row = element as GridRow;
                if (row == null)
                    continue;
                SuspendedStrategyPair pair = row.Tag as SuspendedStrategyPair;
                if (pair != null)
                    strategies.Add(pair);
            }
            return strategies;
        }

        #endregion
    }
}
