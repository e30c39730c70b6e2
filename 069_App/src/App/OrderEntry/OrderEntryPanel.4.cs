/*
 * Reorders the panel's filteredSymbols list to follow the sort columns set on the grid held in
 * controls.Ⴜ. ApplySortOrder walks the grid's SortColumns in their listed order. For each usable
 * column it maps the GenericColumnTag.columnID to a key type and four key selectors from
 * PredicateCache.PredicateFactory, and hands them to SortBy, which either starts a new ordering or
 * extends the existing one. The ordering is built lazily and only runs when the final ToList
 * replaces filteredSymbols. If no column produces an ordering, a single fixed ascending ordering
 * is applied instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace App.OrderEntry
{
    internal sealed partial class OrderEntryPanel : UserControl
    {
        /// <summary>
        /// Must run while filteredSymbols holds the rows to show; it replaces that field with a new
        /// sorted list and does not change the grid itself.
        /// </summary>
        private void ApplySortOrder()
        {
            // A missing list or a grid with no sort-column collection leaves filteredSymbols
            // unchanged, current order included.
            if (filteredSymbols == null || controls.Ⴜ.PrimaryGrid.SortColumns == null)
            {
                return;
            }

            // Stays null until the first column that passes the checks below; SortBy relies on
            // that null to choose between starting an ordering and adding a tie-break.
            IOrderedEnumerable<PreloadedSymbolData> ordered = null;
            // Order matters: the first accepted column becomes the primary key and each later one
            // a tie-breaker. For example, columns with IDs 6 then 3 give OrderBy on the string
            // key, then ThenBy on the double key.
            foreach (GridColumn column in controls.Ⴜ.PrimaryGrid.SortColumns)
            {
                // Null or unsorted columns are skipped and do not count toward which later column
                // becomes primary.
                if (column == null || column.SortDirection == SortDirection.None)
                {
                    continue;
                }

                // Only columns tagged with a GenericColumnTag can be sorted; a column with any
                // other tag, or none, is skipped the same way.
                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (tag == null)
                {
                    continue;
                }

                bool ascending = column.SortDirection == SortDirection.Ascending;
                // Each case picks the key type and passes four selectors in SortBy's parameter
                // order: ascending first sort, descending first sort, ascending tie-break,
                // descending tie-break. A columnID with no case here adds nothing to the ordering.
                switch (tag.columnID)
                {
                    case (SecuritiesColumns)6:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႭႭ, PredicateCache.PredicateFactory.ႭႳ,
                            PredicateCache.PredicateFactory.ႭႤ, PredicateCache.PredicateFactory.ႭႰ);
                        break;
                    case (SecuritiesColumns)12:
                        ordered = SortBy<int>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႭႠ, PredicateCache.PredicateFactory.ႭႼ,
                            PredicateCache.PredicateFactory.ႳႥ, PredicateCache.PredicateFactory.ႳႷ);
                        break;
                    case (SecuritiesColumns)9:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႳႭ, PredicateCache.PredicateFactory.ႳႳ,
                            PredicateCache.PredicateFactory.ႳႤ, PredicateCache.PredicateFactory.ႳႠ);
                        break;
                    case (SecuritiesColumns)15:
                        ordered = SortBy<int>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႳႣ, PredicateCache.PredicateFactory.ႳႼ,
                            PredicateCache.PredicateFactory.ႠႷ, PredicateCache.PredicateFactory.ႠႳ);
                        break;
                    case (SecuritiesColumns)1:
                        ordered = SortBy<DateTime?>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႠႰ, PredicateCache.PredicateFactory.ႠႨ,
                            PredicateCache.PredicateFactory.ႠႣ, PredicateCache.PredicateFactory.ႠႼ);
                        break;
                    case (SecuritiesColumns)17:
                        ordered = SortBy<bool>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႨႥ, PredicateCache.PredicateFactory.ႨႷ,
                            PredicateCache.PredicateFactory.ႨႭ, PredicateCache.PredicateFactory.ႨႤ);
                        break;
                    case (SecuritiesColumns)2:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႨႰ, PredicateCache.PredicateFactory.ႼႥ,
                            PredicateCache.PredicateFactory.ႼႷ, PredicateCache.PredicateFactory.ႼႭ);
                        break;
                    case (SecuritiesColumns)3:
                        ordered = SortBy<double>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႼႤ, PredicateCache.PredicateFactory.ႼႰ,
                            PredicateCache.PredicateFactory.ႼႠ, PredicateCache.PredicateFactory.ႼႣ);
                        break;
                    case (SecuritiesColumns)5:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႼႼ, PredicateCache.PredicateFactory.ႷႥႥ,
                            PredicateCache.PredicateFactory.ႷႥႷ, PredicateCache.PredicateFactory.ႷႥႭ);
                        break;
                    case (SecuritiesColumns)13:
                        ordered = SortBy<int>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႥႳ, PredicateCache.PredicateFactory.ႷႥႤ,
                            PredicateCache.PredicateFactory.ႷႥႰ, PredicateCache.PredicateFactory.ႷႥႠ);
                        break;
                    case (SecuritiesColumns)7:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႥႨ, PredicateCache.PredicateFactory.ႷႥႣ,
                            PredicateCache.PredicateFactory.ႷႥႼ, PredicateCache.PredicateFactory.ႷႷႥ);
                        break;
                    case (SecuritiesColumns)11:
                        ordered = SortBy<int>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႷႷ, PredicateCache.PredicateFactory.ႷႷႭ,
                            PredicateCache.PredicateFactory.ႷႷႳ, PredicateCache.PredicateFactory.ႷႷႤ);
                        break;
                    case (SecuritiesColumns)4:
                        ordered = SortBy<double>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႷႰ, PredicateCache.PredicateFactory.ႷႷႠ,
                            PredicateCache.PredicateFactory.ႷႷႨ, PredicateCache.PredicateFactory.ႷႷႣ);
                        break;
                    case (SecuritiesColumns)8:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႷႼ, PredicateCache.PredicateFactory.ႷႭႥ,
                            PredicateCache.PredicateFactory.ႷႭႷ, PredicateCache.PredicateFactory.ႷႭႭ);
                        break;
                    case (SecuritiesColumns)14:
                        ordered = SortBy<int>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႭႳ, PredicateCache.PredicateFactory.ႷႭႤ,
                            PredicateCache.PredicateFactory.ႷႭႰ, PredicateCache.PredicateFactory.ႷႭႠ);
                        break;
                    case (SecuritiesColumns)0:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႭႨ, PredicateCache.PredicateFactory.ႷႭႣ,
                            PredicateCache.PredicateFactory.ႷႭႼ, PredicateCache.PredicateFactory.ႷႳႥ);
                        break;
                    case (SecuritiesColumns)10:
                        ordered = SortBy<string>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႳႷ, PredicateCache.PredicateFactory.ႷႳႭ,
                            PredicateCache.PredicateFactory.ႷႳႳ, PredicateCache.PredicateFactory.ႷႳႤ);
                        break;
                    case (SecuritiesColumns)16:
                        ordered = SortBy<int>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႳႰ, PredicateCache.PredicateFactory.ႷႳႠ,
                            PredicateCache.PredicateFactory.ႷႳႨ, PredicateCache.PredicateFactory.ႷႳႣ);
                        break;
                    case (SecuritiesColumns)18:
                        ordered = SortBy<bool>(ordered, ascending,
                            PredicateCache.PredicateFactory.ႷႳႼ, PredicateCache.PredicateFactory.ႷႤႥ,
                            PredicateCache.PredicateFactory.ႷႤႷ, PredicateCache.PredicateFactory.ႷႤႭ);
                        break;
                }
            }

            // Reached when no column produced an ordering, for example when every sort column has
            // SortDirection.None; one string key is then used, ascending.
            if (ordered == null)
            {
                ordered = filteredSymbols.OrderBy<PreloadedSymbolData, string>(PredicateCache.PredicateFactory.ႷႤႳ);
            }
            // ToList runs the deferred sort once and stores a fresh list. Because LINQ sorting is
            // stable, rows that are equal on every key keep their previous relative order.
            filteredSymbols = ordered.ToList();
        }

        /// <summary>
        /// Starts or extends the chain. With a prior ordering it appends a secondary key through
        /// ThenBy or ThenByDescending; otherwise it starts from filteredSymbols with OrderBy or
        /// OrderByDescending. Only one of the four selectors is used per call; the other three are
        /// ignored.
        /// </summary>
        private IOrderedEnumerable<PreloadedSymbolData> SortBy<TKey>(
            IOrderedEnumerable<PreloadedSymbolData> ordered,
            bool ascending,
            Func<PreloadedSymbolData, TKey> orderBy,
            Func<PreloadedSymbolData, TKey> orderByDescending,
            Func<PreloadedSymbolData, TKey> thenBy,
            Func<PreloadedSymbolData, TKey> thenByDescending)
        {
            if (ordered != null)
            {
                // The source here is the existing ordering, so this key only breaks ties left by
                // earlier columns.
                return ascending ? ordered.ThenBy(thenBy) : ordered.ThenByDescending(thenByDescending);
            }
            // Reads filteredSymbols directly, so the caller's null check on that field also guards
            // this path.
            return ascending ? filteredSymbols.OrderBy(orderBy) : filteredSymbols.OrderByDescending(orderByDescending);
        }
    }
}
