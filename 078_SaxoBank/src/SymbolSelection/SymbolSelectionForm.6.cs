/*
 * Finds the instruments to keep from a search result list and locates their rows in the selection
 * grid. ContainsInstrument checks an item's primary listing, identifier and group, and uses an
 * InstrumentFilter built around the item. FindInstrumentRow searches the grid's tree of rows,
 * starting at the primary grid's rows when none are given.
 */
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

namespace SymbolSelection
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Returns false for a null item or an empty list. After that, an item with no primary
        /// listing, or one that is its own primary listing, is kept. A grouped item is kept only if
        /// it is in the list and no earlier entry matches the filter.
        /// </summary>
        private static bool ContainsInstrument(SearchInstrumentsDescription currItem, List<SearchInstrumentsDescription> listSecurities)
        {
            var filter = new InstrumentFilter();
            filter.Instrument = currItem;
            if (filter.Instrument == null || listSecurities == null || listSecurities.Count < 1)
                return false;

            if (!filter.Instrument.PrimaryListing.HasValue)
                return true;

            if (filter.Instrument.Identifier.HasValue && filter.Instrument.PrimaryListing.Value == filter.Instrument.Identifier.Value)
                return true;

            if (!filter.Instrument.GroupID.HasValue)
                return false;

            int currIndex = listSecurities.IndexOf(filter.Instrument);
            if (currIndex < 0)
                return false;

            // The first match decides. With the item at index 2, a match at 5 gives true and a
            // match at 0 gives false. If the item itself is the first match, the indexes are equal
            // and the result is false.
            var other = listSecurities.FirstOrDefault(filter.Matches);
            if (other == null)
                return true;

            int otherIndex = listSecurities.IndexOf(other);
            if (otherIndex < 0)
                return true;

            return currIndex < otherIndex;
        }

        private GridRow FindInstrumentRow(SearchInstrumentsDescription inSearchInstrumentsDescription, GridItemsCollection gridItems = null)
        {
            if (inSearchInstrumentsDescription == null)
                return null;

            if (gridItems == null)
                gridItems = GridControlSource.Grid.PrimaryGrid.Rows;

            // When an item has a primary listing, it is matched only by identifier at this level,
            // and its group is ignored.
            if (inSearchInstrumentsDescription.PrimaryListing != null) {
                foreach (GridElement gridRowElem in gridItems) {
                    var gridContainer = (GridRow)gridRowElem;
                    if (gridContainer == null)
                        continue;

                    var el = gridContainer.Tag as SearchInstrumentsDescription;
                    if (el == null)
                        continue;

                    if (el.Identifier != null && el.Identifier == inSearchInstrumentsDescription.PrimaryListing)
                        return gridRowElem as GridRow;
                }
            } else if (inSearchInstrumentsDescription.GroupID != null) {
                foreach (GridElement gridRowElem in gridItems) {
                    var gridContainer = (GridRow)gridRowElem;
                    if (gridContainer == null)
                        continue;

                    var el = gridContainer.Tag as SearchInstrumentsDescription;
                    if (el == null)
                        continue;

                    if (el.GroupID != null && el.GroupID == inSearchInstrumentsDescription.GroupID)
                        return gridRowElem as GridRow;
                }
            }

            // recurrence for new current gridRow's
            foreach (GridElement gridRowElem in gridItems) {
                var childGridRow = (GridRow)gridRowElem;
                if (childGridRow == null)
                    continue;

                // The search goes into each row's children only after the direct scan at this
                // level finds nothing. So a match at this level beats any nested match, and the
                // first hit in row order is returned.
                var result = FindInstrumentRow(inSearchInstrumentsDescription,
                    childGridRow.Rows) as GridRow;
                if (result == null)
                    continue;
                return result;
            }

            return null;
        }
    }
}
