/*
 * Narrows the grid's symbol list using the filters set on its columns and a few control-wide
 * switches. FilterSymbols walks the primary panel's columns and builds one ColumnFilterContext for
 * each column that has an enabled filter and a GenericColumnTag. For each such column it chains
 * that context's matcher for the column's ID onto a lazy LINQ query. Further predicates come from
 * filterEnabled, pendingRowCount, the host's SymbolFilter and the check box, and the whole chain
 * runs once when it is turned into a list and stored back in filteredSymbols. The static
 * MatchesDouble, MatchesDateTime and MatchesBoolean helpers each compare one cell value against a
 * typed filter, and each lets a null value pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BarChart;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace SymbolSelection
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Number filter: the value is converted to double, and if the AssemblyResolver check on
        /// that number returns true the row passes outright. Otherwise both numbers are formatted
        /// to text and matched with ContainsIgnoreCase, so the match is on text rather than on
        /// numeric equality.
        /// </summary>
        private static bool MatchesDouble(object value, double filter)
        {
            // A missing cell value never removes a row.
            if (value == null)
            {
                return true;
            }

            double number = SymbolSettingsControl.ConvertToDouble(value, 'Ƈ', 479);
            if (AssemblyResolver.HasValidPrice(number, 'ŧ', 355))
            {
                return true;
            }

            // The value is formatted with the culture from GetInvariantCulture and the filter with
            // CultureInfo.InvariantCulture, each using a format string from DecodeString.
            string valueText = number.ToString(LoginSettingsPanel.DecodeString(604231629, 6, 11L, 3L),
                SymbolSettingsControl.GetInvariantCulture(809, 882));
            string filterText = filter.ToString(LoginSettingsPanel.DecodeString(604231624, 3, 13L, 7L),
                CultureInfo.InvariantCulture);
            return ContainsIgnoreCase(valueText, filterText);
        }

        private static bool MatchesDateTime(object value, DateTime? filter)
        {
            if (value == null)
            {
                return true;
            }

            // This check comes after the null test, so a null value passes even with no filter,
            // while a non-null value with no filter never matches.
            if (!filter.HasValue)
            {
                return false;
            }

            DateTime date;
            // For real DateTime values, both sides go through GetDateValue and CompareDateTimes
            // decides. The local date is reused because GetDateValue takes its argument by ref,
            // which needs a variable rather than filter.Value.
            if (AssemblyResolver.GetTypeCodeOf(value.GetType(), 605, 570) == TypeCode.DateTime)
            {
                date = (DateTime)value;
                DateTime valueDate = LoginSettingsPanel.GetDateValue(ref date, 122, 14);
                date = filter.Value;
                return SymbolSettingsControl.CompareDateTimes(valueDate,
                    LoginSettingsPanel.GetDateValue(ref date, 960, 948), 770, 817);
            }

            // Any other type is compared as text: the filter date, formatted with the decoded
            // format, is matched against the value's text.
            string valueText = AssemblyResolver.ConvertToText(value, 245, 132);
            date = filter.Value;
            string filterText = date.ToString(LoginSettingsPanel.DecodeString(604231632, 6, 10L, 15L));
            return ContainsIgnoreCase(valueText, filterText);
        }

        private static bool MatchesBoolean(object value, bool filter)
        {
            if (value == null)
            {
                return true;
            }

            // The value's type code picks how it is read as a truth value before it is compared
            // with the filter.
            switch (AssemblyResolver.GetTypeCodeOf(value.GetType(), 698, 733))
            {
                case TypeCode.Boolean:
                    return (bool)value == filter;
                // Integer and char types count as true when nonzero: an int 5 with filter true
                // gives (5 != 0) == true, a match, while 0 with filter true fails.
                case TypeCode.Char:
                    return ((char)value != 0) == filter;
                case TypeCode.Byte:
                    return ((byte)value != 0) == filter;
                case TypeCode.Int16:
                    return ((short)value != 0) == filter;
                case TypeCode.UInt16:
                    return ((ushort)value != 0) == filter;
                case TypeCode.Int32:
                    return ((int)value != 0) == filter;
                case TypeCode.UInt32:
                    return ((uint)value != 0u) == filter;
                case TypeCode.Int64:
                    return ((long)value != 0L) == filter;
                case TypeCode.UInt64:
                    return ((ulong)value != 0ul) == filter;
                // Floating values count as true only when their magnitude exceeds the type's
                // Epsilon, so zero and values no larger than Epsilon read as false.
                case TypeCode.Single:
                    return (Math.Abs((float)value) > float.Epsilon) == filter;
                case TypeCode.Double:
                    return (Math.Abs((double)value) > double.Epsilon) == filter;
                case TypeCode.Decimal:
                    return LoginSettingsPanel.DecimalsDiffer((decimal)value, decimal.Zero, '˓', 753) == filter;
                // Strings pass through ConvertToText, TrimToText and GetDirectoryName, then read
                // as true only if they equal one of seven fixed texts with the case-sensitive ==
                // operator. Any other text reads as false.
                case TypeCode.String:
                    string text = SymbolSettingsControl.GetDirectoryName(
                        LoginSettingsPanel.TrimToText(AssemblyResolver.ConvertToText(value, 17, 96), 'Ϲ', 1019),
                        'ϸ', 925);
                    bool isTrue = text == LoginSettingsPanel.DecodeString(604231204, 5, 8L, 4L)
                                  || text == SymbolPickerWindow.GetString2(null, 0, 1427520185)
                                  || text == LoginSettingsPanel.DecodeString(604231202, 7, 4L, 15L)
                                  || text == SymbolPickerWindow.GetString2(null, 8, 1427520189)
                                  || text == LoginSettingsPanel.DecodeString(604231215, 6, 5L, 11L)
                                  || text == SymbolPickerWindow.GetString2(null, 3, 1427520178)
                                  || text == LoginSettingsPanel.DecodeString(604231226, 8, 14L, 12L);
                    return isTrue == filter;
                // Unlisted types, such as DateTime or arbitrary objects, never filter a row out.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Starts from the current filteredSymbols rather than a separate full list, so each call
        /// can only keep or drop rows already held.
        /// </summary>
        private void FilterSymbols()
        {

            // A null list means there is nothing to filter, and it is left unchanged.
            if (this.filteredSymbols == null)
            {

                return;
            }
            IEnumerable<PreloadedSymbolData> symbols = this.filteredSymbols;
            // The enumerator is driven by hand, and the finally block below disposes it the way
            // foreach would.
            IEnumerator columns = SymbolSettingsControl
                .GetPrimaryGridPanel(chartHost.SymbolGrid, 276, 353).Columns.GetEnumerator();
            try
            {
                while (columns.MoveNext())
                {
                    // A fresh context per column is required. Where keeps the context's method as
                    // a delegate and calls it only at ToList, so one shared context would make
                    // every earlier predicate test against the last column seen.
                    ColumnFilterContext context = new ColumnFilterContext();
                    context.Column = (GridColumn)columns.Current;
                    if (context.Column == null)
                    {
                        continue;
                    }

                    // Columns with no filter value, or with filtering disabled, add no predicate.
                    if (LoginSettingsPanel.GetColumnFilterValue(context.Column, 'ƻ', 511) == null)
                    {
                        continue;
                    }

                    if (!AssemblyResolver.IsFilterEnabled(context.Column, 'ˎ', 708))
                    {
                        continue;
                    }


                    // Only a GenericColumnTag carries the columnID that selects the matcher;
                    // columns tagged otherwise are skipped.
                    GenericColumnTag tag = context.Column.Tag as GenericColumnTag;
                    if (tag == null)
                    {
                        continue;
                    }

                    // Each case appends one predicate, and continue moves on to the next column;
                    // column IDs not listed add nothing. Because predicates are chained with
                    // Where, a row must pass every active column filter.
                    switch ((SecuritiesColumns)tag.columnID)
                    {
                        case SecuritiesColumns.SYMBOL:
                            symbols = symbols.Where(context.MatchesSymbol);
                            continue;

                        case SecuritiesColumns.NAME:
                            symbols = symbols.Where(context.MatchesName);
                            continue;

                        case SecuritiesColumns.ISIN:
                            symbols = symbols.Where(context.MatchesIsin);
                            continue;

                        case SecuritiesColumns.EXPIRY:
                            symbols = symbols.Where(context.MatchesExpiry);
                            continue;

                        case SecuritiesColumns.POINT_VALUE:
                            symbols = symbols.Where(context.MatchesPointValue);
                            continue;

                        case SecuritiesColumns.LOT_SIZE:
                            symbols = symbols.Where(context.MatchesLotSize);
                            continue;

                        case SecuritiesColumns.CATEGORY:
                            symbols = symbols.Where(context.MatchesCategoryName);
                            continue;

                        case SecuritiesColumns.MARKET:
                            symbols = symbols.Where(context.MatchesMarketName);
                            continue;

                        case SecuritiesColumns.SECTOR:
                            symbols = symbols.Where(context.MatchesSectorName);
                            continue;

                        case SecuritiesColumns.CURRENCY:
                            symbols = symbols.Where(context.MatchesCurrencyName);
                            continue;

                        case SecuritiesColumns.TICK:
                            symbols = symbols.Where(context.MatchesTickName);
                            continue;

                        case SecuritiesColumns.OWNER:
                            symbols = symbols.Where(context.MatchesOwner);
                            continue;

                        case SecuritiesColumns.CATEGORY_ID:
                            symbols = symbols.Where(context.MatchesCategoryId);
                            continue;

                        case SecuritiesColumns.MARKET_ID:
                            symbols = symbols.Where(context.MatchesMarketId);
                            continue;

                        case SecuritiesColumns.SECTOR_ID:
                            symbols = symbols.Where(context.MatchesSectorId);
                            continue;

                        case SecuritiesColumns.CURRENCY_ID:
                            symbols = symbols.Where(context.MatchesCurrencyId);
                            continue;

                        case SecuritiesColumns.TICK_ID:
                            symbols = symbols.Where(context.MatchesTickId);
                            continue;

                        case SecuritiesColumns.HAS_OPTIONS:
                            symbols = symbols.Where(context.MatchesHasOptions);
                            continue;

                        case SecuritiesColumns.USE_BIDASK:
                            symbols = symbols.Where(context.MatchesUseBidAsk);
                            continue;

                        case SecuritiesColumns.TOTAL_RETURN:
                            symbols = symbols.Where(context.MatchesTotalReturn);
                            continue;
                    }

                }
            }
            finally
            {
                // The pattern switch disposes the enumerator only when it implements IDisposable.
                switch (columns)
                {
                    case IDisposable disposable:
                        disposable.Dispose();
                        break;
                }
            }

            // The control-level predicates are also joined with Where, so a row must pass them in
            // addition to the column filters.
            if (this.filterEnabled)
            {
                symbols = symbols.Where(GridDelegates.Instance.GetHasOptions1);
            }
            if (this.pendingRowCount >= 0)
            {
                symbols = symbols.Where(MatchesSelectedCategory);
            }

            if (chartHost.SymbolFilter != null)
            {
                symbols = symbols.Where(IsKnownCategory);
            }

            // This ToList runs the whole chain built up to this point.
            if (filterCheckBox.Checked)
            {
                symbols = symbols.Where(GridDelegates.Instance.HasNoOwner).ToList();
            }

            // Materializing here makes every deferred predicate run now, against the current
            // column filters and settings, instead of whenever the list is next enumerated.
            this.filteredSymbols = symbols.ToList();



        }


    }
}
