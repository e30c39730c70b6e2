/*
 * Narrows the panel's symbol list by grid column filters and panel settings. Three static helpers
 * each test one cell value against a numeric, date or boolean filter. RebuildFilteredSymbols
 * chains one predicate per active column filter, then adds panel-level conditions. Every added
 * predicate must hold for a symbol to stay, so the conditions combine as AND. The query runs only
 * at the final ToList, which replaces filteredSymbols with the narrowed list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Matches a numeric cell by text. The value and the filter are each formatted with a
        /// format string from a lookup helper, using invariant culture so the text does not depend
        /// on the machine's locale. The two strings are then passed to ContainsIgnoreCase.
        /// </summary>
        private static bool MatchesFormattedValue(object value, double filter)
        {
            // An empty cell passes any numeric filter rather than being dropped.
            if (value == null) return true;

            double number = Convert.ToDouble(value);
            // NaN has no useful formatted text, so NaN cells also pass.
            if (double.IsNaN(number)) return true;

            string text = number.ToString(SymbolGridForm.DecodeTypedString(1110614073, typeof(FormatKeyA), 2), CultureInfo.InvariantCulture);
            string filterText = filter.ToString(SymbolGridForm.DecodeTypedString(1110614079, typeof(FormatKeyB), 4), CultureInfo.InvariantCulture);
            return ContainsIgnoreCase(text, filterText);
        }

        /// <summary>
        /// A DateTime cell matches when its calendar day equals the filter's day, so a cell at
        /// 15:30 on the filter's day matches. Any other cell type is compared as text against the
        /// filter date formatted by a looked-up format.
        /// </summary>
        private static bool MatchesDateValue(object value, DateTime? filter)
        {
            if (value == null) return true;
            // Unlike a null cell, a missing filter date rejects every non-null value.
            if (!filter.HasValue) return false;

            if (Type.GetTypeCode(value.GetType()) == TypeCode.DateTime)
                return ((DateTime)value).Date == filter.Value.Date;

            string text = value.ToString();
            string filterText = filter.Value.ToString(TypeResolver.DecodeString(typeof(IB.IBDataFeed.TextKeyA), 8, 1130048534));
            return ContainsIgnoreCase(text, filterText);
        }

        /// <summary>
        /// Matches a cell against a boolean filter by turning the cell into true or false first.
        /// Numeric types count as true when nonzero, so an int 5 with filter true gives 5 != 0,
        /// which is true, which equals true, so the cell matches.
        /// </summary>
        private static bool MatchesTypedValue(object value, bool filter)
        {
            if (value == null) return true;

            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    return (bool)value == filter;
                case TypeCode.Char:
                    return (char)value != 0 == filter;
                case TypeCode.Byte:
                    return (byte)value != 0 == filter;
                case TypeCode.Int16:
                    return (short)value != 0 == filter;
                case TypeCode.UInt16:
                    return (ushort)value != 0 == filter;
                case TypeCode.Int32:
                    return (int)value != 0 == filter;
                case TypeCode.UInt32:
                    return (uint)value != 0u == filter;
                case TypeCode.Int64:
                    return (long)value != 0L == filter;
                case TypeCode.UInt64:
                    return (ulong)value != 0ul == filter;
                case TypeCode.Single:
                    // Floating values count as true only when their magnitude exceeds Epsilon, so
                    // 0.0f reads as false and matches a false filter.
                    return Math.Abs((float)value) > float.Epsilon == filter;
                case TypeCode.Double:
                    return Math.Abs((double)value) > double.Epsilon == filter;
                case TypeCode.Decimal:
                    return (decimal)value != decimal.Zero == filter;
                case TypeCode.String:
                    // Strings are trimmed and upper-cased so case and surrounding spaces do not
                    // affect the comparison with the looked-up strings. A string equal to any of
                    // them reads as true, and any other string reads as false.
                    string text = value.ToString().Trim().ToUpper();
                    bool isTrue = text == DecryptCachedString(11L, typeof(IB.IBDataFeed.TextKeyB), 8, 1489256737)
                        || text == MarketDataState.DecodeStringWithType(774241486, typeof(IB.IBDataFeed.TextKeyC), 3)
                        || text == SymbolGridForm.DecodeTypedString(1110614020, typeof(IB.IBDataFeed.TextKeyD), 8)
                        || text == StringTable.Decode(typeof(IB.IBDataFeed.TextKeyE), 2, 1692290862)
                        || text == MarketDataState.DecodeString(953091190, 6, 3)
                        || text == SymbolGridForm.DecodeString(5, 27, 580421505)
                        || text == TypeResolver.LookupString(null, 8, typeof(ContractEditor.SelectionState), 1566538763);
                    return isTrue == filter;
                default:
                    // Types not listed here, such as DateTime, pass the filter unchanged.
                    return true;
            }
        }

        /// <summary>
        /// Starts from the current filteredSymbols, so each rebuild narrows the existing list
        /// rather than a separate full set.
        /// </summary>
        void RebuildFilteredSymbols()
        {
            if (filteredSymbols == null) return;

            var source = filteredSymbols as IEnumerable<PreloadedSymbolData>;

            var columns = gridHost.DataGrid.PrimaryGrid.Columns;
            foreach (GridColumn columnItem in columns)
            {
                // Each column gets its own CategoryColumnFilter bound to it, and its Matches
                // methods supply the predicates added below.
                var filter = new CategoryColumnFilter();
                filter.Column = columnItem;
                if (filter.Column == null) continue;
                // Columns without a filter value, with filtering disabled, or without a
                // GenericColumnTag add no condition.
                if (filter.Column.FilterValue == null) continue;
                if (!filter.Column.IsFilteringEnabled) continue;
                var tag = filter.Column.Tag as beeUI.GenericColumnTag;
                if (tag == null) continue;
                // The tag's columnID picks the matching predicate. IDs not handled by the switch
                // fall to default and add no filter.
                var column = (SecuritiesColumns)tag.columnID;
                switch (column)
                {
                    case SecuritiesColumns.Symbol:
                        source = source.Where(filter.MatchesSymbol);
                        break;

                    case SecuritiesColumns.Name:
                        source = source.Where(filter.MatchesName);
                        break;

                    case SecuritiesColumns.ISIN:
                        source = source.Where(filter.MatchesIsin);
                        break;

                    case SecuritiesColumns.Expiry:
                        source = source.Where(filter.MatchesExpiry);
                        break;

                    case SecuritiesColumns.PointValue:
                        source = source.Where(filter.MatchesPointValue);
                        break;

                    case SecuritiesColumns.LotSize:
                        source = source.Where(filter.MatchesLotSize);
                        break;

                    case SecuritiesColumns.CategoryName:
                        source = source.Where(filter.MatchesCategory2);
                        break;

                    case SecuritiesColumns.MarketName:
                        source = source.Where(filter.MatchesMarketName);
                        break;

                    case SecuritiesColumns.SectorName:
                        source = source.Where(filter.MatchesSectorName);
                        break;

                    case SecuritiesColumns.CurrencyName:
                        source = source.Where(filter.MatchesCurrencyName);
                        break;

                    case SecuritiesColumns.TickName:
                        source = source.Where(filter.MatchesTickName);
                        break;

                    case SecuritiesColumns.Owner:
                        source = source.Where(filter.MatchesOwner);
                        break;

                    case SecuritiesColumns.CategoryId:
                        source = source.Where(filter.MatchesCategory);
                        break;

                    case SecuritiesColumns.MarketId:
                        source = source.Where(filter.MatchesMarketId);
                        break;

                    case SecuritiesColumns.SectorId:
                        source = source.Where(filter.MatchesSectorId);
                        break;

                    case SecuritiesColumns.CurrencyId:
                        source = source.Where(filter.MatchesCurrencyId);
                        break;

                    case SecuritiesColumns.TickId:
                        source = source.Where(filter.MatchesTickId);
                        break;

                    case SecuritiesColumns.HasOptions:
                        source = source.Where(filter.MatchesHasOptions);
                        break;

                    case SecuritiesColumns.UseBidAsk:
                        source = source.Where(filter.MatchesUseBidAsk);
                        break;

                    default:
                        break;
                }
            }

            // These panel-level conditions are applied after the column filters and narrow the
            // result further.
            if (isDisclaimerShown)
                source = source.Where(DelegateCache.Instance.HasOptionsFlag);
            if (selectedIndex >= 0)
                source = source.Where(MatchesCategory);
            if (categoryIds != null)
                source = source.Where(IsInCategoryList);
            if (filterCheckBox.Checked)
                source = source.Where(DelegateCache.Instance.IsRootOwner).ToList();

            // Materializing here reads the whole old list before the field is reassigned, so the
            // deferred query never enumerates the list it is replacing.
            filteredSymbols = source.ToList();
        }
    }
}
