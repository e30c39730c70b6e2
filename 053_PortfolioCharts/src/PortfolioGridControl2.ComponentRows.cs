/*
 * Refreshes the cells of one on-screen grid row from a StrategyContext, then refreshes the row's
 * child elements when the row is expanded. For each visible, non-group column whose tag carries a
 * column ID, that ID is cast to a StrategyContext property. The tag's CellType and the property
 * then pick one of three ways to fill the cell. Values come from delegates in PropertiesMap or
 * FormattedPropertiesMap, so each call reads the values current at that moment. Any exception is
 * logged and not rethrown.
 */
using System;
using System.Globalization;

using zalneBex;
using galdaLio;
using beeUI;

using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : IxroLio.UI.AbstractPartControl
    {
        private void UpdateComponentRow(GridRow componentGridRow, StrategyContext contextComponentRow)
        {
            try
            {
                // The method returns without changes when the row or context is null, the row is
                // off screen, the context is disposed, or portfolioData is null; these checks sit
                // inside the try, so a failure in them is logged as well.
                if (componentGridRow == null) return;
                if (!componentGridRow.IsOnScreen) return;
                if (contextComponentRow == null) return;
                if (contextComponentRow.IsDisposed) return;
                if (portfolioData == null) return;

                componentGridRow.InvalidateStyle();

                foreach (GridColumn gridColumn in componentGridRow.GridPanel.Columns)
                {
                    if (gridColumn.IsGroupColumn) continue;
                    if (!gridColumn.Visible) continue;

                    GridCell gridCell = componentGridRow.Cells[gridColumn];
                    if (gridCell == null) continue;
                    // The cell being edited is skipped so that a refresh does not overwrite what
                    // the user is typing.
                    if (componentGridRow.SuperGrid.EditorCell == gridCell) continue;

                    GenericColumnTag columnTag = gridColumn.Tag as GenericColumnTag;
                    if (columnTag == null) continue;
                    if (columnTag.columnID == null) continue;
                    // The boxed ID must unbox to the enum or its underlying type; otherwise the
                    // cast throws and the rest of the row is abandoned in the catch.
                    StrategyContext.Properties prop = (StrategyContext.Properties)columnTag.columnID;

                    object cellValue = null;
                    // With no CellType, the raw value goes to a typed cell class; when the
                    // property has no getter, cellValue stays null and that null is written to the
                    // cell.
                    if (columnTag.CellType == null)
                    {
                        //get the value that needs to be placed
                        if (contextComponentRow.PropertiesMap.ContainsKey(prop))
                            cellValue = contextComponentRow.PropertiesMap[prop]();

                        if ((gridCell as PriceGridCell) != null)
                        {
                            (gridCell as PriceGridCell).Value = cellValue;
                            (gridCell as PriceGridCell).ResetHighlight();
                        }
                        // This chain starts with a separate if, so it is checked even after the
                        // PriceGridCell branch has run; a cell of none of the listed types
                        // receives nothing.
                        if ((gridCell as PriceGridCell2) != null)
                        {
                            (gridCell as PriceGridCell2).Value = cellValue;
                            (gridCell as PriceGridCell2).DrawBidAskArrow();
                        }
                        else if ((gridCell as QuantityGridCell) != null)
                        {
                            (gridCell as QuantityGridCell).Value = cellValue;
                        }
                        else if ((gridCell as CurrencyGridCell) != null)
                        {
                            (gridCell as CurrencyGridCell).Currency = contextComponentRow.GetCurrencySymbol(prop) as string;
                            (gridCell as CurrencyGridCell).Value = cellValue;
                        }
                        else if ((gridCell as ColorGridCell) != null)
                        {
                            (gridCell as ColorGridCell).Value = cellValue;
                        }
                        else if ((gridCell as BooleanGridCell) != null)
                        {
                            (gridCell as BooleanGridCell).Value = cellValue;
                        }
                    }
                    else if (prop == 0)
                    {
                        // With a CellType, property value 0 shows its formatted string; without a
                        // formatter the cell shows an empty string.
                        string value = String.Empty;
                        if (contextComponentRow.FormattedPropertiesMap.ContainsKey(prop))
                        {
                            value = contextComponentRow.FormattedPropertiesMap[prop]();
                        }
                        gridCell.Value = value;
                        //fire a repaint
                        gridCell.InvalidateStyle();
                    }
                    else if (contextComponentRow.PropertiesMap.ContainsKey(prop))
                    {
                        // This branch runs only when the property has a getter; a property with a
                        // CellType but no getter keeps its previous cell value.
                        cellValue = contextComponentRow.PropertiesMap[prop]();
                        if (StrategyContext.NumericProperties.Contains(prop))
                        {
                            if (cellValue != null)
                            {
                                double dummy;
                                // Numeric values are rounded through the column's NumericFormat:
                                // with format "F2", 3.14159 formats to "3.14" and parses back to
                                // the double 3.14. If parsing fails, the unrounded value is kept.
                                if (double.TryParse(
                                    Convert.ToDouble(cellValue).ToString(columnTag.NumericFormat, CultureInfo.InvariantCulture),
                                    NumberStyles.Any,
                                    CultureInfo.InvariantCulture,
                                    out dummy))
                                {
                                    cellValue = dummy;
                                }
                            }
                        }
                        else if (prop == StrategyContext.Properties.RowColor
                            || prop == StrategyContext.Properties.BidValueColor
                            || prop == StrategyContext.Properties.AskValueColor
                            || prop == StrategyContext.Properties.LastValueColor
                            || prop == StrategyContext.Properties.BidSizeValueColor
                            || prop == StrategyContext.Properties.AskSizeValueColor)
                        {
                            // For the color properties, the value is moved to the cell's Tag and
                            // the displayed value is cleared, so the cell shows no text.
                            gridCell.Tag = cellValue;
                            cellValue = null;
                        }
                        gridCell.Value = cellValue;
                    }
                }

                // Child elements are refreshed only when the row is expanded: ColumnCacheEntry
                // children rebuild their rows, AlertGridPanel children remove theirs, and other
                // element types are left alone.
                if (componentGridRow.Expanded)
                {
                    foreach (GridElement geComponentRow in componentGridRow.Rows)
                    {
                        if ((geComponentRow as ColumnCacheEntry) != null)
                        {
                            (geComponentRow as ColumnCacheEntry).RebuildRows();
                        }
                        else if ((geComponentRow as AlertGridPanel) != null)
                        {
                            (geComponentRow as AlertGridPanel).RemoveGridRows();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }
    }
}
