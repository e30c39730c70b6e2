/*
 * Reorders the panel's filtered symbol list to match the sort columns currently set on the grid.
 * ApplyGridSort walks the grid's SortColumns in order, turning the first usable column into an
 * OrderBy or OrderByDescending and each later one into a ThenBy or ThenByDescending. The key
 * selector depends on the column's tag ID and its value type: string, int, double, DateTime? or
 * bool. Each selector delegate is built on first use and kept in a ColumnAccessorCache field, so
 * later sorts reuse it. The lazy query runs at the final ToList, which replaces filteredSymbols
 * with a new sorted list, and a fallback text key is used when no column supplies a key.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace SecuritiesGrid
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Called with filteredSymbols already filled; it reads that list and replaces it, so any
        /// other holder of the old list reference keeps the old order.
        /// </summary>
        private void ApplyGridSort()
        {
            // With no list there is nothing to order, so the grid's sort state is ignored and
            // filteredSymbols stays null.
            if (this.filteredSymbols == null)
                return;
            // A null SortColumns leaves the list untouched. A non-null but empty SortColumns
            // instead goes past the loop and gets the fallback ordering, so the two cases give
            // different results.
            if (ControlAccess.Cast<SuperGridControl>(this.controlSet.Grid, 'Ʊ', 'Ƽ').SortColumns == null)
                return;

            // Null here means no sort key has been applied yet. The first usable column must start
            // the chain with OrderBy, and ThenBy is only legal on an already ordered sequence.
            IOrderedEnumerable<PreloadedSymbolData> ordered = null;
            // The position of a column in SortColumns sets its priority. The first column that
            // passes every check becomes the primary key, and each later one only breaks ties left
            // by the keys before it.
            foreach (GridColumn column in ControlAccess.Cast<SuperGridControl>(this.controlSet.Grid, 'ƣ', 'Ʈ').SortColumns)
            {
                // Null entries are skipped without ending the loop, so the next valid column can
                // still become the primary key.
                if (column == null)
                    continue;
                // A column listed in SortColumns can still carry no direction, and such a column
                // adds no key.
                SortDirection direction = ControlUtil.GetSortDirection<GridColumn>(column, 'Ǐ', 414);
                // Example: with [Name None, MarketId Ascending], Name is skipped here and MarketId
                // becomes the primary key through OrderBy rather than ThenBy.
                if (direction == SortDirection.None)
                    continue;
                // The column's identity comes from its tag, not its header or position. Columns
                // whose tag is missing or is not a GenericColumnTag cannot be mapped to a key.
                GenericColumnTag tag = ControlAccess.GetTag<GridElement>(column, 806, 877) as GenericColumnTag;
                // A column without a usable tag is skipped like one without a direction. The chain
                // stays as it was, and later columns can still add keys.
                if (tag == null)
                    continue;
                // Any direction that is neither None nor Ascending counts as descending here, and
                // that is the only other choice this method acts on.
                bool ascending = direction == SortDirection.Ascending;

                // columnID is cast to SecuritiesColumns. An ID that matches no case below falls to
                // default, so adding a sortable column means adding a case with its own pair of
                // accessor fields.
                switch ((SecuritiesColumns)tag.columnID)
                {
                    // Every case follows the same shape: one pair of cached selectors for the
                    // first key and a separate pair for a ThenBy key, chosen by whether a key
                    // already exists.
                    case SecuritiesColumns.Symbol:
                        // Each accessor field is assigned on first use through the ?? guard, and
                        // later calls reuse the stored delegate instead of allocating a new one.
                        // String keys use the default string comparer, which is culture-sensitive
                        // and places null before any string when ascending.
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor27 ?? (ColumnAccessorCache.TextAccessor27 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText27)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor28 ?? (ColumnAccessorCache.TextAccessor28 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText28)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor25 ?? (ColumnAccessorCache.TextAccessor25 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText25)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor26 ?? (ColumnAccessorCache.TextAccessor26 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText26)));
                        // break ends only the switch. The loop then moves on to the next sort
                        // column with the extended chain.
                        break;
                    // Worked case: rows A(Name "b", MarketId 2), B("a", 5) and C("b", 1) sorted by
                    // [Name Ascending, MarketId Descending] give B, A, C. Name orders B first, and
                    // MarketId then splits the tied "b" rows.
                    case SecuritiesColumns.Name:
                        // Both Enumerable.OrderBy and ThenBy are stable. Rows still tied after
                        // every key keep the order they had in filteredSymbols before this call.
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor19 ?? (ColumnAccessorCache.TextAccessor19 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText19)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor20 ?? (ColumnAccessorCache.TextAccessor20 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText20)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor17 ?? (ColumnAccessorCache.TextAccessor17 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText17)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor18 ?? (ColumnAccessorCache.TextAccessor18 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText18)));
                        break;
                    // The int key compares numerically, so ascending puts the smallest value
                    // first, with no text comparison involved.
                    case SecuritiesColumns.MarketId:
                        // The ThenBy selectors here are different delegate fields from the OrderBy
                        // ones below, so the two positions in the chain are cached separately.
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.IntAccessor7 ?? (ColumnAccessorCache.IntAccessor7 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt7)))
                                : ordered.ThenByDescending(ColumnAccessorCache.IntAccessor8 ?? (ColumnAccessorCache.IntAccessor8 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt8)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.IntAccessor5 ?? (ColumnAccessorCache.IntAccessor5 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt5)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.IntAccessor6 ?? (ColumnAccessorCache.IntAccessor6 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt6)));
                        break;
                    // The key is DateTime?, and the default comparer for nullable values ranks
                    // null below every date. Rows without a value come first when ascending and
                    // last when descending.
                    case SecuritiesColumns.Expiry:
                        // When this column is secondary, null dates only reorder rows already tied
                        // on the earlier keys. They never move a row across a difference in an
                        // earlier key.
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.DateAccessor3 ?? (ColumnAccessorCache.DateAccessor3 = new Func<PreloadedSymbolData, DateTime?>(ColumnAccessorCache.Instance.SelectDate3)))
                                : ordered.ThenByDescending(ColumnAccessorCache.DateAccessor4 ?? (ColumnAccessorCache.DateAccessor4 = new Func<PreloadedSymbolData, DateTime?>(ColumnAccessorCache.Instance.SelectDate4)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.DateAccessor1 ?? (ColumnAccessorCache.DateAccessor1 = new Func<PreloadedSymbolData, DateTime?>(ColumnAccessorCache.Instance.SelectDate1)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.DateAccessor2 ?? (ColumnAccessorCache.DateAccessor2 = new Func<PreloadedSymbolData, DateTime?>(ColumnAccessorCache.Instance.SelectDate2)));
                        break;
                    // The double key uses the default double comparer, which ranks NaN below every
                    // other value. Such rows lead an ascending sort.
                    case SecuritiesColumns.PointValue:
                        // Doubles are compared exactly, so values that differ only in tiny
                        // fractions still count as different keys and do not tie.
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.DoubleAccessor7 ?? (ColumnAccessorCache.DoubleAccessor7 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble7)))
                                : ordered.ThenByDescending(ColumnAccessorCache.DoubleAccessor8 ?? (ColumnAccessorCache.DoubleAccessor8 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble8)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.DoubleAccessor5 ?? (ColumnAccessorCache.DoubleAccessor5 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble5)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.DoubleAccessor6 ?? (ColumnAccessorCache.DoubleAccessor6 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble6)));
                        break;
                    // This column is sorted with text selectors, so any numbers in the text order
                    // character by character, e.g. "10" before "9".
                    case SecuritiesColumns.MarketName:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor11 ?? (ColumnAccessorCache.TextAccessor11 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText11)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor12 ?? (ColumnAccessorCache.TextAccessor12 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText12)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor9 ?? (ColumnAccessorCache.TextAccessor9 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText9)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor10 ?? (ColumnAccessorCache.TextAccessor10 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText10)));
                        break;
                    // This case works like the other text cases: null values sort first when
                    // ascending.
                    case SecuritiesColumns.Isin:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor3 ?? (ColumnAccessorCache.TextAccessor3 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText3)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor4 ?? (ColumnAccessorCache.TextAccessor4 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText4)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor1 ?? (ColumnAccessorCache.TextAccessor1 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText1)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor2 ?? (ColumnAccessorCache.TextAccessor2 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText2)));
                        break;
                    // This case uses its own four cached selectors, separate from every other
                    // column's fields.
                    case SecuritiesColumns.Owner:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor15 ?? (ColumnAccessorCache.TextAccessor15 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText15)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor16 ?? (ColumnAccessorCache.TextAccessor16 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText16)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor13 ?? (ColumnAccessorCache.TextAccessor13 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText13)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor14 ?? (ColumnAccessorCache.TextAccessor14 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText14)));
                        break;
                    // This text case uses the same null and culture rules as the others.
                    case SecuritiesColumns.SectorName:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor23 ?? (ColumnAccessorCache.TextAccessor23 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText23)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor24 ?? (ColumnAccessorCache.TextAccessor24 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText24)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor21 ?? (ColumnAccessorCache.TextAccessor21 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText21)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor22 ?? (ColumnAccessorCache.TextAccessor22 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText22)));
                        break;
                    // This case is sorted by text, while the CategoryId case below uses int
                    // selectors.
                    case SecuritiesColumns.CategoryName:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor7 ?? (ColumnAccessorCache.TextAccessor7 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText7)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor8 ?? (ColumnAccessorCache.TextAccessor8 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText8)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor5 ?? (ColumnAccessorCache.TextAccessor5 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText5)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor6 ?? (ColumnAccessorCache.TextAccessor6 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText6)));
                        break;
                    // This text case keys on its own cached selectors. The CurrencyId case further
                    // down sorts numerically.
                    case SecuritiesColumns.CurrencyName:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.TextAccessor31 ?? (ColumnAccessorCache.TextAccessor31 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText31)))
                                : ordered.ThenByDescending(ColumnAccessorCache.TextAccessor32 ?? (ColumnAccessorCache.TextAccessor32 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText32)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor29 ?? (ColumnAccessorCache.TextAccessor29 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText29)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.TextAccessor30 ?? (ColumnAccessorCache.TextAccessor30 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText30)));
                        break;
                    // This double key follows the same NaN-first rule as the PointValue case.
                    case SecuritiesColumns.TickSize:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.DoubleAccessor3 ?? (ColumnAccessorCache.DoubleAccessor3 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble3)))
                                : ordered.ThenByDescending(ColumnAccessorCache.DoubleAccessor4 ?? (ColumnAccessorCache.DoubleAccessor4 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble4)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.DoubleAccessor1 ?? (ColumnAccessorCache.DoubleAccessor1 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble1)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.DoubleAccessor2 ?? (ColumnAccessorCache.DoubleAccessor2 = new Func<PreloadedSymbolData, double>(ColumnAccessorCache.Instance.SelectDouble2)));
                        break;
                    // This int key sorts numerically; the SectorName case above sorts text.
                    case SecuritiesColumns.SectorId:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.IntAccessor3 ?? (ColumnAccessorCache.IntAccessor3 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt3)))
                                : ordered.ThenByDescending(ColumnAccessorCache.IntAccessor4 ?? (ColumnAccessorCache.IntAccessor4 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt4)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.IntAccessor1 ?? (ColumnAccessorCache.IntAccessor1 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt1)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.IntAccessor2 ?? (ColumnAccessorCache.IntAccessor2 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt2)));
                        break;
                    // The same int pattern holds here, with selectors 9 to 12.
                    case SecuritiesColumns.CategoryId:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.IntAccessor11 ?? (ColumnAccessorCache.IntAccessor11 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt11)))
                                : ordered.ThenByDescending(ColumnAccessorCache.IntAccessor12 ?? (ColumnAccessorCache.IntAccessor12 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt12)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.IntAccessor9 ?? (ColumnAccessorCache.IntAccessor9 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt9)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.IntAccessor10 ?? (ColumnAccessorCache.IntAccessor10 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt10)));
                        break;
                    // The same int pattern holds here, with selectors 17 to 20.
                    case SecuritiesColumns.CurrencyId:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.IntAccessor19 ?? (ColumnAccessorCache.IntAccessor19 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt19)))
                                : ordered.ThenByDescending(ColumnAccessorCache.IntAccessor20 ?? (ColumnAccessorCache.IntAccessor20 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt20)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.IntAccessor17 ?? (ColumnAccessorCache.IntAccessor17 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt17)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.IntAccessor18 ?? (ColumnAccessorCache.IntAccessor18 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt18)));
                        break;
                    // The same int pattern holds here, with selectors 13 to 16.
                    case SecuritiesColumns.LotSize:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.IntAccessor15 ?? (ColumnAccessorCache.IntAccessor15 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt15)))
                                : ordered.ThenByDescending(ColumnAccessorCache.IntAccessor16 ?? (ColumnAccessorCache.IntAccessor16 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt16)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.IntAccessor13 ?? (ColumnAccessorCache.IntAccessor13 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt13)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.IntAccessor14 ?? (ColumnAccessorCache.IntAccessor14 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt14)));
                        break;
                    // The same int pattern holds here, with selectors 21 to 24.
                    case SecuritiesColumns.TickId:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.IntAccessor23 ?? (ColumnAccessorCache.IntAccessor23 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt23)))
                                : ordered.ThenByDescending(ColumnAccessorCache.IntAccessor24 ?? (ColumnAccessorCache.IntAccessor24 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt24)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.IntAccessor21 ?? (ColumnAccessorCache.IntAccessor21 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt21)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.IntAccessor22 ?? (ColumnAccessorCache.IntAccessor22 = new Func<PreloadedSymbolData, int>(ColumnAccessorCache.Instance.SelectInt22)));
                        break;
                    // The bool key orders false before true when ascending and true before false
                    // when descending.
                    case SecuritiesColumns.UseBidAsk:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.BoolAccessor5 ?? (ColumnAccessorCache.BoolAccessor5 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool5)))
                                : ordered.ThenByDescending(ColumnAccessorCache.BoolAccessor6 ?? (ColumnAccessorCache.BoolAccessor6 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool6)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.BoolAccessor3 ?? (ColumnAccessorCache.BoolAccessor3 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool3)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.BoolAccessor4 ?? (ColumnAccessorCache.BoolAccessor4 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool4)));
                        break;
                    // As a secondary key, this bool only splits rows already tied on the earlier
                    // keys. For example, after a Name sort, rows with the same Name are grouped
                    // false first.
                    case SecuritiesColumns.HasOptions:
                        if (ordered != null)
                            ordered = ascending
                                ? ordered.ThenBy(ColumnAccessorCache.BoolAccessor9 ?? (ColumnAccessorCache.BoolAccessor9 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool9)))
                                : ordered.ThenByDescending(ColumnAccessorCache.BoolAccessor10 ?? (ColumnAccessorCache.BoolAccessor10 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool10)));
                        else
                            ordered = ascending
                                ? this.filteredSymbols.OrderBy(ColumnAccessorCache.BoolAccessor7 ?? (ColumnAccessorCache.BoolAccessor7 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool7)))
                                : this.filteredSymbols.OrderByDescending(ColumnAccessorCache.BoolAccessor8 ?? (ColumnAccessorCache.BoolAccessor8 = new Func<PreloadedSymbolData, bool>(ColumnAccessorCache.Instance.SelectBool8)));
                        break;
                    // Enum values without a case fall here, which covers defined but unsortable
                    // columns as well as IDs outside the enum.
                    default:
                        // continue skips this column. Since nothing follows the switch in the loop
                        // body, this behaves the same as break and leaves the chain unchanged.
                        continue;
                }
            }

            // This is reached when no column supplied a key: SortColumns was empty, or every entry
            // was null, had no direction, lacked a tag or had an unhandled ID. The list is then
            // still reordered by the fallback text key rather than kept in its prior order.
            if (ordered == null)
                ordered = this.filteredSymbols.OrderBy(ColumnAccessorCache.TextAccessor33 ?? (ColumnAccessorCache.TextAccessor33 = new Func<PreloadedSymbolData, string>(ColumnAccessorCache.Instance.SelectText33)));
            // The query runs only here, so every key selector is called during ToList. The source
            // list was captured when OrderBy was called, so replacing the field afterwards does
            // not affect the enumeration.
            this.filteredSymbols = ordered.ToList();
        }
    }
}
