/*
 * Decides which instrument search results to keep and locates the grid row that belongs to a
 * result. MatchesInstrument checks one description against the result list, using its primary
 * listing, group and list position. FindGridRow searches the results grid's rows by the row tags.
 * It matches a primary listing first, then a group ID. Otherwise it recurses into each row's
 * nested items.
 */
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using SaxoBank.Resources.Controls.AccountDetails;

namespace App.Streaming
{
    /// <summary>
    /// Form responsible for searching and selecting symbols of securities
    /// </summary>
    internal sealed partial class InstrumentSearchWindow : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Comparison method for <see cref="SearchInstrumentsDescription"/> messages
        /// </summary>
        /// <param name="description">The message description.</param>
        /// <param name="results">The collection.</param>
        private static bool MatchesInstrument(SearchInstrumentsDescription description, List<SearchInstrumentsDescription> results)
        {
            // A null description never matches, and this is checked before the list.
            if (description == null)
            {
                return false;
            }

            // A null list accepts any non-null description, but an empty list rejects every one.
            if (results == null)
            {
                return true;
            }

            if (results.Count < 1)
            {
                return false;
            }

            // A description with no primary listing, or that is its own primary listing, is
            // accepted without looking at its position.
            if (description.PrimaryListing == null)
            {
                return true;
            }

            if (description.Identifier == description.PrimaryListing)
            {
                return true;
            }

            // Neither this check nor any later one compares GroupID values; only a null GroupID
            // leads to rejection here.
            if (description.GroupID == null)
            {
                return false;
            }

            // IndexOf compares with Equals, so a description that does not equal any element of
            // the list is rejected.
            var descriptionIndex = results.IndexOf(description);

            if (descriptionIndex < 0)
            {
                return false;
            }

            // Finds the first entry with the same Identifier, compared with ==; no such entry
            // means acceptance.
            var match = results.FirstOrDefault(x => x.Identifier == description.Identifier);

            if (!(match is SearchInstrumentsDescription))
            {
                return true;
            }

            var index = results.IndexOf(match);

            if (index < 0)
            {
                return true;
            }

            // Accepts only when the description comes before that first entry. For example, with a
            // description at index 2 and the first same-Identifier entry at index 0, 2 < 0 gives
            // false.
            return descriptionIndex < index;

        }

        /// <summary>
        /// Finds the row of the results grid that belongs to an entry.
        /// </summary>
        /// <param name="description">The message description.</param>
        /// <param name="container">The rows to search; the rows of the results grid when null.</param>
        private GridRow FindGridRow(SearchInstrumentsDescription description, GridItemsCollection container = null)
        {
            if (description is null)
            {
                return null;
            }

            if (container is null)
            {
                // Without a container, the search starts from the items of the results grid.
                container = CtlAccountBalance.GetGridItems<GridContainer>(ControlFinder.GetPrimaryGrid<SuperGridControl>(resultsGrid, 749, 756), 904, 946);
            }

            // Pre group
            #region Pre group

            if ((description).PrimaryListing != null)
            {
                // A primary listing decides the search alone: the first row tagged with that
                // Identifier is returned, or null, and GroupID is never tried.
                foreach (GridRow obj in container)
                {
                    if (obj != null)
                    {
                        if (TradeRecord.GetGridElementTag<GridElement>(obj, 600, 518) is SearchInstrumentsDescription objDes)
                        {
                            if ((objDes.Identifier) == (description).PrimaryListing)
                            {
                                return obj;
                            }
                        }
                    }
                }

                // Returning here keeps the search out of the group and nested branches.
                return null;
            }

            #endregion

            #region Group

            // Reached only without a primary listing; the first row whose tag has the same
            // non-null GroupID is returned.
            if ((description).GroupID != null)
            {
                foreach (GridRow obj in container)
                {
                    if (obj != null)
                    {
                        if (TradeRecord.GetGridElementTag<GridElement>(obj, 958, 992) is SearchInstrumentsDescription objDes)
                        {
                            if (objDes.GroupID != null)
                            {
                                if (objDes.GroupID == (description).GroupID)
                                {
                                    return obj;
                                }
                            }
                        }
                    }
                }

                return null;
            }

            #endregion

            #region Post group

            // With neither key set, each row's nested items are searched in turn; this branch is
            // the only one that recurses.
            foreach (GridRow element1 in container)
            {
                // Skips null entries in the container.
                if (element1 is GridRow)
                {
                    // The recursive call takes the same description, so it uses this branch again
                    // one level deeper. It ends once a level yields no rows.
                    GridRow row = FindGridRow(description, CtlAccountBalance.GetGridItems<GridContainer>(element1, 718, 756));

                    if (row != null)
                    {
                        return row;
                    }
                }
            }

            #endregion

            return null;
        }

    }
}
