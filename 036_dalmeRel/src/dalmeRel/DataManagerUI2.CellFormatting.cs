/*
 * Supplies the display text for cells of a SuperGrid watchlist and stops header clicks on some
 * columns. FormatCellValue reads the column's GenericColumnTag to choose a branch by column id.
 * The currency branches follow the row's RowTag to its symbol selection and look the currency up
 * in Connection.currencies. The numeric branches convert the cell value to double and format it
 * with the column's NumericFormat in invariant culture. A missing tag, selection or currency makes
 * the handler return or break without touching the cell.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using calneVo;
using lorreRia;
using DataFeed;
using SymbolManagerConnector;
using SymbolManagerConnector.beeApi;
using System.Globalization;
using SymbolManagerConnector.SymbolManagerData;
using System.Collections.Concurrent;


namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Handles the grid's formatted-value request for one cell. It writes either
        /// m.FormattedValue or, for the currency symbol columns, the cell's own Value.
        /// </summary>
        private void FormatCellValue(object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs m)
        {
            if (m.GridCell == null)
                return;

            if (m.GridCell.GridColumn == null)
                return;

            if (m.GridCell.GridRow == null)
                return;

            // Columns without a GenericColumnTag get no custom formatting.
            GenericColumnTag gct = m.GridCell.GridColumn.Tag as GenericColumnTag;

            if (gct == null)
                return;

            switch (gct.columnID)
            {
                // These columns fall through to break, so the grid keeps its default text for
                // them.
                case ColumnId.Country:
                case ColumnId.Industry:
                case ColumnId.Category:
                case ColumnId.Segment:
                case ColumnId.Type:
                case ColumnId.Half_Delta:
                case ColumnId.Exchange:
                case ColumnId.ISIN:
                case ColumnId.TickSize:
                    break;

                case ColumnId.CurrencySymbol:
                {
                    // The symbol is stored through CurrencyGridCell.Value, so cells of any other
                    // type are skipped.
                    CurrencyGridCell cgc = m.GridCell as CurrencyGridCell;

                    if (cgc == null)
                        return;

                    RowTag rt = (m.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow).Tag as RowTag;

                    if (rt == null)
                        return;

                    if (rt.ChartSelection==null)
                        return;

                    if (rt.ChartSelection.SymbolSelection== null)
                        return;

                    CurrencyDescription cd;

                    // The selection's code is first mapped from its ISO three-letter form to the
                    // key used by Connection.currencies. An unknown code leaves the cell
                    // unchanged.
                    if (Connection.currencies.TryGetValue(Connection.GetCurrencyCodeFromISO3LettersCode(rt.ChartSelection.SymbolSelection.CurrencyCode), out cd))
                        cgc.Value = (cd.Symbol as string);

                    break;
                }
                case ColumnId.OrderAmountCurrencySymbol:
                {
                    CurrencyGridCell cgc = m.GridCell as CurrencyGridCell;

                    if (cgc == null)
                        return;

                    RowTag rt = (m.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow).Tag as RowTag;

                    if (rt == null)
                        return;

                    if (rt.ChartSelection == null)
                        return;

                    if (rt.ChartSelection.SymbolSelection == null)
                        return;

                    CurrencyDescription cd;

                    // This branch keys the lookup directly by OrdersQuantityCurrencyID, with no
                    // ISO conversion.
                    if (Connection.currencies.TryGetValue(rt.ChartSelection.SymbolSelection.OrdersQuantityCurrencyID, out cd))
                        cgc.Value = (cd.Symbol as string);

                    break;
                }
                case ColumnId.OrderAmountCurrencyName:
                {
                    RowTag rt = (m.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow).Tag as RowTag;

                    if (rt == null)
                        return;

                    if (rt.ChartSelection == null)
                        return;

                    if (rt.ChartSelection.SymbolSelection == null)
                        return;

                    CurrencyDescription cd;

                    // The name goes only into FormattedValue, so the cell's stored value is never
                    // changed, and no CurrencyGridCell type check is needed.
                    if (Connection.currencies.TryGetValue(rt.ChartSelection.SymbolSelection.OrdersQuantityCurrencyID, out cd))
                        m.FormattedValue = cd.Name;

                    break;
                }
                case ColumnId.Quantity:
                case ColumnId.AveragePrice:
                case ColumnId.UpnL:
                case ColumnId.Equity:

                case ColumnId.OrderAmount:
                case ColumnId.TotalAmount:

                case ColumnId.ProfitLossBase:
                case ColumnId.ProfitLossQuote:
                {
                    // Quantity, price, amount and profit/loss columns all share one rule. A NaN
                    // result shows as blank text, and any other value uses the column's format
                    // string in invariant culture, so separators do not depend on the user's
                    // locale.
                    double v = Extensions.ConvertToDouble(m.GridCell.Value);

                    if (Double.IsNaN(v))
                        m.FormattedValue = String.Empty;
                    else
                        m.FormattedValue = v.ToString(gct.NumericFormat, System.Globalization.CultureInfo.InvariantCulture);

                    break;
                }
                case ColumnId.OrdersQuantity:
                {
                    double v = Extensions.ConvertToDouble(m.GridCell.Value);

                    if (Double.IsNaN(v))
                        m.FormattedValue = String.Empty;
                    else
                    {
                        // The row tag is read only for non-NaN values. A null tag returns with
                        // FormattedValue left unset.
                        RowTag rt = (m.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow).Tag as RowTag;

                        if (rt == null)
                            return;

                        int ndigs = rt.DecimalDigits;

                        // The appended optional digits number DecimalDigits plus one, with a
                        // minimum of two. For example, a format of "0." with DecimalDigits 3
                        // becomes "0.####", and with DecimalDigits 0 it becomes "0.##".
                        m.FormattedValue = v.ToString(gct.NumericFormat.Replace("#", "#") + new string('#', Math.Max(ndigs + 1, 2)), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Cancels header clicks on the Series and Trade columns and lets every other column keep
        /// the grid's default click handling.
        /// </summary>
        private void OnColumnHeaderClick(object sender, DevComponents.DotNetBar.SuperGrid.GridColumnHeaderClickEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridColumn == null)
                return;


            GenericColumnTag gct = e.GridColumn.Tag as GenericColumnTag;

            if (gct == null)
                return;

            switch (gct.columnID)
            {
                case ColumnId.Series:
                case ColumnId.Trade:

                    // Setting Cancel suppresses whatever the grid would normally do on a header
                    // click for these two columns.
                    e.Cancel = true;
                    break;
            }
        }
    }
}
