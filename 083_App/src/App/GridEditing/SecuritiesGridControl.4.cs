/*
 * Reorders the control's visibleRows list to match the sort state of the grid's primary level.
 * Each sort column that has a direction and a GenericColumnTag adds one key to a LINQ ordering
 * chain. The first usable column starts the chain with OrderBy or OrderByDescending, and each
 * later one extends it with ThenBy or ThenByDescending, in the order the grid lists its sort
 * columns. Key selectors come from HandlerCache.Instance, with a separate selector for each
 * column, direction and chain position. When no column contributes, a fixed fallback key is used,
 * and the finished chain is copied back into visibleRows as a new list.
 */
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl : UserControl
    {
        /// <summary>
        /// The field is reassigned to a freshly built list rather than sorted in place, so any
        /// other reference to the old list object keeps its previous order; only code that reads
        /// visibleRows after this call sees the new order.
        /// </summary>
        private void ApplyColumnSorting()
        {
            // Nothing is touched when there are no rows or the grid reports no sort column
            // collection. An empty collection, by contrast, still reaches the fallback sort at the
            // end.
            if (visibleRows != null && grid.SuperGrid.PrimaryGrid.SortColumns != null)
            {
                GridColumn gridColumn = null;
                // ordered stays null until the first usable column is met. That null is what tells
                // each case below to start the chain with OrderBy rather than extend it with
                // ThenBy, so it must not be set anywhere else before the loop.
                IOrderedEnumerable<RecordCopier.SecurityRecord> ordered = null;
                // Iteration order sets key priority: the first usable entry becomes the primary
                // key, and each later one only breaks ties left by the keys before it.
                foreach (GridColumn item in grid.SuperGrid.PrimaryGrid.SortColumns)
                {
                    gridColumn = item as GridColumn;
                    // A skipped entry adds no key, and the next usable column takes its place in
                    // the chain, so that column may end up as the primary key.
                    if (gridColumn == null)
                    {
                        continue;
                    }
                    // Columns listed with SortDirection.None are ignored. For example, with [NAME
                    // None, MARKET Ascending] the NAME entry is passed over and MARKET becomes the
                    // primary key through OrderBy.
                    if (gridColumn.SortDirection == SortDirection.None)
                    {
                        continue;
                    }
                    // The tag's columnID picks the case below; a column without a GenericColumnTag
                    // cannot be mapped to a record field and is passed over like the cases above.
                    GenericColumnTag tag = gridColumn.Tag as GenericColumnTag;
                    if (tag == null)
                    {
                        continue;
                    }
                    // Any direction other than None and Ascending falls through to the else branch
                    // and is sorted descending.
                    if (gridColumn.SortDirection == SortDirection.Ascending)
                    {
                        // columnID is cast straight to SecuritiesColumns. An ID that matches no
                        // case leaves ordered as it was, so that column adds no key and a later
                        // column can still start the chain.
                        switch ((RecordCopier.SecuritiesColumns)tag.columnID)
                        {
                            case RecordCopier.SecuritiesColumns.NAME:
                                // Every case follows this pattern: when ordered is null the
                                // conditional uses the chain-starting selector (names ending in 1
                                // on this side), otherwise the extending one (ending in 3), and
                                // the result replaces ordered for the next column.
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetToolTip1) : ordered.ThenBy(HandlerCache.Instance.GetToolTip3));
                                break;
                            case RecordCopier.SecuritiesColumns.ISIN:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetFilterText1) : ordered.ThenBy(HandlerCache.Instance.GetFilterText3));
                                break;
                            case RecordCopier.SecuritiesColumns.EXPIRY:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetDate1) : ordered.ThenBy(HandlerCache.Instance.GetDate3));
                                break;
                            case RecordCopier.SecuritiesColumns.POINT_VALUE:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetWeight1) : ordered.ThenBy(HandlerCache.Instance.GetWeight3));
                                break;
                            case RecordCopier.SecuritiesColumns.LOT_SIZE:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetRatio1) : ordered.ThenBy(HandlerCache.Instance.GetRatio3));
                                break;
                            case RecordCopier.SecuritiesColumns.CATEGORY:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetDisplayText1) : ordered.ThenBy(HandlerCache.Instance.GetDisplayText3));
                                break;
                            case RecordCopier.SecuritiesColumns.MARKET:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetGroupText1) : ordered.ThenBy(HandlerCache.Instance.GetGroupText3));
                                break;
                            case RecordCopier.SecuritiesColumns.SECTOR:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetFormatText1) : ordered.ThenBy(HandlerCache.Instance.GetFormatText3));
                                break;
                            case RecordCopier.SecuritiesColumns.CURRENCY:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetSortText1) : ordered.ThenBy(HandlerCache.Instance.GetSortText3));
                                break;
                            case RecordCopier.SecuritiesColumns.TICK:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetSummaryText1) : ordered.ThenBy(HandlerCache.Instance.GetSummaryText3));
                                break;
                            case RecordCopier.SecuritiesColumns.USE_BIDASK:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetFlag1) : ordered.ThenBy(HandlerCache.Instance.GetFlag3));
                                break;
                            case RecordCopier.SecuritiesColumns.OWNER:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetLevel1) : ordered.ThenBy(HandlerCache.Instance.GetLevel3));
                                break;
                            case RecordCopier.SecuritiesColumns.CATEGORY_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetPosition1) : ordered.ThenBy(HandlerCache.Instance.GetPosition3));
                                break;
                            case RecordCopier.SecuritiesColumns.MARKET_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetCount1) : ordered.ThenBy(HandlerCache.Instance.GetCount3));
                                break;
                            case RecordCopier.SecuritiesColumns.SECTOR_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetRank1) : ordered.ThenBy(HandlerCache.Instance.GetRank3));
                                break;
                            case RecordCopier.SecuritiesColumns.CURRENCY_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetIndex1) : ordered.ThenBy(HandlerCache.Instance.GetIndex3));
                                break;
                            case RecordCopier.SecuritiesColumns.TICK_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetOrder1) : ordered.ThenBy(HandlerCache.Instance.GetOrder3));
                                break;
                            case RecordCopier.SecuritiesColumns.TOTAL_RETURN:
                                ordered = ((ordered == null) ? visibleRows.OrderBy(HandlerCache.Instance.GetActive1) : ordered.ThenBy(HandlerCache.Instance.GetActive3));
                                break;
                        }
                    }
                    else
                    {
                        // Mirrors the ascending switch with the descending LINQ methods; here the
                        // chain-starting selectors end in 2 and the extending ones in 4. A column
                        // added to one switch needs a matching case in the other, or it sorts in
                        // only one direction.
                        switch ((RecordCopier.SecuritiesColumns)tag.columnID)
                        {
                            case RecordCopier.SecuritiesColumns.NAME:
                                // Example: sort columns [MARKET Ascending, NAME Descending] yield
                                // visibleRows.OrderBy(GetGroupText1) on the first pass and then
                                // .ThenByDescending(GetToolTip4) on the second.
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetToolTip2) : ordered.ThenByDescending(HandlerCache.Instance.GetToolTip4));
                                break;
                            case RecordCopier.SecuritiesColumns.ISIN:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetFilterText2) : ordered.ThenByDescending(HandlerCache.Instance.GetFilterText4));
                                break;
                            case RecordCopier.SecuritiesColumns.EXPIRY:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetDate2) : ordered.ThenByDescending(HandlerCache.Instance.GetDate4));
                                break;
                            case RecordCopier.SecuritiesColumns.POINT_VALUE:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetWeight2) : ordered.ThenByDescending(HandlerCache.Instance.GetWeight4));
                                break;
                            case RecordCopier.SecuritiesColumns.LOT_SIZE:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetRatio2) : ordered.ThenByDescending(HandlerCache.Instance.GetRatio4));
                                break;
                            case RecordCopier.SecuritiesColumns.CATEGORY:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetDisplayText2) : ordered.ThenByDescending(HandlerCache.Instance.GetDisplayText4));
                                break;
                            case RecordCopier.SecuritiesColumns.MARKET:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetGroupText2) : ordered.ThenByDescending(HandlerCache.Instance.GetGroupText4));
                                break;
                            case RecordCopier.SecuritiesColumns.SECTOR:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetFormatText2) : ordered.ThenByDescending(HandlerCache.Instance.GetFormatText4));
                                break;
                            case RecordCopier.SecuritiesColumns.CURRENCY:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetSortText2) : ordered.ThenByDescending(HandlerCache.Instance.GetSortText4));
                                break;
                            case RecordCopier.SecuritiesColumns.TICK:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetSummaryText2) : ordered.ThenByDescending(HandlerCache.Instance.GetSummaryText4));
                                break;
                            case RecordCopier.SecuritiesColumns.USE_BIDASK:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetFlag2) : ordered.ThenByDescending(HandlerCache.Instance.GetFlag4));
                                break;
                            case RecordCopier.SecuritiesColumns.OWNER:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetLevel2) : ordered.ThenByDescending(HandlerCache.Instance.GetLevel4));
                                break;
                            case RecordCopier.SecuritiesColumns.CATEGORY_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetPosition2) : ordered.ThenByDescending(HandlerCache.Instance.GetPosition4));
                                break;
                            case RecordCopier.SecuritiesColumns.MARKET_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetCount2) : ordered.ThenByDescending(HandlerCache.Instance.GetCount4));
                                break;
                            case RecordCopier.SecuritiesColumns.SECTOR_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetRank2) : ordered.ThenByDescending(HandlerCache.Instance.GetRank4));
                                break;
                            case RecordCopier.SecuritiesColumns.CURRENCY_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetIndex2) : ordered.ThenByDescending(HandlerCache.Instance.GetIndex4));
                                break;
                            case RecordCopier.SecuritiesColumns.TICK_ID:
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetOrder2) : ordered.ThenByDescending(HandlerCache.Instance.GetOrder4));
                                break;
                            case RecordCopier.SecuritiesColumns.TOTAL_RETURN:
                                // TOTAL_RETURN is the last mapped column; any later enum value has
                                // no case in either switch and is skipped without error.
                                ordered = ((ordered == null) ? visibleRows.OrderByDescending(HandlerCache.Instance.GetActive2) : ordered.ThenByDescending(HandlerCache.Instance.GetActive4));
                                break;
                        }
                    }
                }
                // Still null when the collection was empty or every entry was skipped. The rows
                // are then reordered by one fixed ascending key rather than left as they were.
                if (ordered == null)
                {
                    // This fallback selector appears only here and never forms part of a chain
                    // with other keys.
                    ordered = visibleRows.OrderBy(HandlerCache.Instance.GetToolTip5);
                }

                // ToList runs the whole deferred chain now, reading the current visibleRows,
                // before the field is replaced. LINQ to Objects ordering is stable, so rows with
                // equal keys keep their previous relative order.
                visibleRows = ordered.ToList();
            }
        }
    }
}
