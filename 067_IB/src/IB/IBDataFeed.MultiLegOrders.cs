/*
 * Places, edits and describes multi-leg (combo) orders for the IB data feed. SendPreparedOrder
 * checks the request and the locally tracked order, asks the user to confirm non-guaranteed
 * combos, builds the contract and order, and picks a numeric order ID. It records that ID in
 * m_orderMap and m_orderRequests, then queues the placement on m_clientSender. EditOrder shows an
 * edit dialog on the calling thread, then runs the edit on a background task. ModifyOrder and
 * SetOrderPrice pass straight through to internal helpers.
 */
using IB.Resources;
using Newtonsoft.Json;
using IBApi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using calneVo;
using DataFeed;
using OrderEntry;
using System.Web;
using beeSettings;
using beeNetwork;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        private const int NO_ITEMS_INTERVAL = 250;              // Interval to process cached bars & apply to historical datafeed
        private const int MAX_REALTIME_CONNECTIONS = 200;       // Max alowed simultaneous real-time connections  

        /// <summary>
        /// SendPreparedOrder reads this once into a local and treats null as not connected.
        /// </summary>
        private RequestDispatcher m_clientSender;               // Client message sender

        /// <summary>
        /// Send prepared order
        /// </summary>
        /// <param name="Request">Order request</param>
        /// <param name="OrderID">Our order ID</param>
        /// <param name="Error">Error output</param>
        /// <returns></returns>
        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
        {
            Error = string.Empty;
            if (Request == null)
            {
                Error = Properties.Resources.Request_parameter_is_null;
                Logger.DFIB.ErrorFormat(Properties.Resources.SendOrder, Error);
                return false;
            }
            // The tracked order must exist and be a SingleRealMarketOrder; a null lookup result or
            // any other type fails here. Failures before this point return without touching the
            // order's status.
            if (!(RealMarketOrder.GetByID(OrderID) is SingleRealMarketOrder msgObj))
            {
                Error = Properties.Resources.UnableToLocateOrder;
                Logger.DFIB.Error(Error);
                return false;
            }
            // From here on, paper-trading, user-declined and not-connected failures mark the order
            // NoExec with a rejection reason. Of these, only the declined path fires a status
            // notification.
            if (IsPaperTradingOnly())
            {
                Error = Properties.Resources.PaperTradingOnly;
                Logger.DFIB.Error(Error);
                msgObj.RejectedReason = Error;
                msgObj.Status = OrderStatus.NoExec;
                return false;
            }
            if (Request.MultiLeg == null)
            {
                Error = Properties.Resources.MultiLeg_parameter_is_null;
                Logger.DFIB.ErrorFormat(Properties.Resources.SendOrder, Error);
                return false;
            }
            // Guaranteed combos skip the prompt through short-circuit evaluation. For others, the
            // order goes ahead only when the dialog returns 100; any other button or closing the
            // dialog rejects it.
            if (!Request.MultiLeg.Guaranteed &&
                beeUI.beeDialogs.ShowTaskDialog(
                    ResourceBatch.LocalizedText33,
                    ResourceBatch.LocalizedText31,
                    new[] { ResourceBatch.LocalizedText35, ResourceBatch.LocalizedText32 },
                    null,
                    ResourceBatch.LocalizedText30,
                    Properties.Resources.NonGuaranteedComboFooter,
                    false,
                    Properties.Resources.NonGuaranteedComboKey) != 100)
            {
                Error = ResourceBatch.LocalizedText34;
                msgObj.RejectedReason = Error;
                msgObj.Status = OrderStatus.NoExec;
                FireOrderStatusNotification(this, msgObj);
                return false;
            }
            // Both the IB contract and the IB order are built before any ID is assigned, so a
            // build failure leaves the order maps untouched.
            var contractReq = GetMultiLegContract(Request.MultiLeg);
            if (contractReq == null)
            {
                Error = Properties.Resources.MultiLeg_parameter_is_null;
                Logger.DFIB.ErrorFormat(Properties.Resources.SendOrder, Error);
                return false;
            }
            var orderReq = GetOrder(Request);
            if (orderReq == null)
            {
                Error = Properties.Resources.UnableToRetrieveOrderRequest;
                Logger.DFIB.Error(Error);
                return false;
            }
            var paramsObj = msgObj.BrokerParameters;
            // A null BrokerParameters and an empty account both fail this check.
            if (string.IsNullOrEmpty(paramsObj?.Account))
            {
                Error = Properties.Resources.InvalidTradingGroup;
                Logger.DFIB.ErrorFormat(Properties.Resources.SendOrder, Error, OrderID.ToString());
                return false;
            }

            int orderId = 0;
            // Reuses a numeric ID already stored on the order, taken from its first
            // space-separated token. For example, "1234 x" gives 1234, while an empty or
            // non-numeric token leaves orderId at 0.
            string[] parts = msgObj.OrderID.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts != null && parts.Length > 0)
                int.TryParse(parts[0].Trim(), out orderId);

            // Interlocked.Increment returns the new value, so subtracting one hands out the old
            // counter. For example, a counter of 57 gives ID 57 and leaves the counter at 58, and
            // concurrent callers never get the same ID.
            if (orderId < 1)
                orderId = System.Threading.Interlocked.Increment(ref m_OrderID) - 1;

            // The order's ID is overwritten with the plain number, so later lookups by IB order ID
            // find it through m_orderMap and m_orderRequests.
            msgObj.OrderID = orderId.ToString();
            m_orderMap.TryAdd(orderId, msgObj);
            m_orderRequests.TryAdd(orderId, Request);

            Logger.DFIB.Info(
                $"Sending {orderId:N0}|{Request.MultiLeg.Identifier}|{OrderToString(orderReq)}" +
                $"|{ContractToString(contractReq, false, true)}");

            Error = string.Empty;
            // These request values are stored before the status notification below, so listeners
            // see the requested side, quantity and prices.
            msgObj.RequestDateTime = DateTime.Now;
            msgObj.RequestSide = Request.Side;
            msgObj.RequestQuantity = Request.Quantity;
            msgObj.RequestPrice = Request.LimitPrice;
            msgObj.RequestTrigger = Request.StopPrice;

            // The field is copied once so that the null check and the enqueue use the same
            // instance, even if the field is reset concurrently.
            var clientSender = m_clientSender;
            if (clientSender == null)
            {
                Error = "Not connected";
                Logger.DFIB.ErrorFormat(Properties.Resources.SendOrder, Error);
                msgObj.RejectedReason = Error;
                msgObj.Status = OrderStatus.NoExec;
                return false;
            }
            // The placement is only queued here; a true return means it was queued, not that the
            // broker accepted it.
            clientSender.EnqueuePlaceOrder(orderId, contractReq, orderReq);

            FireOrderStatusNotification(this, msgObj);
            // Smart-move and bracket handling start only after the placement is queued and
            // listeners have been notified.
            msgObj.StartSmartMove();
            msgObj.StartBrackets();

            return true;
        }

        /// <summary>
        /// Modify existing order
        /// </summary>
        /// <param name="PreviousOrderID">Previous order ID</param>
        /// <param name="Request">Modified order request</param>
        /// <param name="OrderID">New order ID</param>
        /// <param name="Error">Error output</param>
        /// <returns></returns>
        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            // Synchronous variant; the new order's Guid comes back through OrderID.
            return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
        }

        /// <summary>
        /// Set our prices and convert them to Integer prices
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
            INT_SetOrderPrice(Request, Price, OrderPrice, OrderType);
        }

        /// <summary>
        /// Return order type by request
        /// </summary>
        /// <param name="Request">Order request</param>
        /// <returns>Order type description</returns>
        public string GetOrderType(MultiLegOrderRequest Request)
        {
            // A null request or a missing MultiLeg yields an empty description rather than an
            // exception.
            if (Request == null)
                return string.Empty;

            if (Request.MultiLeg == null)
                return string.Empty;

            var orderType = new StringBuilder();
            orderType.Append(Request.BrokerOrderType);

            if (!Request.HasBrackets)
                return orderType.ToString();

            // In Quote mode the bracket distances go through ToStringInt with a currency symbol.
            // Otherwise they are printed as plain numbers.
            if (Request.Brackets.Mode == BracketMode.Quote)
            {
                string firstSecType = string.Empty;
                // Takes the symbol of the first leg whose currency ID is known and whose
                // description is non-null. If no leg qualifies, the symbol stays empty.
                foreach (var symbolMarket in Request.MultiLeg)
                {
                    int currencyID = symbolMarket.Key.CurrencyID;

                    SymbolManagerConnector.CurrencyDescription currency;
                    if (SymbolManagerConnector.Connection.currencies.TryGetValue(currencyID, out currency))
                    {
                        if (currency != null)
                        {
                            firstSecType = currency.Symbol;
                            break;
                        }
                    }
                }

                orderType
                    .Append(",SL[")
                    .Append(Request.Brackets.StopLoss.ToStringInt(firstSecType))
                    .Append("],TP[")
                    .Append(Request.Brackets.TakeProfit.ToStringInt(firstSecType));
            }
            else
            {
                // "0.#####" keeps up to five decimals with invariant culture, so 1.234567 prints
                // as "1.23457" and 2.0 prints as "2".
                orderType
                    .Append(",SL[")
                    .Append(Request.Brackets.StopLoss.ToString("0.#####", CultureInfo.InvariantCulture))
                    .Append("],TP[")
                    .Append(Request.Brackets.TakeProfit.ToString("0.#####", CultureInfo.InvariantCulture));
            }
            return orderType.ToString();
        }

        /// <summary>
        /// Edit an existing open order
        /// </summary>
        /// <param name="PreviousOrderID">Previous order ID to be edited</param>
        /// <param name="OnComplete">On order request completed callback method</param>
        /// <returns></returns>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            // This object carries the state and callback for one edit between the UI thread and
            // the background task. Its result fields start as failure values, so every early exit
            // reports false, a null request and Guid.Empty.
            var editContext = new DurationFormatter();
            editContext.Owner = this;
            editContext.PreviousOrderID = PreviousOrderID;
            editContext.OnComplete = OnComplete;

            editContext.Result = false;
            editContext.Request = null;
            editContext.OrderID = Guid.Empty;
            editContext.Error = string.Empty;

            // Every failure path invokes OnComplete before returning false, so callers can rely on
            // the callback alone.
            if (IsPaperTradingOnly())
            {
                editContext.Error = Properties.Resources.PaperTradingOnly;
                Logger.DFIB.Error(editContext.Error);
                editContext.OnComplete?.Invoke(editContext.Result, editContext.Request, editContext.OrderID, editContext.Error);
                return false;
            }

            // The order to edit must be tracked as a SingleRealMarketOrder carrying a
            // MultiLegOrderRequest.
            if (!(RealMarketOrder.GetByID(editContext.PreviousOrderID) is SingleRealMarketOrder exitingOrderObj))
            {
                editContext.Error = Properties.Resources.OrderIDNotFound;
                editContext.OnComplete?.Invoke(editContext.Result, editContext.Request, editContext.OrderID, editContext.Error);
                return false;
            }

            if (!(exitingOrderObj.Request is MultiLegOrderRequest requestObj))
            {
                editContext.Error = Properties.Resources.OrderRequestNotFound;
                editContext.OnComplete?.Invoke(editContext.Result, editContext.Request, editContext.OrderID, editContext.Error);
                return false;
            }

            using (var form = new FrmGenericEditOrder(requestObj, this))
            {
                // A cancelled dialog reports false with an empty error string.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    editContext.OnComplete?.Invoke(editContext.Result, editContext.Request, editContext.OrderID, editContext.Error);
                    return false;
                }

                // This is re-checked after the modal dialog closes, because the order may have
                // filled or been cancelled while the user was editing.
                if (!exitingOrderObj.IsPending)
                {
                    editContext.OnComplete?.Invoke(editContext.Result, editContext.Request, editContext.OrderID, editContext.Error);
                    return false;
                }

                // If the form's result is not a MultiLegOrderRequest, Request stays null and the
                // callback below reports failure.
                editContext.Request = form.Result as MultiLegOrderRequest;
            }

            if (editContext.Request != null)
            {
                // The edit runs on the thread pool and RaiseComplete runs once it finishes. A true
                // return here only means the edit was started.
                Task.Run(editContext.ExecuteEdit)
                    .ContinueWith(editContext.RaiseComplete);
                return true;
            }

            editContext.OnComplete?.Invoke(editContext.Result, editContext.Request, editContext.OrderID, editContext.Error);
            return false;
        }
    }
}
