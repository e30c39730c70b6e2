/*
 * Supplies display text for the order grid and saves the column layout when it changes. FormatCell
 * handles the grid's formatted-value request. It reads the order stored in the row's Tag and the
 * column key stored in the column's Tag, then writes e.FormattedValue for that column. Missing
 * prices and missing fills are shown as an empty string or "N/A". Prices use the order symbol's
 * own formatting when a symbol exists and invariant-culture text when it does not.
 * OnColumnLayoutChanged writes the layout back to ColumnLayoutPath after every column change.
 */
using DataFeed.Properties;
using DataFeed.Resources;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DataFeed
{
	/// <summary>
	/// Summary description for ctlOrderManager.
	/// </summary>
	public partial class ctlOrderManager : ctlBaseOrderManager
	{
		#region OrderManager Members

		/// <summary>
		/// Leaves e.FormattedValue unchanged whenever the cell, row, column, order, request or
		/// column tag is missing, so the grid's default text stays in place.
		/// </summary>
		private void FormatCell(object sender, GridGetCellFormattedValueEventArgs e)
		{
            if (e != null)
            {
                // The "as" cast gives null for any other cell type, and the null check below then
                // skips formatting.
                var cell = (e.GridCell as GridCell);
                if (cell != null && cell.GridColumn != null && cell.GridRow != null)
                {
                    // Only rows tagged with a SingleRealMarketOrder that has a Request are
                    // formatted.
                    var rmo = cell.GridRow.Tag as SingleRealMarketOrder;
                    if (rmo == null || rmo.Request == null)
                        return;

                    var tag = cell.GridColumn.Tag as GenericColumnTag;
                    if (tag != null)
                    {
                        // The column ID is cast through int, so it must hold one of ColumnKey's
                        // numeric values.
                        ColumnKey columnId = (ColumnKey)(int)tag.columnID;
                        switch (columnId)
                        {
                            // ID and symbol cells keep the grid's default value.
                            case ColumnKey.ID:
                            case ColumnKey.OrderSymbol:
                                break;
                            case ColumnKey.RequestDateTime:
                                // The pattern puts month before day, so the fourth of March
                                // renders as "2024-03-04". Changing it changes what users read in
                                // this column.
                                e.FormattedValue = rmo.RequestDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                                break;
                            case ColumnKey.OrderSide:
                                e.FormattedValue = OrderSideStringConverter.SideToString(rmo.RequestSide);
                                break;
                            case ColumnKey.OrderStatus:
                                e.FormattedValue = OrderStatusStringConverter.StatusToString(rmo.Status);
                                break;
                            case ColumnKey.MarketOrderSize:
                                // "N4" with the invariant culture always uses a comma as group
                                // separator and a dot as decimal point, so 1234.5 becomes
                                // "1,234.5000" on any machine.
                                e.FormattedValue = rmo.Request.Quantity.ToString("N4", CultureInfo.InvariantCulture);
                                break;
                            case ColumnKey.TriggerPrice:
                                // A null, NaN or infinite trigger gives a blank cell instead of
                                // text such as "NaN" or "∞".
                                if (!rmo.RequestTrigger.HasValue || double.IsNaN(rmo.RequestTrigger.Value) || double.IsInfinity(rmo.RequestTrigger.Value))
                                    e.FormattedValue = string.Empty;
                                else if (rmo.Symbol != null)
                                    e.FormattedValue = rmo.Symbol.GetPriceString(rmo.RequestTrigger.Value);
                                else
                                    e.FormattedValue = rmo.RequestTrigger.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case ColumnKey.LimitPrice:
                                // Same rules as the trigger column, applied to the limit price.
                                if (!rmo.RequestPrice.HasValue || double.IsNaN(rmo.RequestPrice.Value) || double.IsInfinity(rmo.RequestPrice.Value))
                                    e.FormattedValue = string.Empty;
                                else if (rmo.Symbol != null)
                                    e.FormattedValue = rmo.Symbol.GetPriceString(rmo.RequestPrice.Value);
                                else
                                    e.FormattedValue = rmo.RequestPrice.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case ColumnKey.ProcessedOrderSize:
                                // double.Epsilon is the smallest positive double, so only zero (or
                                // ±Epsilon itself) blanks the cell. Any other fill, however small,
                                // is shown with four decimals.
                                if (Math.Abs(rmo.FilledQuantity) > double.Epsilon)
                                    e.FormattedValue = rmo.FilledQuantity.ToString("N4", CultureInfo.InvariantCulture);
                                else
                                    e.FormattedValue = string.Empty;
                               break;
                            case ColumnKey.FilledDateTime:
                                // DateTime.MinValue marks an order with no fill time, which is
                                // shown as "N/A".
                                if (rmo.FilledDateTime != DateTime.MinValue)
                                    e.FormattedValue = rmo.FilledDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                                else
                                    e.FormattedValue = "N/A";
                                break;
                            case ColumnKey.ProcessedLots:
                                // A null second-currency quantity gives "N/A" rather than an empty
                                // cell, unlike ProcessedOrderSize.
                                if (rmo.FilledQuantitySecondCurrency != null)
                                    e.FormattedValue = rmo.FilledQuantitySecondCurrency.Value.ToString("N4", CultureInfo.InvariantCulture);
                                else
                                    e.FormattedValue = "N/A";
                                break;
                            case ColumnKey.ProcessedOrderPrice:
                                // FilledPrice is formatted without a NaN or infinity check, unlike
                                // the request prices above.
                                if (rmo.Symbol != null)
                                    e.FormattedValue = rmo.Symbol.GetPriceString(rmo.FilledPrice);
                                else
                                    e.FormattedValue = rmo.FilledPrice.ToString(CultureInfo.InvariantCulture);
                                break;
                            case ColumnKey.TakeProfit:
                                {
                                    // The take-profit bracket's request supplies the price. A
                                    // missing bracket or request gives a blank cell.
                                    var tp = rmo.BracketsTakeProfit as SingleRealMarketOrder;
                                    if (tp == null || tp.Request == null)
                                    {
                                        e.FormattedValue = string.Empty;
                                        break;
                                    }
                                    // The limit price comes first, then the stop price, and NaN
                                    // when both are absent. With a null limit and a stop of 1.25,
                                    // the cell shows 1.25. With both null, the cell is empty.
                                    double price = tp.Request.LimitPrice ?? tp.Request.StopPrice ?? double.NaN;
                                    if (double.IsNaN(price))
                                        e.FormattedValue = string.Empty;
                                    else if (rmo.Symbol != null)
                                        e.FormattedValue = rmo.Symbol.GetHTMLPriceString(price);
                                    else
                                        e.FormattedValue = price.ToString("F6", CultureInfo.InvariantCulture);
                                    break;
                                }
                            case ColumnKey.SL:
                                {
                                    // Mirrors the take-profit column, using the stop-loss bracket.
                                    var sl = rmo.BracketsStopLoss as SingleRealMarketOrder;
                                    if (sl == null || sl.Request == null)
                                    {
                                        e.FormattedValue = string.Empty;
                                        break;
                                    }
                                    double price = sl.Request.LimitPrice ?? sl.Request.StopPrice ?? double.NaN;
                                    if (double.IsNaN(price))
                                        e.FormattedValue = string.Empty;
                                    else if (rmo.Symbol != null)
                                        e.FormattedValue = rmo.Symbol.GetHTMLPriceString(price);
                                    else
                                        e.FormattedValue = price.ToString("F6", CultureInfo.InvariantCulture);
                                    break;
                                }
                            default:
                                // Any other column key shows the request's order amount string,
                                // called with zero for both numeric arguments and false.
                                e.FormattedValue = rmo.Request?.GetOrderAmountString(out _, 0d, 0d, false);
                                break;
                        }
                    }
                }
            }
        }

		#endregion
        private void OnColumnLayoutChanged(object sender, GridColumnEventArgs e)
        {
            // Saves on each layout change, so reordering or resizing several columns causes one
            // write per event.
            SaveColumnLayout(ColumnLayoutPath);
        }
    }
}
