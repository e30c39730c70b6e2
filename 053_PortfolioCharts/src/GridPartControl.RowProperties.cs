/*
 * Fills the visible cells of a SuperGrid row with a strategy's property values and supplies
 * formatted cell text when the grid asks for it. Each row's Tag holds a SuspendedContextPair,
 * which may carry a live StrategyContext or only SuspendedStrategyData. The row-filling overload
 * and the formatted-value handler both check the live context first and fall back to the suspended
 * data. GetSelectedStrategies gathers the pairs behind the selected rows, and a panel click hides
 * MainPanel.
 */
using System;
using System.Collections.Generic;

using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Writes one suspended strategy's values into every visible, non-group cell of the row; a
        /// column takes part only if its Tag is a GenericColumnTag whose columnID can be cast to a
        /// StrategyContext.Properties key.
        /// </summary>
        void ApplyPropertiesToRow(DevComponents.DotNetBar.SuperGrid.GridRow AbstrRow, galdaLio.Strategies.SuspendedStrategyData suspended)
        {
            if (AbstrRow == null)
                return;

            // Rows that are off screen are skipped, so they are filled only once they are shown on
            // screen.
            if (!AbstrRow.IsOnScreen)
                return;

            if (suspended == null)
                return;

            if (controls.Portfolio == null)
                return;

            try
            {
                // Restyles the whole row before any cell is touched; the two numbers are passed
                // through unchanged.
                OptionPanelState.ApplyGridRowStyle(AbstrRow, 402, 439);

                foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in AbstrRow.GridPanel.Columns)
                {
                    if (column.IsGroupColumn)
                        continue;

                    if (!column.Visible)
                        continue;

                    DevComponents.DotNetBar.SuperGrid.GridCell cell = AbstrRow.Cells[column];
                    if (cell == null)
                        continue;

                    // The cell the grid is editing keeps its in-progress value and is not
                    // overwritten.
                    if (AbstrRow.SuperGrid.EditorCell == cell)
                        continue;

                    beeUI.GenericColumnTag tag = column.Tag as beeUI.GenericColumnTag;
                    if (tag == null)
                        continue;

                    if (tag.columnID == null)
                        continue;

                    galdaLio.Strategies.StrategyContext.Properties property = (galdaLio.Strategies.StrategyContext.Properties)tag.columnID;

                    // Typed columns get the raw property value through their own cell type first;
                    // a key missing from Properties gives null.
                    if (tag.CellType != null)
                    {
                        object value = null;
                        if (suspended.Properties.ContainsKey(property))
                            value = suspended.Properties[property];

                        // Both price cell types end their edit after the value is set, and neither
                        // one continues, so they also go on to the raw and formatted steps below.
                        beeUI.PriceGridCell cellTWAP = cell as beeUI.PriceGridCell;
                        if (cellTWAP != null)
                        {
                            cellTWAP.Value = value;
                            cellTWAP.EndEdit();
                        }

                        beeUI.PriceGridCell2 cellTWAP2 = cell as beeUI.PriceGridCell2;
                        if (cellTWAP2 != null)
                        {
                            cellTWAP2.Value = value;
                            cellTWAP2.EndEdit();
                        }

                        // A quantity cell also falls through without continuing, so a formatted
                        // entry for its property can later replace the number.
                        beeUI.QuantityGridCell quantityCell = cell as beeUI.QuantityGridCell;
                        if (quantityCell != null)
                            quantityCell.Value = value;

                        beeUI.CurrencyGridCell currencyCell = cell as beeUI.CurrencyGridCell;
                        if (currencyCell != null)
                        {
                            string currCode;
                            // A property with no currency entry gets an empty symbol rather than
                            // keeping the previous one.
                            if (!suspended.PropertiesCurrencies.TryGetValue(property, out currCode))
                                currCode = String.Empty;

                            currencyCell.CurrencySymbol = currCode;
                            currencyCell.Value = value;
                            // Currency, color and boolean cells stop here, so they keep the raw
                            // typed value and never receive formatted text.
                            continue;
                        }

                        beeUI.ColorGridCell colorCell = cell as beeUI.ColorGridCell;
                        if (colorCell != null)
                        {
                            colorCell.Value = value;
                            continue;
                        }

                        beeUI.BooleanGridCell booleanCell = cell as beeUI.BooleanGridCell;
                        if (booleanCell != null)
                        {
                            booleanCell.Value = value;
                            continue;
                        }
                    }

                    // The raw value is copied only for nonzero property keys. For example, with
                    // Properties[P] = 1.5 and FormattedProperties[P] = "1.50" on a price column,
                    // the cell holds 1.5 after the typed step, 1.5 again here, and finally "1.50";
                    // with no formatted entry it stays 1.5.
                    if (property != 0)
                    {
                        if (suspended.Properties.ContainsKey(property))
                            cell.Value = suspended.Properties[property];
                    }

                    string formattedValue = string.Empty;
                    if (suspended.FormattedProperties.ContainsKey(property))
                        formattedValue = suspended.FormattedProperties[property];

                    // This runs last and replaces any raw value set above. A property with no
                    // formatted entry shows as an empty string, unless the cell is typed.
                    if (tag.CellType == null || suspended.FormattedProperties.ContainsKey(property))
                        cell.Value = (string)formattedValue;

                    // Invalidating the style makes the grid repaint the cell with its new value.
                    cell.InvalidateStyle();
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the remaining cells keep their old values; it is
                // logged rather than rethrown.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }


        /// <summary>
        /// Chooses the data source for a row: a live context is sent to PopulateRowCells and the
        /// suspended data is ignored; the suspended overload runs only when there is no context.
        /// </summary>
        void ApplyPropertiesToRow(DevComponents.DotNetBar.SuperGrid.GridRow AbstrRow, SuspendedContextPair dataRow)
        {
            if (AbstrRow == null)
                return;

            if (dataRow == null)
                return;

            if (dataRow.GetContext() != null)
            {
                PopulateRowCells(AbstrRow, dataRow.GetContext());
                return;
            }

            if (dataRow.GetSuspendedData() != null)
            {
                ApplyPropertiesToRow(AbstrRow, dataRow.GetSuspendedData());
            }
        }



        /// <summary>
        /// Answers the grid's request for a cell's display text, using the same context-first order
        /// as the row overload.
        /// </summary>
        void SuperGridRow_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            string formattedValue = string.Empty;

            try
            {
                if (e == null)
                    return;

                if (e.GridCell == null)
                    return;

                if (e.GridCell.GridColumn == null)
                    return;

                var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    return;

                if (tag.columnID == null)
                    return;

                galdaLio.Strategies.StrategyContext.Properties property = (galdaLio.Strategies.StrategyContext.Properties)tag.columnID;

                GridRow gridRow = e.GridCell.GridRow;
                // The row's Tag must be a SuspendedContextPair; any other Tag leaves the grid's
                // own formatted value unchanged.
                object row = gridRow == null ? null : gridRow.Tag;

                SuspendedContextPair PrRow = row as SuspendedContextPair;
                if (PrRow == null)
                    return;

                StrategyContext context = PrRow.GetContext();
                if (context != null)
                {
                    // The context map holds delegates, so the text is computed on each request; a
                    // missing key leaves FormattedValue untouched, unlike the suspended branch.
                    if (context.FormattedPropertiesMap != null)
                    {
                        if (context.FormattedPropertiesMap.ContainsKey(property))
                            e.FormattedValue = context.FormattedPropertiesMap[property]();
                    }
                    return;
                }

                SuspendedStrategyData suspended = PrRow.GetSuspendedData();
                if (suspended == null)
                    return;

                if(suspended.FormattedProperties != null)
                {
                    // Suspended data always sets FormattedValue, using an empty string when the
                    // key or the whole map is missing.
                    if (suspended.FormattedProperties.TryGetValue(property, out formattedValue) == false)
                        formattedValue = string.Empty;
                }
                else
                {
                    formattedValue = string.Empty;
                }

                e.FormattedValue = formattedValue;
            }
            catch (Exception ex)
            {
                // After an error the cell shows empty text rather than a partly formatted value.
                zalneBex.Logger.Iceberg.Error(ex);
                if (e != null)
                    e.FormattedValue = string.Empty;
            }
        }


        /// <summary>
        /// Returns a list that is never null and is empty when nothing is selected; selected
        /// elements that are not rows, or rows whose Tag is not a pair, are left out.
        /// </summary>
        internal List<SuspendedContextPair> GetSelectedStrategies()
        {
            List<SuspendedContextPair> rows = new List<SuspendedContextPair>();
            if (controls.SuperGrid.PrimaryGrid.GetSelectedRows() == null)
                return rows;

            foreach (GridElement element in controls.SuperGrid.PrimaryGrid.GetSelectedRows())
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;

                SuspendedContextPair row2 = row.Tag as SuspendedContextPair;
                if (row2 == null)
                    continue;

                rows.Add(row2);
            }

            return rows;
        }

        void panelStrategies_Click(object sender, EventArgs e)
        {
            // Any click on the strategies panel hides MainPanel; nothing here shows it again.
            MainPanel.Visible = false;
        }
    }
}
