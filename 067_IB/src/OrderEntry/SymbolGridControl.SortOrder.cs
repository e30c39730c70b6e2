/*
 * Reorders the control's displayedSymbols collection to match the sort columns currently set on
 * the hosted SuperGrid's primary grid. ApplySortOrder walks PrimaryGrid.SortColumns in order and
 * maps each column, through its GenericColumnTag, to a SecuritiesColumns value and from there to
 * one property of PreloadedSymbolData. It chains one LINQ key per usable column: the first becomes
 * OrderBy or OrderByDescending, and each later one becomes ThenBy or ThenByDescending. A column
 * adds nothing if it has no direction, no GenericColumnTag, or an ID that no case handles. When no
 * column contributes, the symbols fall back to ascending Name order, and once both early checks
 * pass the result replaces displayedSymbols as a new list.
 */
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using System.Linq;
using System.Windows.Forms;
using beeUI;

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Builds the whole sort lazily and runs it once at the end, so no key selector is
        /// evaluated until ToList. The order of SortColumns sets priority. For example, with Market
        /// ascending and then Symbol descending, rows are grouped by MarketName from A to Z, and
        /// inside each market they run by Symbol from Z to A. LINQ ordering is stable, so rows that
        /// tie on every chosen key keep the order displayedSymbols already had. When this method
        /// runs repeatedly, that is the order left by the previous call.
        /// </summary>
        private void ApplySortOrder()
        {
            // With no collection there is nothing to sort, and the field is left null rather than
            // turned into an empty list.
            if (displayedSymbols == null)
                return;

            // A null SortColumns also exits early, which leaves displayedSymbols in its current
            // order and skips the Name fallback at the end.
            if (gridHost.GridControl.PrimaryGrid.SortColumns == null)
                return;

            // Stays null until the first usable column is seen. In every case below, this null
            // check decides whether to start a new ordering with OrderBy or extend the existing
            // one with ThenBy.
            IOrderedEnumerable<PreloadedSymbolData> orderedEnumerable = null;

            // Entries are read in collection order, so the first usable column is the primary key
            // and each later one only breaks ties left by the ones before it.
            foreach (var column in gridHost.GridControl.PrimaryGrid.SortColumns)
            {
                // Null entries are skipped so the property reads below never run on them.
                if (column == null)
                    continue;

                var gridColumn = column;
                // A column listed with no direction contributes no key and does not take the
                // primary slot. If the first entry is undirected and the second is descending, the
                // second becomes the primary key.
                if (gridColumn.SortDirection == SortDirection.None)
                    continue;

                // The as cast yields null both for a missing tag and for a tag of another type,
                // and either kind of column is skipped just like an undirected one.
                var genericColumnTag = gridColumn.Tag as GenericColumnTag;
                if (genericColumnTag == null)
                    continue;

                // The tag's columnID is cast to SecuritiesColumns. An ID with no matching case
                // falls out of the switch without touching orderedEnumerable, so that column is
                // ignored by the sort without any error.
                switch ((SecuritiesColumns)genericColumnTag.columnID)
                {
                    // Every case has the same shape. It picks OrderBy or ThenBy depending on
                    // whether a key already exists, and then the descending form whenever the
                    // direction is anything other than Ascending. A newly sortable column needs
                    // its own case with all four branches, or it will be ignored here.
                    case SecuritiesColumns.CATEGORY:
                        // For the first usable column, the ordering starts from the
                        // displayedSymbols collection itself.
                        if (orderedEnumerable == null)
                        {
                            // Any direction other than Ascending reaches the descending branch,
                            // since None was already filtered out above.
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.CategoryName);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.CategoryName);
                        }
                        else
                        {
                            // For a later column, ThenBy keeps the ordering built so far and only
                            // reorders items that compare equal on every earlier key. Calling
                            // OrderBy again instead would discard the earlier keys.
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.CategoryName);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.CategoryName);
                        }
                        // break ends only this case, and the foreach moves on to the next sort
                        // column.
                        break;

                    // Sorts on CategoryID instead of CategoryName, so the same categories can come
                    // out in a different order than under the CATEGORY column.
                    case SecuritiesColumns.CATEGORY_ID:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.CategoryID);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.CategoryID);
                        }
                        else
                        {
                            // If the same key is chained twice, for example by two grid columns
                            // carrying the same ID, the second link only reorders items the first
                            // already found equal. It therefore has no visible effect.
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.CategoryID);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.CategoryID);
                        }
                        break;

                    // CURRENCY and CURRENCY_ID follow the same name and ID split as the category
                    // pair, reading CurrencyName and CurrencyID respectively.
                    case SecuritiesColumns.CURRENCY:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.CurrencyName);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.CurrencyName);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.CurrencyName);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.CurrencyName);
                        }
                        break;

                    case SecuritiesColumns.CURRENCY_ID:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.CurrencyID);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.CurrencyID);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.CurrencyID);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.CurrencyID);
                        }
                        break;

                    // Expiry is compared with the default comparer of its own type, so the order
                    // follows that type's comparison and not the text the grid shows for it.
                    case SecuritiesColumns.EXPIRY:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.Expiry);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.Expiry);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.Expiry);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.Expiry);
                        }
                        break;

                    // HasOptions is used as the key directly, so ascending and descending simply
                    // follow the default comparison of whatever type that property has.
                    case SecuritiesColumns.HAS_OPTIONS:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.HasOptions);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.HasOptions);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.HasOptions);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.HasOptions);
                        }
                        break;

                    // Text keys such as Isin, Name and Symbol use the default comparer for their
                    // type. For strings this is culture-sensitive and places null before any text
                    // when ascending.
                    case SecuritiesColumns.ISIN:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.Isin);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.Isin);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.Isin);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.Isin);
                        }
                        break;

                    // LotSize, like PointValue below, is compared as its stored value rather than
                    // as formatted text. A lot size of 100 therefore sorts after 25 even though
                    // "100" would sort before "25" as text, assuming the property holds a numeric
                    // type.
                    case SecuritiesColumns.LOT_SIZE:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.LotSize);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.LotSize);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.LotSize);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.LotSize);
                        }
                        break;

                    // MARKET and MARKET_ID read MarketName and MarketID, matching the name and ID
                    // split used by the category and currency columns.
                    case SecuritiesColumns.MARKET:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.MarketName);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.MarketName);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.MarketName);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.MarketName);
                        }
                        break;

                    case SecuritiesColumns.MARKET_ID:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.MarketID);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.MarketID);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.MarketID);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.MarketID);
                        }
                        break;

                    // A single ascending NAME column gives the same key as the fallback used when
                    // nothing applies, so both paths produce the same order.
                    case SecuritiesColumns.NAME:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.Name);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.Name);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.Name);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.Name);
                        }
                        break;

                    // Owner is taken as stored. Items with equal Owner keep their relative order
                    // unless a later column breaks the tie.
                    case SecuritiesColumns.OWNER:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.Owner);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.Owner);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.Owner);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.Owner);
                        }
                        break;

                    // PointValue is chained like every other key, so its position in SortColumns
                    // decides whether it is the primary key or a tie-breaker.
                    case SecuritiesColumns.POINT_VALUE:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.PointValue);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.PointValue);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.PointValue);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.PointValue);
                        }
                        break;

                    // SECTOR and SECTOR_ID read SectorName and SectorID respectively, which can
                    // order the same sectors differently.
                    case SecuritiesColumns.SECTOR:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.SectorName);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.SectorName);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.SectorName);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.SectorName);
                        }
                        break;

                    case SecuritiesColumns.SECTOR_ID:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.SectorID);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.SectorID);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.SectorID);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.SectorID);
                        }
                        break;

                    // SYMBOL sorts on the Symbol property, which is the same property name used by
                    // the grid's symbol column tag.
                    case SecuritiesColumns.SYMBOL:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.Symbol);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.Symbol);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.Symbol);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.Symbol);
                        }
                        break;

                    // TICK and TICK_ID read TickName and TickID, again as two separate keys that
                    // can disagree on order.
                    case SecuritiesColumns.TICK:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.TickName);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.TickName);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.TickName);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.TickName);
                        }
                        break;

                    case SecuritiesColumns.TICK_ID:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.TickID);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.TickID);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.TickID);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.TickID);
                        }
                        break;

                    // UseBidAsk is used directly as a key. Ties on it fall through to any later
                    // sort column, or otherwise to the existing order.
                    case SecuritiesColumns.USE_BIDASK:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.UseBidAsk);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.UseBidAsk);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.UseBidAsk);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.UseBidAsk);
                        }
                        break;

                    // TOTAL_RETURN is the last handled column. Any SecuritiesColumns value without
                    // a case above it adds no key.
                    case SecuritiesColumns.TOTAL_RETURN:
                        if (orderedEnumerable == null)
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = displayedSymbols.OrderBy(opt => opt.TotalReturn);
                            else
                                orderedEnumerable = displayedSymbols.OrderByDescending(opt => opt.TotalReturn);
                        }
                        else
                        {
                            if (gridColumn.SortDirection == SortDirection.Ascending)
                                orderedEnumerable = orderedEnumerable.ThenBy(opt => opt.TotalReturn);
                            else
                                orderedEnumerable = orderedEnumerable.ThenByDescending(opt => opt.TotalReturn);
                        }
                        break;
                }
            }

            // Reached when SortColumns is empty or every entry was skipped, for example when all
            // listed columns have direction None. The list then comes out by Name ascending, and
            // items with equal names keep their previous relative order.
            if (orderedEnumerable == null)
                orderedEnumerable = displayedSymbols.OrderBy(s => s.Name);

            // ToList runs the deferred query once, and the field then points to a new list. Code
            // still holding the previous instance sees the old order. An empty source gives an
            // empty list rather than null.
            displayedSymbols = orderedEnumerable.ToList();
        }
    }
}
