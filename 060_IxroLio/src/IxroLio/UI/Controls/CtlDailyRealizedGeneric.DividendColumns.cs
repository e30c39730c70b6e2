/*
 * Fills and formats the cells of dividend detail rows and applies a chosen column layout to the
 * dividend grid. Each row carries a DailyRealizedDividend in its Tag, and each column carries a
 * GenericColumnTag whose columnID is cast to a dividend property. Raw cell values come from the
 * dividend's PropertiesMap delegates and display text from its FormattedPropertiesMap delegates.
 * ApplyColumnLayout hides every tagged column, then shows and orders the columns named by the
 * layout. The ColumnPanel part declares the fields its other members use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using galdaLio.Strategies;
using beeUI;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        private sealed partial class DailyRealizedDetailCells : GridPanel
        {
            private void BindDividendCells(GridRow row)
            {
                // A null row, or a row whose Tag is not a dividend, is left untouched and is not
                // invalidated.
                if (row == null)
                {
                    return;
                }
                DailyRealizedDividend dividend = row.Tag as DailyRealizedDividend;
                if (dividend == null)
                {
                    return;
                }
                try
                {
                    // One try block wraps the whole loop, so an exception stops binding at that
                    // column, while the render invalidation at the end still runs.
                    foreach (GridColumn column in row.GridPanel.Columns)
                    {
                        // Hidden columns are skipped unless they are primary, so a primary column
                        // gets its value even when not visible.
                        if (!column.IsPrimaryColumn && !column.Visible)
                        {
                            continue;
                        }
                        GridCell cell = row.Cells[column];
                        if (cell == null)
                        {
                            continue;
                        }
                        GenericColumnTag tag = column.Tag as GenericColumnTag;
                        if (tag == null || tag.columnID == null)
                        {
                            continue;
                        }
                        DailyRealizedDividend.Properties property = (DailyRealizedDividend.Properties)tag.columnID;
                        // A property with no entry in the map leaves the cell value as null rather
                        // than keeping its previous value.
                        object value = null;
                        if (dividend.PropertiesMap != null && dividend.PropertiesMap.ContainsKey(property))
                        {
                            value = dividend.PropertiesMap[property].Invoke();
                        }
                        cell.Value = value;
                        CurrencyGridCell currencyCell = cell as CurrencyGridCell;
                        if (currencyCell == null)
                        {
                            continue;
                        }
                        // Currency symbol precedence: for Realized, the strategy symbol wins;
                        // otherwise the security symbol is used, falling back to an empty string.
                        // Example: a Realized cell with no strategy uses the security's symbol.
                        string currencySymbol = dividend.Security?.CurrencySymbol ?? string.Empty;
                        if (property == DailyRealizedDividend.Properties.Realized)
                        {
                            currencySymbol = dividend.Strategy?.CurrencySymbol ?? currencySymbol;
                        }
                        currencyCell.CurrencySymbol = currencySymbol;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged instead of being rethrown, so one failing delegate does
                    // not break the grid event that triggered binding.
                    Logger.Iceberg.Error(ex);
                }
                row.InvalidateRender();
            }

            #region Handle grid cell text asingment for grid view
            public string GetFormattedCellValue(GridGetCellFormattedValueEventArgs args)
            {
                // Any missing link from the event args down to the column tag yields empty text.
                GenericColumnTag tag = args?.GridCell?.GridColumn?.Tag as GenericColumnTag;
                if (tag == null)
                {
                    return string.Empty;
                }
                DailyRealizedDividend dividend = args.GridCell?.GridRow?.Tag as DailyRealizedDividend;
                if (dividend == null)
                {
                    return string.Empty;
                }
                string text;
                try
                {
                    // A null columnID or a throwing formatter delegate ends up in the catch and
                    // also yields empty text.
                    DailyRealizedDividend.Properties property = (DailyRealizedDividend.Properties)tag.columnID;
                    if (dividend.FormattedPropertiesMap == null || !dividend.FormattedPropertiesMap.ContainsKey(property))
                    {
                        text = string.Empty;
                    }
                    else
                    {
                        text = dividend.FormattedPropertiesMap[property].Invoke();
                    }
                }
                catch
                {
                    text = string.Empty;
                }
                return text;
            }
            #endregion

            #region Handle column change to DailyRealizedDividend object
            private List<DailyRealizedDividend.Properties> GetDefaultColumnLayout(bool useDefault = true)
            {
                // If parent is null the whole expression becomes null, so false is passed to
                // GetDefaultLayout.
                return DailyRealizedDividend.GetDefaultLayout(this.parent?.gridHost.Context != null);
            }
            #endregion

            #region Handling column changes from sub-control options
            private void ApplyColumnLayout(List<DailyRealizedDividend.Properties> layout)
            {
                if (layout == null)
                {
                    return;
                }
                // The counter first counts columns without a tag or columnID, so layout columns
                // get display indices after them. Example: two untagged columns put the first
                // layout column at index 2.
                int displayIndex = 0;
                foreach (GridColumn column in this.Columns)
                {
                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    if (tag == null || tag.columnID == null)
                    {
                        displayIndex++;
                        continue;
                    }
                    column.Visible = false;
                }
                // If a property appears twice, the same column is found again and moves to the
                // later index, and the counter still advances for each entry.
                foreach (DailyRealizedDividend.Properties property in layout)
                {
                    GridColumn column = FindColumnForProperty(property);
                    if (column == null)
                    {
                        continue;
                    }
                    column.Visible = true;
                    column.DisplayIndex = displayIndex++;
                }
                // Hidden columns, including untagged ones that happen to be hidden, are placed
                // after all visible positions so that no indices collide.
                foreach (GridColumn column in this.Columns)
                {
                    if (!column.Visible)
                    {
                        column.DisplayIndex = displayIndex++;
                    }
                }
                ApplyFont();
            }

            /// <summary>
            /// This method returns a GridColumn that contains the enum property of type desired defined by the parameter passed in
            /// </summary>
            /// <param name="property">What dividend property are we looking for in any defined column</param>
            /// <returns>GridColumn item that contains ID, otherwise null</returns>
            private GridColumn FindColumnForProperty(DailyRealizedDividend.Properties property)
            {
                foreach (GridColumn column in this.Columns)
                {
                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    if (tag == null || tag.columnID == null)
                    {
                        continue;
                    }
                    // Columns are checked in collection order, and the first match is returned.
                    if ((DailyRealizedDividend.Properties)tag.columnID == property)
                    {
                        return column;
                    }
                }
                return null;
            }
            #endregion
        }

        private sealed partial class ColumnPanel : GridPanel
        {
            /// <summary>
            /// Static, so one value is shared by every ColumnPanel instance.
            /// </summary>
            private static string EmptyValue;
            private DailyRealizedItem RealizedItem;

            private GridContainer Container;

            private Font captionFont;

            /// <summary>
            /// Readonly, so it can be set only by a constructor or initializer and stays fixed for
            /// the panel's lifetime.
            /// </summary>
            private readonly bool IsLocked;
            private readonly CtlDailyRealizedGeneric owner;
        }
    }
}
