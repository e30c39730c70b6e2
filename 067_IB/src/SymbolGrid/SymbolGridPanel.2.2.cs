/*
 * Narrows the grid's symbol list to the rows that pass every active filter. ApplyColumnFilters
 * starts from the current filteredSymbols, so repeated calls narrow the previous result further.
 * It chains one lazy Where predicate per filtered column, then adds panel-level conditions from
 * the collapsed state, the selected row, the category set and the auto-refresh checkbox. The whole
 * chain is evaluated once when it is turned into a list and stored back. The static Match helpers
 * compare a column's filter value with a number, date or boolean, and a null filter value always
 * counts as a match.
 */
namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
        private static bool MatchesDoubleValue(object filterValue, double value)
        {
            if(filterValue == null)
                return true;
            double number = System.Convert.ToDouble(filterValue);
            // A NaN filter value is treated like an empty filter, so every row passes.
            if(double.IsNaN(number))
                return true;
            // Both numbers are formatted with the invariant culture so the decimal separator is
            // the same on both sides before the texts are passed to ObjectContainsText.
            string text = number.ToString(ContractReaders.Ⴐ(5, 1114228203, 21, null), System.Globalization.CultureInfo.InvariantCulture);
            string valueText = value.ToString(ContractReaders.Ⴐ(4, 1114228202, 28, null), System.Globalization.CultureInfo.InvariantCulture);
            return ObjectContainsText(text, valueText);
        }
        private static bool MatchesDateValue(object filterValue, System.Nullable<System.DateTime> value)
        {
            if(filterValue == null)
                return true;
            // A filter is set but the row has no date, so the row is excluded.
            if(!value.HasValue)
                return false;
            // A real DateTime filter compares calendar days only. A filter at 09:30 and a value at
            // 17:00 on the same day match.
            if(System.Type.GetTypeCode(filterValue.GetType()) == System.TypeCode.DateTime)
                return ((System.DateTime)filterValue).Date == value.Value.Date;
            // Any other filter type is compared as text against the row's date, formatted with a
            // decoded format string.
            string text = filterValue.ToString();
            string valueText = value.Value.ToString(SymbolGridWindow.DecodeString(1812927886, 5, 3));
            return ObjectContainsText(text, valueText);
        }
        private static bool MatchesTypedValue(object filterValue, bool value)
        {
            if(filterValue == null)
                return true;
            switch (System.Type.GetTypeCode(filterValue.GetType()))
            {
                case System.TypeCode.Boolean:
                    return (bool)filterValue == value;
                case System.TypeCode.Char:
                    // For numeric filter types, any nonzero value means true. For example, an int
                    // filter of 5 matches rows whose value is true, and 0 matches rows whose value
                    // is false.
                    return ((char)filterValue != 0) == value;
                case System.TypeCode.Byte:
                    return ((byte)filterValue != 0) == value;
                case System.TypeCode.Int16:
                    return ((short)filterValue != 0) == value;
                case System.TypeCode.UInt16:
                    return ((ushort)filterValue != 0) == value;
                case System.TypeCode.Int32:
                    return ((int)filterValue != 0) == value;
                case System.TypeCode.UInt32:
                    return ((uint)filterValue != 0u) == value;
                case System.TypeCode.Int64:
                    return ((long)filterValue != 0L) == value;
                case System.TypeCode.UInt64:
                    return ((ulong)filterValue != 0ul) == value;
                case System.TypeCode.Single:
                    // Floating values count as true only when their magnitude exceeds Epsilon.
                    // Zero, and NaN because the comparison with NaN is false, count as false.
                    return (System.Math.Abs((float)filterValue) > float.Epsilon) == value;
                case System.TypeCode.Double:
                    return (System.Math.Abs((double)filterValue) > double.Epsilon) == value;
                case System.TypeCode.Decimal:
                    return ((decimal)filterValue != decimal.Zero) == value;
                case System.TypeCode.String:
                    // The filter text is trimmed and lowercased, so case and surrounding spaces
                    // don't affect the comparison with the decoded strings below.
                    string text = filterValue.ToString().Trim().ToLower();
                    // If the text equals any of the seven decoded strings it means true. Any other
                    // text means false, so unrecognised text matches only rows whose value is
                    // false.
                    bool isTrue = text == StringDecoder.DecryptString('¥', 399805243, null, 3)
                        || text == SerializationHelper.DecryptString(null, 1, 83101399)
                        || text == ContractReaders.Ⴐ(4, 1114228189, 29, null)
                        || text == IB.ctlBookSettings.Ⴅ(6, 1355201906, null, 6L)
                        || text == IB.SerializationSupport.Ⴓ(11L, 4, 2143622538, null)
                        || text == BookSettingsPanel.DecodeText(5, 1855320840, null)
                        || text == IB.Resources.IB.Ⴗ(5, 1373077758, null, null);
                    return isTrue == value;
                default:
                    // Filter values of other types, such as DateTime or Object, don't restrict the
                    // rows.
                    return true;
            }
        }
        private void ApplyColumnFilters()
        {
            // There is nothing to narrow until a symbol list has been loaded.
            if(this.filteredSymbols == null)
                return;
            System.Collections.Generic.IEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> symbols = this.filteredSymbols;
            foreach(DevComponents.DotNetBar.SuperGrid.GridColumn column in this.symbolGrid.PrimaryGrid.Columns)
            {
                // Each column gets its own ColumnFilter bound to it, and that instance's method
                // becomes the Where predicate. Predicates don't run until the list is built at the
                // end.
                ColumnFilter filter = new ColumnFilter();
                filter.Column = column;
                // The cast to object makes this a plain reference null check, even if the column
                // type overloads ==.
                if((object)filter.Column == null)
                    continue;
                // Columns without a filter value, with filtering turned off or without a
                // GenericColumnTag add no predicate.
                if(filter.Column.FilterValue == null)
                    continue;
                if(!filter.Column.IsFilteringEnabled)
                    continue;
                beeUI.GenericColumnTag columnTag = filter.Column.Tag as beeUI.GenericColumnTag;
                if(columnTag == null)
                    continue;
                // The tag's columnID chooses the predicate. IDs not listed below add no filter for
                // that column.
                switch ((SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)columnTag.columnID)
                {
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Symbol:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterSymbol);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Name:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterName);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.ISIN:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterIsin);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Expiry:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterExpiry);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.PointValue:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterPointValue);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.LotSize:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterLotSize);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Category:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterCategoryName);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Market:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterMarketName);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Sector:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterSectorName);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Currency:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterCurrencyName);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Tick:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterTickName);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Owner:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterOwner);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CategoryID:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterCategoryId);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MarketID:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterMarketId);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SectorID:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterSectorId);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CurrencyID:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterCurrencyId);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TickID:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterTickId);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Options:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterOptions);
                        break;
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.UseBidAsk:
                        symbols = System.Linq.Enumerable.Where(symbols, filter.FilterUseBidAsk);
                        break;
                }
            }
            // While controlSet is collapsed, only rows accepted by SelectHasOptions are kept.
            if(this.controlSet.IsCollapsed)
                symbols = System.Linq.Enumerable.Where(symbols, GridDelegateCache.Instance.SelectHasOptions);
            // A selected row (index 0 or more) restricts the result to rows accepted by
            // MatchesCategory. A negative index skips this step.
            if(this.selectedRow >= 0)
                symbols = System.Linq.Enumerable.Where(symbols, this.MatchesCategory);
            // When a category id set is present, only rows accepted by IsCategoryIncluded are
            // kept.
            if(this.categoryIds != null)
                symbols = System.Linq.Enumerable.Where(symbols, this.IsCategoryIncluded);
            // With the auto-refresh box checked, the chain is evaluated here with the
            // IsOwnerNegative predicate added.
            if(this.autoRefreshCheckBox.Checked)
                symbols = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(symbols, GridDelegateCache.Instance.IsOwnerNegative));
            // The chain is built into a new list and replaces filteredSymbols, so later calls
            // start from this narrowed result.
            this.filteredSymbols = System.Linq.Enumerable.ToList(symbols);
        }
    }
}
