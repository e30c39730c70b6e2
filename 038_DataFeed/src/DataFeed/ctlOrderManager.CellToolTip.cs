/*
 * Supplies the order grid's cell tooltips and handles the order context-menu actions.
 * UpdateCellToolTip reads the order from the row's Tag and the column key from the column's
 * GenericColumnTag. It builds a text for that column and pushes it to both the grid's own tooltip
 * and loginControl's separate Tooltip. The status and cancel handlers take the order held in
 * selectedOrder and clear that field before any check. They act only if CanEdit allows it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using beeUI;
using DataFeed.Resources;
using DevComponents.DotNetBar.SuperGrid;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        #region Grid event handlers

        void UpdateCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            // Each missing piece (event args, cell, column, row, row order, order request or
            // column tag) returns without touching the event, so e.Cancel is set to false only
            // once all of them are present.
            if(e == null)
                return;
            if(e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
                return;

            SingleRealMarketOrder order;
            if((order = e.GridCell.GridRow.Tag as SingleRealMarketOrder) == null)
                return;
            if(order.Request == null)
                return;

            GenericColumnTag tag;
            if((tag = e.GridCell.GridColumn.Tag as GenericColumnTag) == null)
                return;

            e.Cancel = false;
            ColumnKey column = (ColumnKey) tag.columnID;

            // Starts from the tooltip the grid passed in. Unknown columns get an empty string,
            // RequestBrackets keeps the incoming text, and every other case overwrites it.
            string message = e.ToolTip;
            switch(column) {
                case ColumnKey.Status:
                    message = OrderStatusStringConverter.StatusToString(order.Status);
                    break;
                case ColumnKey.RequestSide:
                    message = OrderSideStringConverter.SideToString(order.RequestSide);
                    break;
                case ColumnKey.RequestSymbol:
                    message = order.SymbolName;
                    break;
                case ColumnKey.DataFeedSymbol:
                    message = order.DataFeedSymbol;
                    break;
                case ColumnKey.FilledPrice:
                    // A fill price is shown only once some quantity has filled; a zero fill
                    // (within Double.Epsilon) gives an empty tooltip instead of a zero price.
                    // Without a Symbol, the raw double is printed in invariant culture.
                    if(Math.Abs(order.FilledQuantity) > Double.Epsilon)
                        message = order.Symbol != null ? order.Symbol.GetPriceString(order.FilledPrice) : order.FilledPrice.ToString(CultureInfo.InvariantCulture);
                    else
                        message = String.Empty;
                    break;
                case ColumnKey.FilledTime:
                    // DateTime.MinValue marks an order with no fill time and gives an empty text.
                    // The format joins the current culture's short date pattern with a 24-hour
                    // time, so a pattern of M/d/yyyy becomes "M/d/yyyy HH:mm:ss".
                    message = order.FilledDateTime == DateTime.MinValue ? String.Empty : order.FilledDateTime.ToString(string.Format(CultureInfo.CurrentCulture, "{0} HH:mm:ss", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
                    break;
                case ColumnKey.RequestTime:
                    message = order.RequestDateTime.ToString(string.Format(CultureInfo.CurrentCulture, "{0} HH:mm:ss", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
                    break;
                case ColumnKey.RequestQuantity:
                    message = order.Request.Quantity.ToString(Resources.Formats.Integer, CultureInfo.InvariantCulture);
                    break;
                case ColumnKey.RequestQuantity2:
                    // Returns before e.ToolTip is assigned, so with no second-currency fill the
                    // grid keeps the tooltip it passed in, even though Cancel is already false.
                    if(!order.FilledQuantitySecondCurrency.HasValue)
                        return;
                    message = order.FilledQuantitySecondCurrency.Value.ToString(Resources.Formats.Integer, CultureInfo.InvariantCulture);
                    break;
                case ColumnKey.FilledQuantity:
                    message = order.FilledQuantity.ToString(Resources.Formats.Integer, CultureInfo.InvariantCulture);
                    break;
                case ColumnKey.RequestPrice:
                    // Null, NaN and infinite prices all yield an empty tooltip, so no "NaN" or
                    // "Infinity" text is formatted.
                    if(order.RequestPrice == null || Double.IsNaN(order.RequestPrice.Value) || Double.IsInfinity(order.RequestPrice.Value))
                        message = String.Empty;
                    else
                        message = order.Symbol != null ? order.Symbol.GetPriceString(order.RequestPrice.Value) : order.RequestPrice.Value.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColumnKey.RequestTrigger:
                    if(order.RequestTrigger == null || Double.IsNaN(order.RequestTrigger.Value) || Double.IsInfinity(order.RequestTrigger.Value))
                        message = String.Empty;
                    else
                        message = order.Symbol != null ? order.Symbol.GetPriceString(order.RequestTrigger.Value) : order.RequestTrigger.Value.ToString(CultureInfo.InvariantCulture);
                    break;
                case ColumnKey.RequestBrackets:
                    break;
                case ColumnKey.RequestBracketsPriceProfit: {
                    SingleRealMarketOrder ProfitOrder = order.BracketsTakeProfit as SingleRealMarketOrder;
                    if(ProfitOrder == null || ProfitOrder.Request == null) {
                        message = string.Empty;
                        break;
                    }
                    // Uses the bracket order's limit price and falls back to its stop price; NaN
                    // means neither is set. This case formats through GetHTMLPriceString, unlike
                    // the GetPriceString used for the request prices above.
                    double profitPrice = ProfitOrder.Request.LimitPrice ?? ProfitOrder.Request.StopPrice ?? Double.NaN;
                    if(Double.IsNaN(profitPrice))
                        message = string.Empty;
                    else if(order.Symbol != null)
                        message = order.Symbol.GetHTMLPriceString(profitPrice);
                    else
                        message = profitPrice.ToString(Format.Price, CultureInfo.InvariantCulture);
                    break;
                }
                case ColumnKey.RequestBracketPriceLoss: {
                    SingleRealMarketOrder LossOrder = order.BracketsStopLoss as SingleRealMarketOrder;
                    if(LossOrder == null || LossOrder.Request == null) {
                        message = string.Empty;
                        break;
                    }
                    // Same limit-then-stop fallback as the take-profit case, applied to the
                    // stop-loss bracket order.
                    double lossPrice = LossOrder.Request.LimitPrice ?? LossOrder.Request.StopPrice ?? Double.NaN;
                    if(Double.IsNaN(lossPrice))
                        message = string.Empty;
                    else if(order.Symbol != null)
                        message = order.Symbol.GetHTMLPriceString(lossPrice);
                    else
                        message = lossPrice.ToString(Format.Price, CultureInfo.InvariantCulture);
                    break;
                }
                default:
                    message = string.Empty;
                    break;
            }

            e.ToolTip = message;

            // Both tooltips are activated only when the text is non-empty, so an empty result
            // hides the tooltip instead of showing a blank box. ShowAlways lets the WinForms
            // ToolTip appear even when the form is not active.
            loginControl.Grid.PrimaryGrid.ShowToolTips = true;
            loginControl.Grid.ToolTip.Active = !string.IsNullOrEmpty(e.ToolTip);
            loginControl.Tooltip.SetToolTip(loginControl.Grid, e.ToolTip);
            loginControl.Tooltip.Active = loginControl.Grid.ToolTip.Active;
            loginControl.Tooltip.ShowAlways = true;
        }

        #endregion

        #region Private event handlers

        void OnStatusMenuItemClick(object sender, EventArgs e)
        {
            SingleRealMarketOrder singleOrder = this.selectedOrder;
            // Clearing the field before any check means a selection serves one menu click only,
            // even when this click is rejected.
            selectedOrder = null;

            if(!(singleOrder is SingleRealMarketOrder))
                return;
            if(!CanEdit(singleOrder))
                return;
            var newStatusItem = sender as ToolStripMenuItem;
            if(newStatusItem == null)
                return;
            // Each status menu item carries its OrderStatus value in Tag; the unboxing cast fails
            // if the Tag holds no OrderStatus.
            OrderStatus newStatus = (OrderStatus) newStatusItem.Tag;
            // The status is changed on the order first. Listeners are notified only when the order
            // has a data feed; otherwise the change stays local.
            singleOrder.Status = newStatus;
            IDataFeed dataFeed = singleOrder.DataFeed;
            if(!(dataFeed is IDataFeed))
                return;
            ctlBaseOrderManager.OnOrderStatusNotification(dataFeed, singleOrder);
        }

        void OnEditOrderClicked(object sender, EventArgs e)
        {
            EditSelectedOrder();
        }

        void OnCancelOrderClicked(object sender, EventArgs e)
        {
            SingleRealMarketOrder order = this.selectedOrder;
            // Same one-shot use of selectedOrder as the status handler; the order is cancelled
            // only after CanEdit approves it.
            selectedOrder = null;

            if(order == null)
                return;
            if(!CanEdit(order))
                return;
            CancelOrder(order);
        }

        #endregion
    }
}
