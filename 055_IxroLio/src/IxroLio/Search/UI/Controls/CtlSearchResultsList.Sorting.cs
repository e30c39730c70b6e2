/*
 * Keeps the search result grid in step with its result list: sorting rebuilds the list from the
 * grid's sort columns, then resets the grid's virtual row count so rows are read again in the new
 * order. Each method that touches the grid returns at once when the control is disposed or
 * disposing. When called off the UI thread, each runs a method through Invoke and returns.
 * RefreshPending is shared state: UpdateVirtualRows clears it, and SelectFoundRow selects a row
 * only while it is set.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchResultsList : UserControl
    {
        #region Overrides
        /// <summary>
        /// Each field is set to null after it is disposed, so the null checks skip it if Dispose
        /// runs again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SearchResults = null;
                if (refreshTimer != null)
                    refreshTimer.Dispose();
                refreshTimer = null;
                if (searchEngine != null)
                    searchEngine.Dispose();
                searchEngine = null;
                components?.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        // Create new Strategy from the selected search result
        public void CreateStrategy()
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitializeStrategy));
                return;
            }
            // Only the first selected row whose Tag is a SearchResultStrategyInfo is opened; rows
            // with other or no tags are passed over, and with no such row nothing happens.
            foreach (GridRow row in gridHost.Grid.PrimaryGrid.GetSelectedRows())
            {
                if ((row?.Tag as SearchResultStrategyInfo) is SearchResultStrategyInfo)
                {
                    var selectedSearchResultStrategyInfo = row.Tag as SearchResultStrategyInfo;
                    SearchEngine.OpenStrategy(selectedSearchResultStrategyInfo, true, true);
                    break;// first selected item
                }
            }
        }
        // Sorts the result list with the current sorting
        private void SortResults()
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HandleSearchCompleted));
                return;
            }
            // SearchResults must not be null here, since the LINQ ordering calls throw on a null
            // source.
            int i = 0;
            GridColumn sortColumn = null;
            GenericColumnTag sortColumnTag;
            // Sort Search Results accordingly.
            IOrderedEnumerable<SearchResultStrategyInfo> orderedResults = SearchResults.OrderBy(SearchResultCache.Instance.SelectStrategyValue); // We need orderable list
            // orderedResults starts from an order by SelectStrategyValue so that ThenBy can be
            // applied to it; sort columns without a GenericColumnTag are skipped. Example: sort
            // columns [A ascending, B descending] give OrderBy(A).ThenByDescending(B).
            while (i < gridHost.Grid.PrimaryGrid.SortColumns.Count)
            {
                ColumnSortKeys sortKeys = new ColumnSortKeys();
                sortColumn = gridHost.Grid.PrimaryGrid.SortColumns[i];
                if (sortColumn is GridColumn)
                {
                    sortColumnTag = ((sortColumn as GridColumn).Tag as GenericColumnTag);
                    if (sortColumnTag is GenericColumnTag)
                    {
                        sortKeys.PropertyKey = (StrategyContext.Properties)sortColumnTag.columnID;
                        // The first sort column restarts from SearchResults and replaces the
                        // default order; later columns only refine it. If the first column is
                        // skipped, later columns refine the SelectStrategyValue order instead.
                        if (i == 0)
                        {
                            if ((sortColumn as GridColumn).SortDirection == SortDirection.Ascending)
                                orderedResults = SearchResults.OrderBy(sortKeys.FindPropertyValue, gridHost.Comparer);
                            else
                                orderedResults = SearchResults.OrderByDescending(sortKeys.FindPropertyOrDefault, gridHost.Comparer);
                        }
                        else
                        {
                            if ((sortColumn as GridColumn).SortDirection == SortDirection.Ascending)
                                orderedResults = orderedResults.ThenBy(sortKeys.ReadPropertyChecked, gridHost.Comparer);
                            else
                                orderedResults = orderedResults.ThenByDescending(sortKeys.TryGetPropertyValue, gridHost.Comparer);
                        }
                    }
                }

                i++;
            }
            // ToList runs the deferred sort once and stores it, so the grid reads a fixed order.
            SearchResults = orderedResults.ToList();
            UpdateVirtualRows();
        }
        // Refresh the result list
        private void UpdateVirtualRows()
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ReloadResults));
                return;
            }
            RefreshPending = false;
            // A null list counts as zero rows.
            var count = SearchResults?.Count ?? 0;
            // The count passes through zero so the property is set to a different value even when
            // the new count equals the old one.
            gridHost.Grid.PrimaryGrid.VirtualRowCount = 0;
            gridHost.Grid.PrimaryGrid.VirtualRowCount = count;
            // The item tree is rebuilt only for a non-empty list, after a 250 delay through
            // DelayedActions.
            if (count > 0)
                DelayedActions.AddAction(250, RebuildItemTree);
        }
        // Selects the first selectable row of the result list
        private void SelectFoundRow()
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RebuildColumns));
                return;
            }
            // Selection waits for RefreshPending. Until it is set, RebuildGroups is queued after
            // 250 and nothing is selected.
            if (!RefreshPending)
            {
                DelayedActions.AddAction(250, RebuildGroups);
                return;
            }
            GridRow selectedItem = gridHost.Grid.PrimaryGrid.FirstSelectableRow as GridRow;
            if (selectedItem != null)
            {
                gridHost.Grid.PrimaryGrid.Select(selectedItem);
                (selectedItem as GridContainer).IsSelected = true;
            }
            else
                Logger.Iceberg.Warn("<message unavailable>");
        }
        #endregion
    }
}
