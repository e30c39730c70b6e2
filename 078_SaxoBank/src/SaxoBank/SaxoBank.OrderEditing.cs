/*
 * Order editing and order-entry helpers for the SaxoBank data feed. Both EditOrder overloads look
 * up a pending single order by ID and let the user change it, either in a modal dialog or in an
 * editor placed on a host control. They then hand the new request to a context object that submits
 * it on a background task. An early rejection invokes the callback with false, a null request, an
 * empty order ID and a message (empty on cancel), then returns false. A true return only means
 * submission has started. The remaining members create order-entry controls and build default
 * orders, with GetDefaultOrder pricing a default market order through SetOrderPrice.
 */
using App.Streaming;
using calneVo;
using renlaVel;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Net.WebSockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    public partial class SaxoBank : IDataFeed
    {

        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            OrderRequest o;
            SingleRealMarketOrder TypedOrder;
            FrmGenericEditOrder f;

            // EditOrder returns before submission finishes, so the context holds everything the
            // background Submit and its continuation need.
            EditOrderContext context = new EditOrderContext();
            context.Owner = this;
            context.RequestId = PreviousOrderID;
            context.Callback = OnComplete;
            context.Succeeded = false;
            context.Request = null;
            context.OrderId = Guid.Empty;
            context.ErrorMessage = String.Empty;

            // A true result from CheckPermission rejects the edit: the paper-trading message is
            // logged and reported.
            if (AuthFlow.CheckPermission())
            {
                context.ErrorMessage = Resources.SaxoBank.GetPaperTradingMessage();
                Logger.Error(context.ErrorMessage);
                context.Callback?.Invoke(context.Succeeded, context.Request, context.OrderId, context.ErrorMessage);
                return false;
            }

            // The as-cast yields null both for an unknown ID and for an order that is not a
            // SingleRealMarketOrder, and both cases get the same message.
            TypedOrder = RealMarketOrder.GetByID(context.RequestId) as SingleRealMarketOrder;
            if (TypedOrder == null)
            {
                context.ErrorMessage = Resources.SaxoBank.LocalizedText37();
                context.Callback?.Invoke(context.Succeeded, context.Request, context.OrderId, context.ErrorMessage);
                return false;
            }
            o = TypedOrder.Request;
            if (o == null)
            {
                context.ErrorMessage = Resources.SaxoBank.LocalizedText35();
                context.Callback?.Invoke(context.Succeeded, context.Request, context.OrderId, context.ErrorMessage);
                return false;
            }

            using (f = new FrmGenericEditOrder(o, this))
            {
                // Closing or cancelling the dialog reports failure with an empty error message.
                DialogResult dres = f.ShowDialog();
                if (dres != DialogResult.OK)
                {
                    context.Callback?.Invoke(context.Succeeded, context.Request, context.OrderId, context.ErrorMessage);
                    return false;
                }

                // The order may have filled or been cancelled while the dialog was open, so
                // IsPending is checked again after OK, and the edit is dropped with no message.
                if (!TypedOrder.IsPending)
                {
                    context.Callback?.Invoke(context.Succeeded, context.Request, context.OrderId, context.ErrorMessage);
                    return false;
                }

                // Result is read inside the using block, before the form is disposed.
                context.Request = f.Result;
            }

            if (context.Request == null)
            {
                context.Callback?.Invoke(context.Succeeded, context.Request, context.OrderId, context.ErrorMessage);
                return false;
            }

            // ContinueWith with no options runs OnSubmitCompleted whether Submit finishes normally
            // or throws.
            Task.Run(new Action(context.Submit)).ContinueWith(new Action<Task>(context.OnSubmitCompleted));

            return true;
        }

        /// <summary>
        /// Same checks as the dialog overload, but the editor is shown inside parentControl at
        /// parentPosition.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            EditOrderControlContext context = new EditOrderControlContext();
            context.Owner = this;
            context.Bounds = parentPosition;
            context.Host = parentControl;
            context.RequestId = PreviousOrderID;
            context.SubmitCallback = OnComplete;
            context.Submitted = false;
            context.ResultRequest = null;
            context.OrderId = Guid.Empty;
            context.ErrorMessage = string.Empty;

            if (AuthFlow.CheckPermission())
            {
                context.ErrorMessage = Resources.SaxoBank.GetPaperTradingMessage();
                Logger.Error(context.ErrorMessage);
                context.SubmitCallback?.Invoke(context.Submitted, context.ResultRequest, context.OrderId, context.ErrorMessage);
                return false;
            }

            // A null host is rejected before the order lookup, since the editor is shown through
            // the host's Invoke.
            if (context.Host == null)
            {
                context.ErrorMessage = Resources.SaxoBank.LocalizedText17();
                context.SubmitCallback?.Invoke(context.Submitted, context.ResultRequest, context.OrderId, context.ErrorMessage);
                return false;
            }

            context.Order = RealMarketOrder.GetByID(context.RequestId) as SingleRealMarketOrder;
            if (context.Order == null)
            {
                context.ErrorMessage = Resources.SaxoBank.LocalizedText37();
                context.SubmitCallback?.Invoke(context.Submitted, context.ResultRequest, context.OrderId, context.ErrorMessage);
                return false;
            }

            context.InitialRequest = context.Order.Request;
            if (context.InitialRequest == null)
            {
                context.ErrorMessage = Resources.SaxoBank.LocalizedText35();
                context.SubmitCallback?.Invoke(context.Submitted, context.ResultRequest, context.OrderId, context.ErrorMessage);
                return false;
            }

            // ShowEditor runs on the host's UI thread and SubmitEdit runs on the thread pool, so
            // the open state they can both see is a thread-safe flag that starts false.
            context.IsOpen = new ThreadSafeBool(false);
            context.SubmittedRequest = null;
            context.EditControl = null;

            // Control.Invoke blocks until ShowEditor has run on the UI thread, so the editor is
            // set up before SubmitEdit is started.
            context.Host.Invoke(new MethodInvoker(context.ShowEditor));
            Task.Run(new Action(context.SubmitEdit)).ContinueWith(new Action<Task>(context.OnSubmitted));

            return true;
        }

        /// <summary>
        /// Each of these factories returns a new control bound to this feed instance.
        /// </summary>
        public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol)
        {
            return new AccountSettingsControl(this, symbol);
        }

        public ChartMarketOrderParameters GetChartMarketOrderParametersControl()
        {
            return new ChartOrderTicket(this);
        }

        public ChartOrderParameters GetChartOrderParametersControl()
        {
            return new BracketOrderPanel(this);
        }

        /// <summary>
        /// The sign of Quantity picks the side and its absolute value becomes the size, so -5 gives
        /// a Sell of 5.
        /// </summary>
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            if (Selection == null)
            {
                Logger.Error(Resources.Strings.GiveMeCompleteSelectionState);
                return null;
            }
            // NaN, infinite and zero-sized quantities (magnitude below double.Epsilon) are logged
            // and give null, not an order.
            if (double.IsInfinity(Quantity) || double.IsNaN(Quantity) || Math.Abs(Quantity) < double.Epsilon)
            {
                Logger.Error(Resources.Strings.GiveMeNonZeroQuantity);
                return null;
            }

            // A MarginResponse is built and returned as the OrderRequest.
            MarginResponse Result = new MarginResponse();

            Result.SymbolSelection  = Selection;
            Result.Side             = (Quantity > 0 ? Side.Buy : Side.Sell); 
            Result.Quantity         = Math.Abs(Quantity);
            // The broker order type is stored as the order type's name, as SetOrderPrice stores it.
            Result.BrokerOrderType  = PlaceableOrderType.Market.ToString(); 
            // DateTime.MaxValue is used as the expiration.
            Result.ExpirationDate   = DateTime.MaxValue; 
            Result.GenericOrderType = DataFeed.OrderType.MARKET;

            return Result;
        }

        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitStopPrice, double currentPrice, DataFeed.OrderType OrderType)
        {

            // Builds the market order first and then lets SetOrderPrice apply the prices and order
            // type, so Quantity -2 with a limit type becomes a priced sell of 2.
            var res = GetDefaultMarketOrder(Selection, Quantity);

            SetOrderPrice(res, currentPrice, LimitStopPrice, OrderType);

            return res;

        }

        public List<string> GetKIDs(OrderRequest Request)
        {
            // Returns null rather than an empty list, so callers must handle null.
            return null;
        }
    }
}
