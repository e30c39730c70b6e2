/*
 * Turns the filter grid's rows and the results grid's sort columns into the list of search results
 * shown, then refreshes the virtual results grid and the count label. FilterResults narrows the
 * engine's results by each active filter row, SortResults reorders that list, and
 * UpdateResultCount displays it, each handing off to the next through viewState.Filter. Each step
 * first returns if the control is disposed and re-enters on the UI thread through Invoke when
 * called from another thread.
 */
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using static galdaLio.Strategies.StrategyContext;
using beeUI;
using IxroLio.Search.Engine;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Misc;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        public void DeleteSelectedFilters()
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(OnDeleteFiltersClick));
                return;
            }
            // A set is used because several selected cells can share one row; selecting three
            // cells across two rows removes two rows, each once.
            var selectedGridRows = new System.Collections.Generic.HashSet<GridRow>();
            foreach (GridCell cell in viewState.FiltersGrid.PrimaryGrid.GetSelectedCells())
            {
                if (cell == null) continue;
                if (cell.GridRow == null) continue;
                selectedGridRows.Add(cell.GridRow);
            }
            if (selectedGridRows.Count < 1) return;

            // The removals are bracketed by BeginDataUpdate and EndDataUpdate, and the filters are
            // reloaded only after a 100 ms delay.
            viewState.FiltersGrid.PrimaryGrid.BeginDataUpdate();
            foreach (var gridRow in selectedGridRows)
            {
                viewState.FiltersGrid.PrimaryGrid.Rows.Remove(gridRow);
            }
            viewState.FiltersGrid.PrimaryGrid.EndDataUpdate();
            DelayedActions.AddAction(100, ReloadFiltersOnEdit);
        }

        private void FilterResults()
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ReloadFilters));
                return;
            }
            if (searchEngine == null) return;
            if (searchEngine.Results == null) return;
            System.Collections.Generic.IEnumerable<SearchResultStrategyInfo> results = searchEngine.Results;
            // The Where calls are deferred, so no result is tested until the list is built below,
            // and every active row then adds an AND condition.
            foreach (GridRow gridRow in viewState.FiltersGrid.PrimaryGrid.Rows)
            {
                // A new matcher is made for each row because Where keeps a delegate bound to this
                // instance; a shared matcher would leave every predicate testing the last row's
                // criteria.
                var matcher = new CriteriaMatcher();
                if (gridRow == null) continue;
                matcher.Criteria = gridRow.Tag as ResultItem;
                if (matcher.Criteria == null) continue;
                if (matcher.Criteria.IsActive == false) continue;
                // Rows with an infinite threshold or the NO_FILTER operator add no condition.
                if (double.IsInfinity(matcher.Criteria.Threshold)) continue;
                if (matcher.Criteria.Operator == SearchOperator.NO_FILTER) continue;
                results = results.Where(matcher.Matches);
            }

            // Building the list here runs all chained predicates once, so the sort works on a
            // fixed list.
            viewState.Filter = new System.Collections.Generic.List<SearchResultStrategyInfo>(results);
            SortResults();
        }

        private void SortResults()
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RebuildResultList));
                return;
            }
            // Without a usable sort column, the results keep this default order by the cached sort
            // key.
            var results = viewState.Filter.OrderBy(SortCache.Instance.GetSortKey);
            for (int i = 0; i < viewState.ResultsGrid.PrimaryGrid.SortColumns.Count; i++)
            {
                // A new reader per column keeps each key selector bound to its own Key, since the
                // ordering runs only at ToList.
                var reader = new PropertyValueReader();
                GridColumn sortColumn = viewState.ResultsGrid.PrimaryGrid.SortColumns[i];
                if (sortColumn == null) continue;
                var genTag = (sortColumn.Tag as GenericColumnTag);
                if (genTag == null) continue;
                if (sortColumn.SortDirection == SortDirection.None) continue;
                reader.Key = (galdaLio.Strategies.StrategyContext.Properties)genTag.columnID;
                // The choice depends on the index, not on whether an earlier column was applied;
                // if column 0 is skipped, later columns refine the default order with ThenBy.
                if (i == 0)
                {
                    switch (sortColumn.SortDirection)
                    {
                        case SortDirection.Ascending:
                            // OrderBy starts again from viewState.Filter, replacing the default
                            // order.
                            results = viewState.Filter.OrderBy(reader.GetPropertyValue, comparer);
                            break;
                        default:
                            {
                                results = viewState.Filter.OrderByDescending(reader.GetPropertyOrDefault, comparer);
                                break;
                            }
                    }
                }
                else
                {
                    switch (sortColumn.SortDirection)
                    {
                        case SortDirection.Ascending:
                            results = results.ThenBy(reader.GetPropertyOrNull, comparer);
                            break;
                        default:
                            {
                                results = results.ThenByDescending(reader.GetPropertyOrZero, comparer);
                                break;
                            }
                    }
                }
            }
            viewState.Filter = results.ToList();
            UpdateResultCount();
        }

        private void UpdateResultCount()
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ReloadResultsAfterUpdate));
                return;
            }
            viewState.MakeFilter = false;
            int count = 0;
            if (viewState.Filter != null)
            {
                count = viewState.Filter.Count;
            }
            // Setting the count to 0 before the real value makes the grid take the new count as a
            // change even when it equals the old one.
            viewState.ResultsGrid.PrimaryGrid.VirtualRowCount = 0;
            viewState.ResultsGrid.PrimaryGrid.VirtualRowCount = count;
            countLabel.Text = count.ToString();
            // Selection state is updated after 250 ms, and only when there is at least one result.
            if (count > 0) DelayedActions.AddAction(250, UpdateSelectionState);
        }
    }
}
