/*
 * Handles the events of a virtual results grid, filling each row on demand from the search engine
 * by index. PopulateVirtualRow stores each visible column's raw value in the cell's Value and its
 * formatted text in the cell's Tag, and FormatCellValue returns that Tag as the displayed text.
 * Populating any row sets viewState.DataLoaded, which ApplyGridLayout checks before it selects the
 * first row and sizes the columns. A selection change shows the first row tagged with a search
 * result in the brief and detail controls. Rows added to the panel get a ResultItem tag, and
 * deleting rows whose item is active schedules a filter reload.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using System;
using System.Windows.Forms;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        private void ApplyGridLayout()
        {
            if (IsDisposed || Disposing)
                return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateSelectionStateOnChange));
                return;
            }

            // Until at least one row has been populated, the layout is not applied here; a delayed
            // action is queued for 250 and the method returns.
            if (!viewState.DataLoaded)
            {
                DelayedActions.AddAction(250, new Action(UpdateSelectionStateOnClear));
                return;
            }

            GridRow firstRow = viewState.ResultsGrid.PrimaryGrid.FirstSelectableRow as GridRow;
            if (firstRow != null)
            {
                viewState.ResultsGrid.PrimaryGrid.Select(firstRow);
                firstRow.IsSelected = true;
            }
            else
                Logger.Iceberg.Warn("No selectable result row found.");

            // Columns are sized after the selection is made, using the control's font.
            GridStyle.AutoSizeColumns(viewState.ResultsGrid.PrimaryGrid, this.Font);
        }

        private void PopulateVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null || e.GridPanel == null || e.GridRow == null || e.Index < 0)
                return;

            // An index past the engine's Count leaves the row empty instead of throwing.
            if (viewState.SearchEngine == null || e.Index >= viewState.SearchEngine.Count)
                return;

            SearchResultStrategyInfo searchResult = viewState.SearchEngine[e.Index];
            if (searchResult == null)
                return;

            e.GridRow.Tag = searchResult;

            foreach (GridColumn col in e.GridPanel.Columns)
            {
                if (col == null || !col.Visible)
                    continue;

                GenericColumnTag tag = col.Tag as GenericColumnTag;
                // This fails only when the column has no GenericColumnTag, so columns without one
                // are left blank.
                if (!(tag is GenericColumnTag))
                    continue;

                try
                {
                    // The column's numeric ID is cast to a strategy property. Any exception for
                    // this column is swallowed by the empty catch, so the remaining columns are
                    // still filled.
                    StrategyContext.Properties property = (StrategyContext.Properties)tag.columnID;

                    // get object info
                    object objValue;
                    if (!searchResult.StrategyProperties.TryGetValue(property, out objValue))
                        objValue = null;
                    e.GridRow.Cells[col].Value = objValue;

                    // get formatted info
                    string value;
                    // The formatted text goes into the cell Tag, where FormatCellValue picks it up
                    // for display. A property with no formatted entry shows null.
                    if (!searchResult.StrategyFormattedProperties.TryGetValue(property, out value))
                        value = null;
                    e.GridRow.Cells[col].Tag = value;
                }
                catch { }
            }

            // The flag is set by any row that reaches this point, including a row whose columns
            // all failed.
            viewState.DataLoaded = true;
        }

        private void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null)
                return;

            // A Tag that is null or not a string displays as null.
            e.FormattedValue = e.GridCell.Tag as string;
        }

        private void HandleGridRefresh(object sender, GridEventArgs e)
        {
            SortResults();
        }

        private void OnSelectionChanged(object sender, GridEventArgs e)
        {
            // Only the first selected row carrying a search result is shown. If no selected row
            // carries one, the brief and detail controls keep their previous content.
            foreach (GridElement element in viewState.ResultsGrid.GetSelectedRows())
            {
                GridRow selectedRow = element as GridRow;
                if (selectedRow == null)
                    continue;

                SearchResultStrategyInfo selectedItem = selectedRow.Tag as SearchResultStrategyInfo;
                if (selectedItem is SearchResultStrategyInfo)
                {
                    viewState.BriefControl.ResultInfo = selectedItem;
                    viewState.ResultDetails.LoadResultData(selectedItem);
                    return;
                }
            }
        }

        private void OnCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                return;

            // Clearing first leaves only the double-clicked row selected when CreateStrategy runs.
            viewState.ResultsGrid.PrimaryGrid.ClearSelectedRows();
            e.GridCell.GridRow.IsSelected = true;
            CreateStrategy();
        }

        private void OnRowAdded(object sender, GridRowAddedEventArgs e)
        {
            if (e.GridPanel == null || e.Index < 0 || e.Index >= e.GridPanel.Rows.Count)
                return;

            GridRow itemSubRow = e.GridPanel.Rows[e.Index] as GridRow;
            if (itemSubRow == null)
                return;

            // The new ResultItem is the tag that OnRowDeleting later looks for.
            itemSubRow.Tag = new ResultItem();
        }

        private void OnRowDeleting(object sender, GridRowDeletingEventArgs e)
        {
            if (e == null || e.SelectedRows == null || e.SelectedRows.Count < 1)
                return;

            bool shouldReload = false;
            int index = e.SelectedRows.FirstIndex;
            // The walk follows the selection's indexes until one falls outside the row range or
            // GetNextIndex leaves the index unchanged, which also prevents an endless loop.
            while (index >= 0 && index < viewState.GridControl.PrimaryGrid.Rows.Count)
            {
                GridRow row = viewState.GridControl.PrimaryGrid.Rows[index] as GridRow;
                if (row is GridRow)
                {
                    ResultItem tag = row.Tag as ResultItem;
                    if (tag is ResultItem)
                    {
                        row.Tag = null;
                        // The OR keeps the flag true once any deleted item was active. For
                        // example, deleting three items where only the second is active still
                        // schedules a reload.
                        shouldReload |= tag.IsActive;
                    }
                }

                int previousIndex = index;
                e.SelectedRows.GetNextIndex(ref index);
                if (previousIndex == index)
                    break;
            }

            if (!shouldReload)
                return;

            // One reload is queued after 100, however many active items were deleted.
            DelayedActions.AddAction(100, new Action(ReloadFiltersOnReset));
        }
    }
}
