/*
 * Links scripted indicators to cells of the watchlist grid, using a Tuple of indicator and output
 * index as the tag on columns and cells. BuildIndicatorCells gives each row its own indicator
 * object, pairs each displayed output with its tagged cell, colours that cell and stores the
 * result on the row's RowTag. RemoveIndicator undoes this for every collected row tag, can drop
 * the columns, then removes the indicator from dataManagerState. FindIndicatorCell and
 * MapIndicatorColumns read the same column tags back.
 */
using calneVo;
using lorreRia;
using beeUI;
using dalmeRel.Resources;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Support;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Returns without changes if the row or indicator is null or the row tag is not a RowTag.
        /// </summary>
        private void BuildIndicatorCells(GridRow row, DataManagerScriptedIndicator indicator)
        {
            if (row == null) return;
            if (indicator == null) return;

            var rowTag = row.Tag as RowTag;
            if (!(rowTag is RowTag)) return;

            // The row gets a new indicator object whose Series is rebuilt below from only the
            // outputs that find a matching cell.
            var rowIndicator = new DataManagerScriptedIndicator(indicator);
            rowIndicator.Series.Clear();
            for (int outputIndex = 0; outputIndex < indicator.Script.script.Outputs.Count; outputIndex++)
            {
                if (!dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetShowInWatchlist(indicator.Script.script.Outputs[outputIndex], 618, 517))
                    continue;

                string outputName = dalmeRel.Resources.frmWatchlistMoneyManagement.GetScriptOutputName(indicator.Script, outputIndex, false, false, 'a', 30);
                // Two lookups with different arguments give two colours: the first becomes the
                // text colour and the second the background.
                Color outputColor = ChartSelectionForm.GetIndicatorColor(indicator.Script.script.Outputs[outputIndex], 392, 391);
                int foreColor = outputColor.ToArgb();
                outputColor = ChartSelectionForm.GetIndicatorColor(indicator.Script.script.Outputs[outputIndex], 585, 601);
                var indicatorCell = new IndicatorCell(outputName, foreColor, outputColor.ToArgb()) { paramIndex = outputIndex, Cell2 = null };

                foreach (GridCell cell in row.Cells)
                {
                    if (cell == null) continue;
                    // A cell with no tag of its own takes its column's tag, and keeps it for later
                    // passes.
                    if (cell.Tag == null)
                    {
                        cell.Tag = cell.GridColumn.Tag;
                    }
                    var cellTag = cell.Tag as Tuple<DataManagerScriptedIndicator, int>;
                    // The indicator is matched by reference, and the first cell for this output
                    // wins.
                    if ((cellTag != null) && (cellTag.Item1 == indicator) && (cellTag.Item2 == outputIndex))
                    {
                        indicatorCell.Cell2 = cell;
                        break;
                    }
                }

                // Outputs with no tagged cell in this row are skipped, so they never enter Series.
                if (indicatorCell.Cell2 == null) continue;

                // Normal and selected styles get the same colours, so selecting the row does not
                // change how the cell looks.
                indicatorCell.Cell2.CellStyles.Default.Background.Color1 = Color.FromArgb(indicatorCell.BackColor);
                indicatorCell.Cell2.CellStyles.Default.Background.Color2 = Color.FromArgb(indicatorCell.BackColor);
                indicatorCell.Cell2.CellStyles.Default.TextColor = Color.FromArgb(indicatorCell.ForeColor);
                indicatorCell.Cell2.CellStyles.Selected.Background.Color1 = Color.FromArgb(indicatorCell.BackColor);
                indicatorCell.Cell2.CellStyles.Selected.Background.Color2 = Color.FromArgb(indicatorCell.BackColor);
                indicatorCell.Cell2.CellStyles.Selected.TextColor = Color.FromArgb(indicatorCell.ForeColor);
                // The cell starts blank until a value is written later.
                indicatorCell.Cell2.Value = string.Empty;
                rowIndicator.Series.Add(indicatorCell);
            }
            // The row indicator is added even when no output matched and Series is empty.
            rowTag.AddIndicator(rowIndicator);
        }

        private void RemoveIndicator(DataManagerScriptedIndicator indicator, bool removeColumns = true)
        {
            if (indicator == null) return;

            List<RowTag> rowTags = null;
            // Row tags are collected into the list passed by ref, starting from null.
            CollectNestedRowTags(null, ref rowTags);
            foreach (var rowTag in rowTags)
            {
                if (rowTag != null)
                {
                    dalmeRel.Resources.frmWatchlistLoadFromPortfolio.RemoveScriptedIndicator(rowTag, indicator, 'Ϛ', 923);
                }
            }
            if (removeColumns)
            {
                RemoveIndicatorColumns((symbolGrid as SuperGridControl).PrimaryGrid, indicator);
            }
            // The indicator leaves the shared state only after the rows and, if requested, the
            // columns are cleaned up.
            dataManagerState.ScriptedIndicators.Remove(indicator);
        }

        private GridCell FindIndicatorCell(DataManagerScriptedIndicator indicator, int outputIndex, RowTag rowTag)
        {
            if ((indicator != null) && (outputIndex >= 0) && (rowTag != null))
            {
                var row = FindGridRow(rowTag, null);
                if ((row is GridRow) && ((row as GridRow).GridPanel != null))
                {
                    foreach (GridColumn column in (row as GridRow).GridPanel.Columns)
                    {
                        if (!(column is GridColumn)) continue;
                        var columnTag = column.Tag as Tuple<DataManagerScriptedIndicator, int>;
                        // This lookup matches on the indicator's ID rather than by reference,
                        // unlike the other methods here.
                        if ((columnTag != null) && (columnTag.Item1.ID == indicator.ID) && (columnTag.Item2 == outputIndex))
                        {
                            // Returns this row's cell in the first matching column, or null if no
                            // column matches.
                            return (row as GridRow).Cells[column];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keys are output indexes, so outputs 0 and 2 in two columns give {0: first column, 2:
        /// second column}. A second column with the same indicator and index makes Add throw.
        /// </summary>
        private Dictionary<int, GridColumn> MapIndicatorColumns(DataManagerScriptedIndicator indicator)
        {
            Dictionary<int, GridColumn> columns = new Dictionary<int, GridColumn>();
            foreach (var column in (symbolGrid as SuperGridControl).PrimaryGrid.Columns.OfType<GridColumn>())
            {
                var columnTag = (column.Tag as Tuple<DataManagerScriptedIndicator, int>);
                if ((columnTag != null) && (columnTag.Item1 == indicator))
                {
                    columns.Add(columnTag.Item2, column);
                }
            }
            return columns;
        }
    }
}
