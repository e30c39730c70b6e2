/*
 * Builds and refreshes grid columns that each show one output plot of a scripted indicator.
 * AddIndicatorColumn configures a new read-only column with centered cells, stores the indicator
 * and plot index in its Tag as a pair, adds it to the panel, and then walks the rows so each one
 * has a cell in that column. UpdateColumnHeaders later refreshes the text, header, tooltip and Tag
 * of existing columns keyed by plot index. Both insert " [DM]" before the first opening
 * parenthesis of the output title.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tuple = System.Tuple;
using System.Drawing;
using beeUI;
using lorreRia;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using beeSettings;
using Pair = System.Tuple<lorreRia.DataManagerScriptedIndicator, int>;
using beeChart;
using dalmeRel.Resources;
using IComparable = System.IComparable;
using Color = System.Drawing.Color;
using Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;
using brameDor;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        #region Implementation

        /// <summary>
        /// Starts from the grid's top-level rows when parentRow is null, otherwise from parentRow's
        /// child rows. It makes sure each row has a cell for column, sets that cell to negative
        /// infinity and copies the column's pair Tag onto it.
        /// </summary>
        void TagIndicatorCells(GridRow parentRow, GridColumn column, int plotIndex, DataManagerScriptedIndicator indicator)
        {
            var rows = parentRow == null ? symbolGrid.PrimaryGrid.Rows : parentRow.Rows;
            foreach (GridRow row in rows)
            {
                if (row == null)
                    continue;

                GridCell cell = null;
                // If enumerating the cells throws, the search result is discarded, so the finally
                // block appends a new cell instead.
                try
                {
                    foreach (GridCell rowCell in row.Cells)
                        if (rowCell != null && rowCell.GridColumn == column)
                        {
                            cell = rowCell;
                            break;
                        }
                }
                catch
                {
                    cell = null;
                }
                finally
                {
                    // A row with no cell in this column gets one appended to the end of its Cells.
                    if (cell == null)
                    {
                        cell = new GridCell(0d);
                        row.Cells.Add(cell);
                    }
                    // Found cells and new cells both get negative infinity, so any earlier value
                    // in the column is replaced.
                    cell.Value = double.NegativeInfinity;
                }

                // The as cast leaves Tag null when the column's Tag is not a Pair.
                cell.Tag = column.Tag as Pair;

                // Recursing with row as the parent reaches nested child rows at any depth.
                if (row.Rows != null)
                    TagIndicatorCells(row, column, plotIndex, indicator);
            }
        }

        /// <summary>
        /// Returns without changes when either panel or indicator is null.
        /// </summary>
        void AddIndicatorColumn(int plotIndex, string columnName, GridPanel panel, DataManagerScriptedIndicator indicator, int displayIndex)
        {
            if (panel == null)
                return;
            if (indicator == null)
                return;

            string title = Resources.ctlChart.GetScriptOutputTitle(indicator.Script, plotIndex, indicator.ShowParametersInTitles, true, '\u013D', 374);
            // Example: "RSI(14)" becomes "RSI [DM](14)". Because pos must be above zero, a title
            // with no parenthesis, or one that starts with a parenthesis, is left as it is.
            var pos = title.IndexOf('(');
            if (pos > 0)
                title = title.Substring(0, pos) + " [DM]" + title.Substring(pos);

            string outputName = Resources.frmWatchlistMoneyManagement.GetScriptOutputName(indicator.Script, plotIndex, true, false, '\u0087', 248);
            var column = new GridColumn();
            Resources.frmWatchlistMoneyManagement.SetGridColumnText(column, columnName, '\u0323', 799);
            column.HeaderText = title;
            frmDataManagerIndicatorParameters2.ConfigureColumn(column, true, 'E', 'P');
            Support.ChartSelectionForm.SetDisplayIndex(column, displayIndex, '\u0218', 619);
            Support.SettingsForm.SetReadOnly(column, true, '\u0318', 803);
            Resources.frmWatchlistLoadFromPortfolio.SetColumnAutoSizeMode(column, ColumnAutoSizeMode.None, '\u021F', '\u0271');
            Properties.Resources.ApplyColumnWidths(column, 20, 227, 145);
            Resources.frmWatchlistMoneyManagement.SetGridColumnText(column, outputName, '\u0355', 872);
            // TagIndicatorCells copies this pair to each cell, and UpdateColumnHeaders replaces
            // it.
            column.Tag = new Pair(indicator, plotIndex);
            Properties.Resources.ApplyColumnWidths(column, 50, 651, 760);
            Resources.DataManager.SetElementVisible(column, true, 43, '|');

            // All cell style states are centered, so the alignment stays the same across hover,
            // selection and read-only states.
            column.CellStyles.Default.Alignment = Alignment.MiddleCenter;
            column.CellStyles.Empty.Alignment = Alignment.MiddleCenter;
            column.CellStyles.MouseOver.Alignment = Alignment.MiddleCenter;
            column.CellStyles.NotSelectable.Alignment = Alignment.MiddleCenter;
            column.CellStyles.ReadOnly.Alignment = Alignment.MiddleCenter;
            column.CellStyles.ReadOnlyMouseOver.Alignment = Alignment.MiddleCenter;
            column.CellStyles.ReadOnlySelected.Alignment = Alignment.MiddleCenter;
            column.CellStyles.ReadOnlySelectedMouseOver.Alignment = Alignment.MiddleCenter;
            column.CellStyles.Selected.Alignment = Alignment.MiddleCenter;
            column.CellStyles.SelectedMouseOver.Alignment = Alignment.MiddleCenter;

            // Cells are tagged only after the column joins the panel. Tagging starts from
            // symbolGrid's top-level rows because parentRow is null.
            panel.Columns.Add(column);
            TagIndicatorCells(null, column, plotIndex, indicator);
        }

        /// <summary>
        /// Each dictionary key is the plot index for its column. A null indicator or dictionary
        /// returns at once, and null column entries are skipped.
        /// </summary>
        static void UpdateColumnHeaders(DataManagerScriptedIndicator indicator, Dictionary<int, GridColumn> columns)
        {
            if (indicator == null)
                return;
            if (columns == null)
                return;

            foreach (KeyValuePair<int, GridColumn> current in columns)
            {
                if (current.Value == null) continue;

                string name = Resources.frmWatchlistMoneyManagement.GetScriptOutputName(indicator.Script, current.Key, false, false, '\u03A9', 982);
                string title = Resources.ctlChart.GetScriptOutputTitle(indicator.Script, current.Key, indicator.ShowParametersInTitles, true, '\u0090', 219);
                var pos = title.IndexOf('(');
                if (pos > 0)
                    title = title.Substring(0, pos) + " [DM]" + title.Substring(pos);
                // The tooltip uses the same lookup as name, but with the first flag true, as the
                // outputName lookup in AddIndicatorColumn does.
                string toolTip = Resources.frmWatchlistMoneyManagement.GetScriptOutputName(indicator.Script, current.Key, true, false, '\u0210', 623);

                Resources.frmWatchlistMoneyManagement.SetGridColumnText(current.Value, name, '\u00AF', 147);
                current.Value.HeaderText = title;
                current.Value.ToolTip = toolTip;
                // A new pair replaces the column Tag, but cells tagged earlier keep referencing
                // their old pair object.
                current.Value.Tag = new Pair(indicator, current.Key);
            }
        }
        #endregion
    }
}
