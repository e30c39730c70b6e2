/*
 * Removes and adds the grid columns and cells that belong to a scripted indicator in the symbol
 * grid. Removal recognises an indicator's columns by a Tag tuple whose first item is that
 * indicator. It strips their cells from every row gathered by CollectGridRows, then drops the
 * columns from the panel and from gridColumns. Adding creates one column per output flagged
 * ShowInWatchlist, builds cells row by row, and records the indicator in dataManagerState.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using lorreRia;
using beeHistoricalData;
using System.Linq;
using SymbolManagerConnector2;
using beeScripts;
using brameDor;
using beeUI;
using dalmeRel.Resources;

namespace dalmeRel
{
    /// <summary>
    ///     Symbol grid used in DataManager
    /// </summary>
    public partial class DataManagerUI2 : ctlWatchlist
    {
        private void RemoveIndicatorColumns(GridPanel e, lorreRia.DataManagerScriptedIndicator m)
        {
            // A null panel or indicator makes this a no-op.
            if (e is null) return;
            if (m is null) return;

            var cols = new List<GridColumn>();
            foreach (GridColumn p in e.Columns)
            {
                if (p is null) continue;
                if (!(p.Tag is Tuple<lorreRia.DataManagerScriptedIndicator, int> p1)) continue;
                if (p1.Item1 != m) continue;
                cols.Add(p);
            }

            var rows = new List<GridRow>();
            CollectGridRows(null, ref rows);

            foreach (var row in rows)
            {
                if (!(row is GridRow r)) continue;

                // Matching cells are buffered and removed after enumeration, because removing from
                // Cells while iterating it would break the loop.
                var removeCells = new List<GridCell>();
                foreach (var cell in r.Cells.ToList())
                {
                    if (!(cell is GridCell c)) continue;

                    if (!cols.Contains(c.GridColumn)) continue;

                    removeCells.Add(c);
                }

                foreach (var c in removeCells)
                {
                    r.Cells.Remove(c);
                }
            }


            // Columns go only after their cells are gone, and gridColumns is kept in step with the
            // panel.
            foreach (var column in cols)
            {
                e.Columns.Remove(column as GridColumn);
                if(gridColumns.Contains(column as GridColumn)) 
                    gridColumns.Remove(column as GridColumn);
            }

        }

        /// <summary>
        ///     Adds the indicator to each row
        /// </summary>
        public override void AddIndicator(DataManagerScriptedIndicator Indicator, bool addColumns = true)
        {
            if (addColumns)
            {
                // Ids continue from the current highest: if it is 7, two visible outputs get 8 and
                // 9; hidden outputs take no id.
                var r = GetHighestColumnId() + 1;

                symbolGrid.PrimaryGrid.SuspendLayout();
                // An exception stops the remaining columns silently, but ResumeLayout in finally
                // still runs.
                try
                {
                    for (var i = 0; i < Indicator.Script.script.Outputs.Count; i++)
                    {
                        if (!Indicator.Script.script.Outputs[i].ShowInWatchlist) continue;
                        AddIndicatorColumn(i, Indicator.Script.script.Outputs[i].Name,
                            symbolGrid.PrimaryGrid, Indicator, r++);
                    }
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    symbolGrid.PrimaryGrid.ResumeLayout();
                }
            }
            // Layout and cell building run even when addColumns is false.
            symbolGrid.PrimaryGrid.PerformLayout();
            PerformLayout();

            var rows = new List<GridRow>();

            CollectGridRows(null, ref rows);

            var a = 0;
            foreach (var r in rows)
            {
                if(!(r is GridRow))
                    continue;
                BuildIndicatorCells(r as GridRow, Indicator);
                a++;
                // The grid repaints after every 20th row: with 45 rows, after rows 20 and 40, then
                // once more at the end.
                if (a%20 != 0)
                    continue;
                Invalidate();
                Update();
            }

            Invalidate();
            Update();

            dataManagerState.ScriptedIndicators.Add(Indicator);
        }


    } // end class
} // end namespace
