/*
 * Lays out the columns of the symbol grid's primary grid. ApplyColumnOrder shows and orders
 * columns from a saved list of ids, and BuildColumnMap records the visible ordinary columns.
 * Scripted-indicator and alert columns, recognised by their Tag, are left out of both and are
 * always placed after every other column.
 */
using calneVo;
using beeChart;
using beeCorrelation;
using lorreRia;
using jallaLix;
using beeHistoricalData;
using zalneBex;
using beeScripts;
using beeSettings;
using veltaNix;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using EasyScript.Fundation.Persistency;
using Support;
using SymbolManagerConnector2;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region Columns
        /// <summary>
        /// Display indices come from one running counter, so the order of the passes decides the
        /// final layout.
        /// </summary>
        private void ApplyColumnOrder(List<ColumnId> columns)
        {
            // A null list leaves the grid untouched, while an empty list still hides every
            // non-frozen ordinary column.
            if (columns == null)
                return;

            int index = 0;
            // Keyed by current display index, so indicator and alert columns keep their relative
            // order when moved to the end.
            var indicatorColumns = new SortedDictionary<int, GridColumn>();
            foreach (GridColumn gridColumn in symbolGrid.PrimaryGrid.Columns)
                if (gridColumn.Tag is Tuple<DataManagerScriptedIndicator, int>)
                    indicatorColumns.Add(gridColumn.DisplayIndex, gridColumn);
                else if (gridColumn.Tag is DataManagerAlert)
                    indicatorColumns.Add(gridColumn.DisplayIndex, gridColumn);
                else if (gridColumn.IsHFrozen)
                {
                    // Frozen columns take the first indices. For example, two frozen columns get 0
                    // and 1, and the first listed column gets 2.
                    gridColumn.Visible = true;
                    gridColumn.DisplayIndex = index++;
                }
                else
                    gridColumn.Visible = false;

            foreach (ColumnId columnId in columns)
            {
                var gridColumn = symbolGrid.FindColumnById(columnId, symbolGrid.PrimaryGrid) as GridColumn;
                // Ids not found in the grid are skipped, and frozen columns were already placed by
                // the first pass.
                if (gridColumn == null || gridColumn.IsHFrozen)
                    continue;
                // Ids 40 to 42 are shown only with the Trading permission; otherwise they stay
                // hidden from the first pass.
                if ((int)columnId >= 40 && (int)columnId <= 42 && !ControlHelpers.HasPermission(UserPermissions.Trading))
                    continue;

                gridColumn.Visible = true;
                gridColumn.DisplayIndex = index++;
            }

            // Ordinary columns that are still hidden get indices after the shown ones.
            foreach (GridColumn gridColumn in symbolGrid.PrimaryGrid.Columns)
                if (!(gridColumn.Tag is Tuple<DataManagerScriptedIndicator, int>) && !(gridColumn.Tag is DataManagerAlert))
                    if (!gridColumn.Visible)
                        gridColumn.DisplayIndex = index++;

            foreach (KeyValuePair<int, GridColumn> gridColumn in indicatorColumns)
                if (gridColumn.Value != null)
                    gridColumn.Value.DisplayIndex = index++;

            // Indicator and alert columns end up visible, whatever the list held.
            foreach (KeyValuePair<int, GridColumn> gridColumn in indicatorColumns)
                if (gridColumn.Value != null)
                    gridColumn.Value.Visible = true;
        }

        /// <summary>
        /// Returns the largest display index, not a column id, and returns 0 when there are no
        /// columns.
        /// </summary>
        private int GetHighestColumnId()
        {
            int e = 0;
            foreach (GridColumn gridColumn in symbolGrid.PrimaryGrid.Columns)
                if (gridColumn.DisplayIndex > e)
                    e = gridColumn.DisplayIndex;
            return e;
        }

        /// <summary>
        /// Only the first column whose GenericColumnTag carries the id is changed, and nothing
        /// happens if none matches.
        /// </summary>
        private void SetColumnVisible(ColumnId columnId, bool visible)
        {
            foreach (GridColumn gridColumn in symbolGrid.PrimaryGrid.Columns)
            {
                if (gridColumn == null)
                    continue;
                if (gridColumn.Tag is GenericColumnTag)
                {
                    var cs = gridColumn.Tag as GenericColumnTag;
                    if ((ColumnId)cs.columnID == columnId)
                    {
                        gridColumn.Visible = visible;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Keys are 1-based positions among visible ordinary columns in collection order. For
        /// example, three such columns give keys 1, 2 and 3.
        /// </summary>
        private Dictionary<int, DataManagerUIColumn> BuildColumnMap()
        {
            var e = new Dictionary<int, DataManagerUIColumn>();
            int m = 0;
            foreach (GridColumn gridColumn in symbolGrid.PrimaryGrid.Columns)
            {
                // Skip Indicators / Alerts columns since they already saved in ScriptedIndicators/Alerts
                if (gridColumn.Tag is Tuple<DataManagerScriptedIndicator, int>)
                    continue;
                if (gridColumn.Tag is DataManagerAlert)
                    continue;
                if (!gridColumn.Visible)
                    continue;

                m++;
                // Stays null when the Tag is not a GenericColumnTag, so such an entry is
                // identified only by its Name.
                int? columnId = null;
                if (gridColumn.Tag is GenericColumnTag genericColumn)
                {
                    columnId = (int)genericColumn.columnID;
                }

                while (e.ContainsKey(m))
                    m++;

                e.Add(m, new DataManagerUIColumn()
                {
                    Name = gridColumn.Name,
                    Visible = ((GridColumn)gridColumn).Visible,
                    ColumnID = columnId
                });
            }

            return e;
        }
        #endregion
    }
}
