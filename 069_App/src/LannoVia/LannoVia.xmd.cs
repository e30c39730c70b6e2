/*
 * Order-entry helpers for a data feed. They write an order type and its price onto an order
 * request, build a short text label for the type of a request or stored order, and cancel a stored
 * order over HTTP. Cancelling runs through guard checks, then marks the order PendingCancel, sends
 * the request with SuspendMessages raised, and finally cancels every child order recursively.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using SymbolManagerConnector;
using beeNetwork;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Only the price field that matches OrderType is kept and the other is cleared, so a
        /// request never carries both a limit and a stop price; any type other than LIMIT or STOP
        /// clears both.
        /// </summary>
        public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
            if (Request == null)
                return;
            switch (OrderType)
            {
                case OrderType.LIMIT:
                    Request.LimitPrice = OrderPrice;
                    Request.StopPrice = null;
                    break;

                case OrderType.STOP:
                    Request.StopPrice = OrderPrice;
                    Request.LimitPrice = null;
                    break;

                default:
                    Request.StopPrice = null;
                    Request.LimitPrice = null;
                    break;
            }
            Request.GenericOrderType = OrderType;
        }

        public string GetOrderType(OrderRequest Request)
        {
            // A null request yields an empty label rather than an exception.
            if (Request == null)
                return string.Empty;
            StringBuilder GenericOrderType = new StringBuilder();
            // Stop price takes precedence over limit price. A null price compares as false, so
            // StopPrice null with LimitPrice 1.5 gives "LMT ", and with both null it gives "MKT".
            if (Request.StopPrice > 0)
                GenericOrderType.Append("STP ");
            else if (Request.LimitPrice > 0)
                GenericOrderType.Append("LMT ");
            else
                GenericOrderType.Append("MKT");
            if (Request.Brackets != null)
            {
                // In Amount mode both bracket legs are shown as currency amounts, using the
                // currency symbol of the request when the connection knows it and an empty symbol
                // otherwise.
                if (Request.Brackets.Mode == BracketMode.Amount)
                {
                    string tick = string.Empty;
                    CurrencyDescription Currency = null;
                    int CurrencyID = Request.GetCurrencyID();
                    if (Connection.currencies.TryGetValue(CurrencyID, out Currency) && Currency != null)
                        tick = Currency.Symbol;
                    GenericOrderType.Append(" STP" + OrderEntryForm.FormatCurrency(Request.Brackets.StopLoss, tick));
                    GenericOrderType.Append(" PROFIT" + OrderEntryForm.FormatCurrency(Request.Brackets.TakeProfit, tick));
                }
                else
                {
                    // Any other mode prints both legs as raw numbers with the invariant culture,
                    // so the label does not change with the user's locale.
                    GenericOrderType.Append(" TRAILING").Append(Request.Brackets.StopLoss.ToString(DoubleNoScaleFormat, CultureInfo.InvariantCulture));
                    GenericOrderType.Append(" TRAILING").Append(Request.Brackets.TakeProfit.ToString(DoubleNoScaleFormat, CultureInfo.InvariantCulture));
                }
            }
            return GenericOrderType.ToString();

        }

        public string GetOrderType(System.Guid OrderID)
        {
            SingleRealMarketOrder Order = null;
            // A missing ID and an order stored under a different subclass both give null here, and
            // both return an empty label.
            Order = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;
            if (Order == null)
                return string.Empty;
            else if (Order.Request != null)
                return GetOrderType(Order.Request);
            else
                return string.Empty;
        }

        public bool CancelOrder(System.Guid OrderID, out string Error)
        {
            Error = string.Empty;
            bool Result = true;
            // Paper-trading-only builds refuse every cancel before the order is even looked up.
            if (Properties.Resources.IsPaperTradingOnly())
            {
                Error = OrderEntryForm.GetPaperTradingMessage();
                Logger.DFIWBank.Error(Error);
                return false;
            }
            SingleRealMarketOrder Order = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;
            if (Order == null)
            {
                Error = "Order not found";
                Logger.DFIWBank.Error("CancelOrder; order not found");
                return false;
            }
            Logger.DFIWBank.Info("CancelOrder; Order = " + Order.ToString());
            if (!Order.IsPending)
            {
                Error = "Order cannot be cancelled";
                Logger.DFIWBank.Error("CancelOrder; order is not pending");
                return false;
            }
            // This rejects a second cancel while one is already in flight.
            if (Order.Status == OrderStatus.PendingCancel)
            {
                Error = "Order is already being cancelled";
                Logger.DFIWBank.Error("CancelOrder; " + Error);
                return false;
            }
            //Change First order status to Cancelling
            Order.Status = OrderStatus.PendingCancel;
            if (Order.BracketOrderType != BracketOrderType.None)
            {
                if (Order.Status == OrderStatus.New)
                {
                    Logger.DFIWBank.Info("CancelOrder; order not sent yet, OrderID = " + Order.ID.ToString());
                    Order.Status = OrderStatus.Cancelled;
                    FireOrderStatusNotification(this, Order);
                    return true;
                }
                // A bracket order with no broker token, empty or "0", has nothing to cancel
                // remotely and is reported as a success.
                if (string.IsNullOrEmpty(Order.OrderID) || Order.OrderID == "0")
                {
                    Error = string.Empty;
                    Logger.DFIWBank.Info("CancelOrder; order has no token");
                    return true;
                }
            }
            if (!Order.IsPending)
            {
                Error = string.Empty;
                Logger.DFIWBank.Info("CancelOrder; order is not pending, OrderID = " + Order.ID.ToString());
                return true;
            }
            // Futures go to the derivatives path and all other security types to the securities
            // path.
            string Url = String.Format(Endpoint_cancel, Order.Symbol.SecurityType == "FUT" ? "derivatives" : "securities", Order.OrderID, "cancel", m_LoginControl.GetIP());
            Logger.DFIWBank.Info("CancelOrder; URL = " + Url);
            string Result_code = string.Empty;
            // Reset in the finally block, so the flag is cleared even when the request throws.
            SuspendMessages.Value = true;
            try
            {
                Exception RequestError;
                bool Success = beeNetwork.HTTPClient.Get(Url, out Result_code, out RequestError, 2, 0, "application/json", "utf-8");
                Logger.DFIWBank.Info("CancelOrder; Result_code = " + Result_code);
                if (Success)
                {
                    // Each known success marker is rewritten to ORDERDELETED. Because the next
                    // check is an exact equality, the cancel counts as done only when the whole
                    // response is made of those markers.
                    Result_code = Result_code.Replace(Resources.Decoder.endPointResultSuccessWithLogInfo, "ORDERDELETED").Replace(Resources.Decoder.endPointResultSuccess, "ORDERDELETED");
                }
                else if (RequestError != null)
                {
                    Logger.DFIWBank.Error("CancelOrder", RequestError);
                    // A transport error's message becomes the text returned to the caller.
                    Result_code = RequestError.Message;
                }
                else
                {
                    Result_code = String.Empty;
                }
                Result = Result_code == "ORDERDELETED";
                Error = Result ? string.Empty : Result_code;
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error("CancelOrder ", ex);
                Error = ex.Message;
                Result = false;
            }
            finally
            {
                SuspendMessages.Value = false;
            }
            #region Get_children
            if (Order.Childs != null)
            {
                // Looping over a copy keeps the loop intact if the recursive calls change
                // Order.Childs. Children are cancelled whatever the parent's result was, and their
                // errors are dropped.
                List<RealMarketOrder> Children = new List<RealMarketOrder>(Order.Childs);
                foreach (var item in Children)
                {
                    var Errorchild = string.Empty;
                    CancelOrder(item.ID, out Errorchild);
                }
            }
            #endregion
            // The result reflects only this order's own cancel request, never its children's.
            return Result;
        }
    }
}
