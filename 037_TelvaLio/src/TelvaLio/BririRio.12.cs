/*
 * Cancels and edits live broker orders for this data feed. CancelOrder runs a chain of guards:
 * paper-trading mode, order lookup, request and broker parameters, cancelled status and open
 * state. Each failing guard sets Error, logs it and returns false. After the guards, CancelOrder
 * marks the order cancelled and sends an HTTP DELETE, restoring the earlier status unless the
 * reply lists the order. Once the cancel is confirmed it cancels each child order recursively.
 * EditOrder runs similar guards and shows a modal edit form. It then hands the edited request to
 * an EditContext, which applies the change on a background task and reports through the caller's
 * callback.
 */
using DataFeed;
using zalneBex;
using Newtonsoft.Json;
using OrderEntry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Returns true only when the reply parses and contains an order matching
        /// context.MatchesOrderNumber. On success Error stays string.Empty.
        /// </summary>
        public bool CancelOrder(Guid OrderID, out string Error)
        {
            OrderContext context = new OrderContext();
            Error = string.Empty;
            if (NewOrderRequest.IsPaperTradingOnly(914, 1014))
            {
                Error = StringDecoder.GetPaperTradingMessage(893, '\u036F');
                Logger.DFRalvezo.Error(Error);
                return false;
            }

            // The cast gives null for any order that is not a SingleRealMarketOrder, so such
            // orders fail exactly like an unknown ID.
            context.Order = OrderEntryPanel.GetOrderById(OrderID, 759, '\u0280') as SingleRealMarketOrder;
            if (context.Order == null)
            {
                Error = Resources.DialogHelpers.GetResourceText15();
                Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516446, '\u00C0', 4, 4L), Error, OrderID.ToString()));
                return false;
            }

            OrderRequest request = NewOrderRequest.GetRequest(context.Order, 873, 841);
            if (request == null || request.BrokerParameters == null)
            {
                Error = Resources.DialogHelpers.GetResourceText12();
                Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516447, '\u00F2', 5, 11L), Error, OrderID.ToString()));
                return false;
            }

            if (context.Order.Status == OrderStatus.Cancelled)
            {
                Error = AssemblyResolverAttribute.DecodeString(612441671, '+', 2);
                Logger.DFRalvezo.Error(Error);
                return false;
            }

            OrderSync.HandleRealOrder(context.Order);
            if (!ChartOrderEditor.IsOrderOpen<RealMarketOrder>(context.Order, 925, 979))
            {
                Error = Resources.DialogHelpers.GetResourceText13();
                Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516434, '\u0086', 8, 6L), Error, OrderID.ToString()));
                return false;
            }

            // Marked cancelled before the delete request is sent; the previous status is
            // restored if the request or the reply check fails.
            var previousStatus = context.Order.Status;
            // confirmed records that the reply passed validation, so the outer catch does not roll
            // the status back after a confirmed cancel, for example when child cancellation or the
            // final sync throws.
            bool confirmed = false;
            context.Order.Status = OrderStatus.Cancelled;
            // Cleared before sending so that a LastError read after the send cannot be one left
            // over from an earlier call.
            LastError = null;

            string url = string.Format(
                AssemblyResolverAttribute.DecodeString(612441630, '\u008F', 3),
                AssemblyResolverAttribute.DecodeStringFromKey(null, 573628166, null, 1),
                StringDecoder.GetOrderAccount(request.BrokerParameters, 455, '\u01AC'),
                NewOrderRequest.GetOrderId(context.Order, 915, 1005));
            // The shared requestHeaders is copied into a new dictionary rather than passed on
            // directly; headers stays null when none are configured.
            Dictionary<string, string> headers = null;
            if (requestHeaders != null)
            {
                headers = new Dictionary<string, string>(requestHeaders);
            }
            // Only an OK status is expected; a null or empty response is treated as a failed
            // cancel below.
            string response = SendHttpRequest(url, headers, HttpVerb.Delete, null, AssemblyResolverAttribute.DecodeStringKeyed(1, '\u00CA', 197283520, null), HttpStatusCode.OK);

            if (string.IsNullOrEmpty(response))
            {
                // The end-user message from LastError is preferred when present; otherwise a
                // generic resource text is used.
                if (LastError != null && !string.IsNullOrEmpty(LastError.endUserMessage))
                {
                    Error = LastError.endUserMessage;
                }
                else
                {
                    Error = Resources.DialogHelpers.GetResourceText37();
                }
                Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516434, '\u00CF', 8, 5L), Error, OrderID.ToString()));
                context.Order.Status = previousStatus;
                return false;
            }

            try
            {
                OrderResponse orderResponse = null;
                try
                {
                    // A deserialization exception is logged and turned into a null result, so it
                    // takes the same rollback path as a reply with missing sections rather than
                    // the outer catch.
                    orderResponse = JsonConvert.DeserializeObject<OrderResponse>(response);
                }
                catch (Exception ex)
                {
                    orderResponse = null;
                    Logger.DFRalvezo.Error(ex);
                }

                if (orderResponse == null || orderResponse.ordersCollection == null || orderResponse.ordersCollection.orders == null)
                {
                    Error = Resources.DialogHelpers.GetResourceText37();
                    Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516446, '\u00E6', 4, 13L), Error, OrderID.ToString()));
                    context.Order.Status = previousStatus;
                    return false;
                }

                // The cancel counts as confirmed only if some returned order matches this order's
                // number. A reply listing two orders with neither matching still rolls the status
                // back and returns false.
                if (orderResponse.ordersCollection.orders.Length < 1
                    || orderResponse.ordersCollection.orders.FirstOrDefault(context.MatchesOrderNumber) == null)
                {
                    Error = Resources.DialogHelpers.GetResourceText37();
                    Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516447, '\u0087', 5, 4L), Error, OrderID.ToString()));
                    context.Order.Status = previousStatus;
                    return false;
                }
                confirmed = true;

                if (context.Order.Childs != null)
                {
                    // The loop runs over a copy of Childs, so it is unaffected if the recursive
                    // calls change the collection. Each child's result and error are discarded, so
                    // a failed child cancel does not change this method's return value.
                    foreach (RealMarketOrder child in new List<RealMarketOrder>(context.Order.Childs))
                    {
                        string childError = string.Empty;
                        CancelOrder(child.ID, out childError);
                    }
                }

                OrderSync.HandleRealOrder(context.Order);
                return true;
            }
            catch (Exception ex)
            {
                // Error takes the exception message. If the exception came after confirmation, the
                // order stays cancelled even though the method returns false.
                Error = ex.Message;
                if (!confirmed)
                {
                    context.Order.Status = previousStatus;
                }
                Logger.DFRalvezo.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the modification has been started on a background task; the
        /// outcome then reaches OnComplete through the context. Every false return first invokes
        /// OnComplete with the context's current values. The callback is invoked
        /// null-conditionally, so a null OnComplete is allowed.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            // The context starts with failure values, so each early exit reports through the same
            // callback invocation with Succeeded false, a null request and Guid.Empty.
            EditContext context = new EditContext();
            context.Owner = this;
            context.OrderGuid = PreviousOrderID;
            context.Callback = OnComplete;
            context.Succeeded = false;
            context.Request = null;
            context.ResultId = Guid.Empty;
            context.ErrorMessage = string.Empty;

            if (NewOrderRequest.IsPaperTradingOnly(124, 24))
            {
                context.ErrorMessage = StringDecoder.GetPaperTradingMessage(540, '\u020E');
                Logger.DFRalvezo.Error(context.ErrorMessage);
                context.Callback?.Invoke(context.Succeeded, context.Request, context.ResultId, context.ErrorMessage);
                return false;
            }

            SingleRealMarketOrder order = OrderEntryPanel.GetOrderById(context.OrderGuid, 920, '\u03EF') as SingleRealMarketOrder;
            if (order == null)
            {
                context.ErrorMessage = BririRioParametersPanel.ResolveString(2, 997147628, 13);
                context.Callback?.Invoke(context.Succeeded, context.Request, context.ResultId, context.ErrorMessage);
                return false;
            }

            OrderRequest request = NewOrderRequest.GetRequest(order, 637, 605);
            if (request == null)
            {
                context.ErrorMessage = AssemblyResolverAttribute.DecodeString(612441854, '\u00F9', 4);
                context.Callback?.Invoke(context.Succeeded, context.Request, context.ResultId, context.ErrorMessage);
                return false;
            }

            using (FrmGenericEditOrder form = new FrmGenericEditOrder(request, this))
            {
                // The check sits inside the using block, so the form is disposed on this exit as
                // well. On this path, and on a cancelled dialog, ErrorMessage stays empty.
                if (!ChartOrderEditor.IsOrderOpen<RealMarketOrder>(order, 429, 483))
                {
                    context.Callback?.Invoke(context.Succeeded, context.Request, context.ResultId, context.ErrorMessage);
                    return false;
                }

                if (form.ShowDialog() != DialogResult.OK)
                {
                    context.Callback?.Invoke(context.Succeeded, context.Request, context.ResultId, context.ErrorMessage);
                    return false;
                }

                // The edited request is read from the form before the using block disposes it.
                context.Request = DataBlobAttribute.GetOrderResult(form, 959, 960);
            }

            if (context.Request == null)
            {
                context.Callback?.Invoke(context.Succeeded, context.Request, context.ResultId, context.ErrorMessage);
                return false;
            }

            // ModifyOrder2 runs on a thread-pool thread, and OnModifyCompleted runs after it
            // finishes, including when it faults, because ContinueWith is given no options. Since
            // EditOrder returns before then, a true result does not mean the edit is done.
            Task.Run(new Action(context.ModifyOrder2)).ContinueWith(new Action<Task>(context.OnModifyCompleted));
            return true;
        }
    }
}
