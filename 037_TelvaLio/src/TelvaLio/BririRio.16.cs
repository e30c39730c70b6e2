/*
 * Places, previews and prepares broker orders, and refuses to do so while the paper-trading check
 * at the start of TryPlaceOrder and PlaceTakeProfitStopLoss holds. TryPlaceOrder runs
 * PrepareOrderCore and then SendPreparedOrder with the ID of the prepared notification.
 * PrepareOrderCore calls PreviewOrder only when the request has no validation code and IsEnabled
 * is false. PreviewOrder posts the order as JSON, shows or asks about the returned warnings, and
 * stores the returned validation code on OrderModel. PrepareOrderCore needs that code before it
 * builds and publishes a PreparedOrder notification.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

using zalneBex;
using beeUI;

using DataFeed;

using TelvaLio.Resources;
using OrderEntry;
using System.Diagnostics.Eventing.Reader;
using System.Net.Http;
using System.Runtime.InteropServices;



namespace TelvaLio
{
    public partial class BririRio
    {
        private bool TryPlaceOrder(OrderRequest PreparedOrder,
                                   out Guid NewOrderID,
                                   out string Error,
                                   bool DisplayMessage)
        {
            // NewOrderID stays empty on every failure path and is set only after the send
            // succeeds.
            NewOrderID = Guid.Empty;

            if (NewOrderRequest.IsPaperTradingOnly(224, 132))
            {
                Error = StringDecoder.GetPaperTradingMessage(472, 'Ǌ');
                Logger.DFRalvezo.Error(Error);

                return false;
            }

            SingleRealMarketOrder OrderNotification;

            // A failure here leaves nothing published, but a failure in SendPreparedOrder comes
            // after OnOrderStatus has already published the prepared notification.
            if (!PrepareOrderCore(PreparedOrder, out OrderNotification, out Error, DisplayMessage))
                return false;

            // The notification's ID links the request being sent to the notification already
            // published as PreparedOrder.
            if (!SendPreparedOrder(PreparedOrder, OrderNotification.ID, out Error))
                return false;

            NewOrderID = OrderNotification.ID;

            return true;
        }


        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest,
                                                       OrderRequest slRequest,
                                                       out Guid tpOrderID,
                                                       out Guid slOrderID,
                                                       out string Error)
        {
            // Both IDs start empty, so a caller that gets false from the first failing step sees
            // no order IDs.
            Error = string.Empty;

            slOrderID = tpOrderID = Guid.Empty;

            if (NewOrderRequest.IsPaperTradingOnly(272, 372))
            {
                Error = StringDecoder.GetPaperTradingMessage(527, 'ȝ');
                Logger.DFRalvezo.Error(Error);

                return false;
            }

            // The stop loss is placed before the take profit, so that if the second placement
            // fails there is only the stop loss to undo.
            if (!PlaceOrder(slRequest, out slOrderID, out Error))
            {
                return false;
            }

            if (!PlaceOrder(tpRequest, out tpOrderID, out Error))
            {
                // Cancels the stop loss already placed, so a failure leaves neither order open.
                // The out parameter overwrites Error, so the caller gets the cancel's result
                // rather than the take-profit error.
                CancelOrder(slOrderID, out Error);

                return false;
            }

            return true;
        }



        /// <summary>
        ///     Preview Order for User
        /// </summary>
        /// <param name="oRequest">Order to be previewed</param>
        /// <param name="Error">External Error message</param>
        /// <param name="DisplayMessages">Whether to Display Messages</param>
        /// <param name="Messages">Receives the warnings returned by the preview</param>
        /// <returns>False if error or user refuses</returns>
        public bool PreviewOrder(OrderRequest oRequest,
                                                 out string Error,
                                                 bool DisplayMessages,
                                                 ref List<string> Messages)
        {
            NewOrderRequest arg;
            string response;

            // Messages is passed by ref, so a null list is replaced and returned to the caller. It
            // is then cleared, so it holds only this preview's warnings.
            if (Messages == null)
                Messages = new List<string>();

            Messages.Clear();
            Error = string.Empty;

            arg = oRequest as NewOrderRequest;

            if (arg == null || arg.BrokerParameters == null || arg.SymbolSelection == null)
            {
                Error = DialogHelpers.GetResourceText15();

                Logger.DFRalvezo.Error(string.Format(NewOrderRequest.LookupString(2061516490, '&', 3, 5L), Error));

                return false;
            }

            // A request that already holds a validation code counts as previewed and is not sent
            // to the broker again.
            if (arg.OrderModel != null && !string.IsNullOrEmpty(arg.OrderModel.validationCode))
                return true;

            // round order quantity to the decimal digits accepted for the symbol
            arg.Quantity = arg.SymbolSelection != null ? System.Math.Round(arg.Quantity, arg.SymbolSelection.OrdersQuantityDecimalDigits) : System.Math.Round(arg.Quantity, 0);

            // Setting IsEnabled stops PrepareOrderCore from starting another preview for this
            // request, even if this preview fails later.
            arg.IsEnabled = true;

            // LastError is read after the call to choose the user message, so clearing it stops an
            // earlier call's error from being shown for this one.
            LastError = null;

            var uriPreview = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626729, null, 3),
                                           AssemblyResolverAttribute.DecodeStringFromKey(null, 573628166, null, 1),
                                           StringDecoder.GetOrderAccount(arg.BrokerParameters, 656, '˻'));

            Dictionary<string, string> duplicatedHeaders = null;

            // The call gets a separate copy of the shared headers, so changes made to them during
            // the call never reach requestHeaders.
            if (requestHeaders != null)
                duplicatedHeaders = new Dictionary<string, string>(requestHeaders);

            response = WebRequestCall(uriPreview, duplicatedHeaders, HttpVerb.POST, null, arg.ToJson(), HttpStatusCode.OK);

            // An empty response counts as failure, and the server's end-user message is used when
            // LastError has one.
            if (string.IsNullOrEmpty(response))
            {
                if (LastError != null && !string.IsNullOrEmpty(LastError.endUserMessage))
                    Error = LastError.endUserMessage;
                else
                    Error = DialogHelpers.GetResourceText37();

                return false;
            }

            try
            {
                object data = null;

                try
                {
                    data = JsonConvert.DeserializeObject<PreviewOrderResponse>(response);
                }
                catch (Exception ex)
                {
                    data = null;
                    Logger.DFRalvezo.Error(ex);
                }

                // If the JSON cannot be read, the method returns false with Error still empty, and
                // only the log records the cause.
                if (!(data is PreviewOrderResponse prOrd))
                    return false;

                if (prOrd.previewOrder == null)
                {
                    Error = DialogHelpers.GetResourceText37();
                    return false;
                }

                // Warnings to be shown are only informational. They are always added to Messages,
                // but they appear in a dialog only when DisplayMessages is set and the order is
                // not yet confirmed, and the dialog result is not checked.
                if (prOrd.previewOrder.warningsToBeShown != null && prOrd.previewOrder.warningsToBeShown.Length > 0)
                {
                    Messages.AddRange(prOrd.previewOrder.warningsToBeShown);

                    if (DisplayMessages)
                    {
                        if (arg.Confirmed == false)
                        {
                            string msg = string.Join(Environment.NewLine, prOrd.previewOrder.warningsToBeShown);

                            msg = string.Concat(OrderEntryPanel.GetOrderText<OrderRequest>(arg, 283, 380), Environment.NewLine, Environment.NewLine, msg);

                            DialogHelpers.ShowMessageForm<IWin32Window, string, string>(DialogHelpers.GetResourceText33(), msg, true, null, 518, 'Ȯ');
                        }
                    }
                }

                // A missing orderCanBeRegistered value counts as false, so the order is rejected
                // unless the broker states that it can be registered.
                if (!prOrd.previewOrder.orderCanBeRegistered.GetValueOrDefault())
                {
                    Error = DialogHelpers.GetResourceText14();
                    return false;
                }

                if (string.IsNullOrEmpty(prOrd.previewOrder.validationCode))
                {
                    Error = DialogHelpers.GetResourceText11();
                    return false;
                }

                // Warnings to be confirmed open a choice dialog whenever the order is not
                // confirmed, whatever DisplayMessages says. Any result other than 100 rejects the
                // order.
                if (prOrd.previewOrder.warningsToBeConfirmed != null && prOrd.previewOrder.warningsToBeConfirmed.Length > 0)
                {
                    if (arg.Confirmed == false)
                    {
                        string msg = string.Join(Environment.NewLine, prOrd.previewOrder.warningsToBeConfirmed);

                        var Result = beeUI.beeDialogs.ShowTaskDialog(DialogHelpers.GetResourceText33(), msg,
                            new string[]
                            {
                                DialogHelpers.GetResourceText32(), DialogHelpers.GetResourceText31()
                            },
                            null,
                            AssemblyResolverAttribute.DecodeStringKeyed(5, '\u0082', 197283524, null),
                            AssemblyResolverAttribute.DecodeStringKeyed(2, '~', 197283523, null),
                            false,
                            AssemblyResolverAttribute.DecodeStringKeyed(7, '\u0095', 197283526, null));

                        if (Result != 100)
                        {
                            Error = DialogHelpers.GetResourceText18();
                            return false;
                        }
                    }
                }

                // Storing the code is what marks the request as previewed, both for the early
                // return above and for PrepareOrderCore.
                arg.OrderModel.validationCode = prOrd.previewOrder.validationCode;
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
                Error = ex.Message;
                return false;
            }

            return true;
        }



        /// <summary>
        /// Public entry point that prepares an order with messages always shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool PrepareOrder(OrderRequest oRequest,
                                                 out SingleRealMarketOrder notification,
                                                 out string Error) => PrepareOrderCore(oRequest, out notification, out Error, true);

        private bool PrepareOrderCore(OrderRequest Input,
                                                          out SingleRealMarketOrder OrderNotification,
                                                          out string Error,
                                                          bool DisplayMessage)
        {
            OrderNotification = null;
            Error = string.Empty;

            NewOrderRequest request = Input as NewOrderRequest;

            if (request == null || request.BrokerParameters == null || request.SymbolSelection == null)
            {
                Error = DialogHelpers.GetResourceText15();
                Logger.DFRalvezo.Error(string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626627, null, 6), Error));
                return false;
            }

            // A preview runs only for a request without a code that has not yet been sent for
            // preview. An enabled request with no code skips the preview and fails just below.
            if (string.IsNullOrEmpty(request.OrderModel.validationCode) && request.IsEnabled == false)
            {
                List<string> warning = null;

                if (!PreviewOrder(Input, out Error, DisplayMessage, ref warning))
                    return false;
            }

            // A code is required whether or not a preview ran just now, so an unpreviewed order
            // never reaches the notification step.
            if (string.IsNullOrEmpty(request.OrderModel.validationCode))
            {
                Error = DialogHelpers.GetResourceText14();
                return false;
            }

            // The notification records the order as PreparedOrder, and the requested prices come
            // from the limit and stop prices of the request.
            OrderNotification = new SingleRealMarketOrder();

            OrderNotification.Tag = request.Tag;

            OrderNotification.RequestPrice = 0.0;
            OrderNotification.FilledQuantity = 0.0;

            OrderNotification.OrderID = StringDecoder.DecodeString(1830013487, 2, 8);

            OrderNotification.RequestSide = request.Side;
            OrderNotification.RequestQuantity = request.Quantity;
            OrderNotification.RequestDateTime = DateTime.Now;
            OrderNotification.Request = request;
            OrderNotification.Status = OrderStatus.PreparedOrder;
            OrderNotification.Symbol = request.SymbolSelection;

            OrderNotification.RequestPrice = request.LimitPrice;
            OrderNotification.RequestTrigger = request.StopPrice;

            // The notification is published before the order is sent. Its ID is what TryPlaceOrder
            // passes to SendPreparedOrder.
            OnOrderStatus(OrderNotification);

            return true;
        }
    }
}
