/*
 * Rebuilds the grid's visible row list by running the security records through the filter of every
 * column that has one. Each filterable column adds its own predicate, so a record stays only if it
 * passes all active column filters. The predicates are chained lazily and run together once, when
 * the result is copied into visibleRows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl : UserControl
    {
        private void RebuildFilteredRows()
        {
            // With no data source, visibleRows keeps whatever it held before rather than being
            // cleared.
            if (DataItems == null) return;
            IEnumerable<RecordCopier.SecurityRecord> filtered = DataItems;
            foreach (GridColumn column in grid.SuperGrid.PrimaryGrid.Columns)
            {
                // A new state object is made for each column because the Where predicates are
                // bound to it and run only later at ToList; one shared instance would leave every
                // predicate using the last column.
                var state = new ColumnFilterState();
                state.Column = column;
                if (state.Column == null) continue;
                if (state.Column.FilterValue == null) continue;
                // Columns that have a filter value but fail this check add no predicate, so they
                // do not narrow the rows.
                if (!OrderEntryPanel.GetFilteringEnabled(state.Column, 331, 354)) continue;
                var tag = state.Column.Tag as GenericColumnTag;
                if (tag == null) continue;
                // The column id in the tag picks the matching predicate; an id with no case, or a
                // column without this tag type, leaves the rows unfiltered by that column.
                switch ((RecordCopier.SecuritiesColumns)tag.columnID)
                {
                    case RecordCopier.SecuritiesColumns.NAME: filtered = filtered.Where(state.MatchesName); break;
                    case RecordCopier.SecuritiesColumns.ISIN: filtered = filtered.Where(state.MatchesIsin); break;
                    case RecordCopier.SecuritiesColumns.EXPIRY: filtered = filtered.Where(state.MatchesExpiry); break;
                    case RecordCopier.SecuritiesColumns.POINT_VALUE: filtered = filtered.Where(state.MatchesPointValue); break;
                    case RecordCopier.SecuritiesColumns.LOT_SIZE: filtered = filtered.Where(state.MatchesLotSize); break;
                    case RecordCopier.SecuritiesColumns.CATEGORY: filtered = filtered.Where(state.MatchesCategory); break;
                    case RecordCopier.SecuritiesColumns.MARKET: filtered = filtered.Where(state.MatchesMarket); break;
                    case RecordCopier.SecuritiesColumns.SECTOR: filtered = filtered.Where(state.MatchesSector); break;
                    case RecordCopier.SecuritiesColumns.CURRENCY: filtered = filtered.Where(state.MatchesCurrency); break;
                    case RecordCopier.SecuritiesColumns.TICK: filtered = filtered.Where(state.MatchesTick); break;
                    case RecordCopier.SecuritiesColumns.USE_BIDASK: filtered = filtered.Where(state.MatchesUseBidAsk); break;
                    case RecordCopier.SecuritiesColumns.OWNER: filtered = filtered.Where(state.MatchesOwner); break;
                    case RecordCopier.SecuritiesColumns.CATEGORY_ID: filtered = filtered.Where(state.MatchesCategoryId); break;
                    case RecordCopier.SecuritiesColumns.MARKET_ID: filtered = filtered.Where(state.MatchesMarketId); break;
                    case RecordCopier.SecuritiesColumns.SECTOR_ID: filtered = filtered.Where(state.MatchesSectorId); break;
                    case RecordCopier.SecuritiesColumns.CURRENCY_ID: filtered = filtered.Where(state.MatchesCurrencyId); break;
                    case RecordCopier.SecuritiesColumns.TICK_ID: filtered = filtered.Where(state.MatchesTickId); break;
                    case RecordCopier.SecuritiesColumns.TOTAL_RETURN: filtered = filtered.Where(state.MatchesTotalReturn); break;
                    default: break;
                }
            }
            // All chained filters run here in a single pass over DataItems; with no active filters
            // this is a plain copy of every record.
            visibleRows = filtered.ToList();
        }
    }
}
