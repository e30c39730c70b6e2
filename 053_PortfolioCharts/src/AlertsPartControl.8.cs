/*
 * Fills and formats the rows of a SuperGrid that lists suspended strategies, where each row
 * carries its SuspendedStrategy in its Tag. ApplyRowData picks the data source for a row: a
 * strategy with a live context goes to PopulateRowCells, and one without a context has its stored
 * data snapshot written cell by cell by ApplyStrategyRow. Each column is matched to a
 * StrategyContext.Properties value held in its GenericColumnTag. OnCellFormattedValue supplies
 * display text on demand, trying the context's formatter delegates first and then the snapshot's
 * preformatted strings. GetStrategyRows collects the strategies behind the selected rows.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Writes a data snapshot into one row, touching only cells the user can currently see.
        /// </summary>
        private void ApplyStrategyRow(GridRow row, SuspendedStrategyData data)
        {
            try
            {
                // When the row is null or fails the on-screen check, nothing is styled or written.
                if (row == null || !PortfolioHistogramControl.IsGridOnScreen(row, 'ϻ', 'Ξ'))
                {
                    return;
                }

                if (data == null || portfolio == null)
                {
                    return;
                }

                // The standard row style is applied before any cell value is set.
                JsonSerializerAdapter.ApplyStandardGridRowStyle(row, 'Ž', 289);

                foreach (GridColumn column in row.GridPanel.Columns)
                {
                    // Hidden or scrolled-away columns are skipped, so their cells keep whatever
                    // value they had before.
                    if (!column.IsOnScreen || !column.Visible)
                    {
                        continue;
                    }

                    var cell = row.Cells[column] as GridCell;
                    if (cell == null)
                    {
                        continue;
                    }

                    // The cell being edited is left alone, so a refresh does not overwrite the
                    // user's input.
                    if (row.SuperGrid.EditorCell == cell)
                    {
                        continue;
                    }

                    var tag = column.Tag as GenericColumnTag;
                    if (tag == null || tag.columnID == null)
                    {
                        continue;
                    }

                    // The column's id is read as the strategy property that the cell displays.
                    var property = (StrategyContext.Properties)tag.columnID;

                    // Columns with a declared cell type get the raw value, which is null when the
                    // snapshot lacks that property.
                    if (tag.CellType != null)
                    {
                        object value = null;
                        if (data.Properties.ContainsKey(property))
                        {
                            value = data.Properties[property];
                        }

                        // A PriceGridCell gets its value and a highlight reset, independently of
                        // the type chain below.
                        var priceCell = cell as PriceGridCell;
                        if (priceCell != null)
                        {
                            priceCell.Value = value;
                            IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ResetPriceGridHighlight(priceCell, 574, 'ɓ');
                        }

                        var priceCell2 = cell as PriceGridCell2;
                        if (priceCell2 != null)
                        {
                            priceCell2.Value = value;
                            HedgeHistoryChartPart.ResetPriceGridHighlight(priceCell2, '̌', 827);
                        }
                        else if (cell is QuantityGridCell)
                        {
                            cell.Value = value;
                        }
                        else if (cell is CurrencyGridCell)
                        {
                            var currencyCell = (CurrencyGridCell)cell;
                            string currency;
                            // When no currency is recorded for the property, an empty string is
                            // passed as the symbol.
                            if (!data.PropertiesCurrencies.TryGetValue(property, out currency))
                            {
                                currency = string.Empty;
                            }

                            ExposureSettingsControl.SetCurrencySymbol(currencyCell, currency, 220, '´');
                            currencyCell.Value = value;
                        }
                        else if (cell is ColorGridCell)
                        {
                            cell.Value = value;
                        }
                        else if (cell is BooleanGridCell)
                        {
                            cell.Value = value;
                        }
                    }
                    else if (property != default(StrategyContext.Properties) && data.Properties.ContainsKey(property))
                    {
                        cell.Value = data.Properties[property];
                    }
                    else
                    {
                        // For example, a property missing from FormattedProperties leaves the cell
                        // showing an empty string.
                        var text = string.Empty;
                        if (data.FormattedProperties.ContainsKey(property))
                        {
                            text = data.FormattedProperties[property];
                        }

                        cell.Value = text;
                        // Restyling is requested after the text value changes.
                        cell.InvalidateStyle();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the remaining columns of this row keep their old
                // values.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// A live context takes precedence over the data snapshot, and a strategy with neither
        /// leaves the row unchanged.
        /// </summary>
        private void ApplyRowData(GridRow row, SuspendedStrategy strategy)
        {
            if (row == null || strategy == null)
            {
                return;
            }

            if (strategy.Context() != null)
            {
                PopulateRowCells(row, strategy.Context());
                return;
            }

            if (strategy.Data() != null)
            {
                ApplyStrategyRow(row, strategy.Data());
            }
        }

        private void OnCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            try
            {
                if (e == null || e.GridCell == null || e.GridCell.GridColumn == null)
                {
                    return;
                }

                var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (tag == null || tag.columnID == null)
                {
                    return;
                }

                var property = (StrategyContext.Properties)tag.columnID;

                var gridRow = e.GridCell.GridRow;
                var strategy = (gridRow == null ? null : gridRow.Tag) as SuspendedStrategy;
                if (strategy == null)
                {
                    return;
                }

                // The map holds delegates that are called on every formatting request, so the text
                // reflects the context's current state.
                if (strategy.Context() != null
                    && strategy.Context().FormattedPropertiesMap != null
                    && strategy.Context().FormattedPropertiesMap.ContainsKey(property))
                {
                    e.FormattedValue = strategy.Context().FormattedPropertiesMap[property]();
                    return;
                }

                // When there is no snapshot text either, FormattedValue is left as the grid
                // provided it.
                if (strategy.Data() == null || strategy.Data().FormattedProperties == null)
                {
                    return;
                }

                string text;
                if (!strategy.Data().FormattedProperties.TryGetValue(property, out text))
                {
                    // A property with no formatted entry shows as empty text.
                    text = string.Empty;
                }

                e.FormattedValue = text;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);

                // After a failure the cell shows empty text rather than a partial value.
                if (e != null)
                {
                    e.FormattedValue = string.Empty;
                }
            }
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            ContentPanel.Visible = false;
        }

        /// <summary>
        /// Returns a new list, which is empty when nothing is selected.
        /// </summary>
        internal List<SuspendedStrategy> GetStrategyRows()
        {
            var strategies = new List<SuspendedStrategy>();

            if (superGrid.PrimaryGrid.GetSelectedRows() == null)
            {
                return strategies;
            }

            foreach (GridElement element in superGrid.PrimaryGrid.GetSelectedRows())
            {
                // Selected elements that are not rows, and rows whose Tag holds no strategy, are
                // skipped. The list order follows GetSelectedRows.
                var row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                var strategy = row.Tag as SuspendedStrategy;
                if (strategy == null)
                {
                    continue;
                }

                strategies.Add(strategy);
            }

            return strategies;
        }
    }
}
