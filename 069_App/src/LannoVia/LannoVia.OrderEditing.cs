/*
 * Lets a user edit a pending single market order and sends the change through INT_EditOrder on a
 * background task. Both overloads stop when only paper trading is allowed, look up the previous
 * order by ID, and require a SingleRealMarketOrder that has a known Request. Each outcome goes to
 * OnComplete as (result, request, new order ID, error). The first overload shows a modal
 * FrmGenericEditOrder and then checks that the order is still pending. The second builds its edit
 * control on parentControl's UI thread and waits on a flag before it submits.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using LannoVia.Resources;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Returns false on each early exit, after OnComplete has already been called. Returns true
        /// once the edit is handed to a background task, and OnComplete then fires later from that
        /// task's continuation rather than on the caller's thread.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
         {
            // Every OnComplete call passes these four locals, so early exits report false, null
            // and Guid.Empty, plus whatever Error was set to.
            bool Result = false;
            OrderRequest Request = null;
            Guid OrderID = Guid.Empty;
            string Error = string.Empty;

            if (Properties.Resources.IsPaperTradingOnly()) {
                Error = OrderEntryForm.GetPaperTradingMessage();
                Logger.DFIWBank.Error(Error);
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }

            // The as cast gives null both when no order has this ID and when the order is another
            // type, so both cases take the same exit.
            var oldOrder = RealMarketOrder.GetByID(PreviousOrderID) as SingleRealMarketOrder;
            if (oldOrder == null)
            {
                Error = "Cant edit order, Previous order #{PreviousOrderID} from {Origin}";
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }

            var orderRequest = oldOrder.Request;
            if (orderRequest == null)
            {
                Error = ErrCodes.IGNORE_EDIT_WITH_UNKNOWN_REQUEST();
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }
            var o = new FrmGenericEditOrder(orderRequest, this);

            try
            { 

                if (o == null)
                {
                    Error = ErrCodes.IGNORE_ON_THIS_INSTRUMENT();
                    if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                    return false;
                }

                // Cancel or any other non-OK close reports Result false with an empty Error.
                if (o.ShowDialog() != DialogResult.OK)
                {
                    if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                    return false;
                }

                // This runs after the dialog closes because the order may have stopped pending
                // while it was open; such an edit is dropped without a message.
                if (!PropertyGridControl.IsOrderPending(oldOrder))
                {
                    if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                    return false;
                }

                Request = o.Result;
            }
            finally
            {
                // Dispose runs on every path out of the try block, including the early returns
                // inside it.
                if (o != null) o.Dispose();
            }


            if (Request == null)
            {
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }
            System.Threading.Tasks.Task.Run(() =>
            {
                // INT_EditOrder writes Result, OrderID and Error through the captured locals, and
                // the continuation reads them only after this task ends.
                Result = INT_EditOrder(oldOrder.ID, Request, out OrderID, out Error);
            }).ContinueWith(t =>
            {
                // An exception from the task replaces Error with its innermost message, while
                // Result stays false.
                if (t.IsFaulted) Error = t.Exception.GetBaseException().Message;
                if (OnComplete != null)
                    OnComplete(Result, Request, OrderID, Error);

            });
            return true;
        }


        /// <summary>
        /// Same callback and return contract as the other overload, but the edit UI is built on
        /// parentControl's thread instead of a modal dialog.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, System.Windows.Forms.UserControl parentControl, Rectangle parentPosition)
        {
            bool Result = false;
            OrderRequest Request = null;
            Guid OrderID = Guid.Empty;
            string Error = string.Empty;

            if (Properties.Resources.IsPaperTradingOnly())
            {
                Error = OrderEntryForm.GetPaperTradingMessage();
                Logger.DFIWBank.Error(Error);
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }

            // A null parentControl is rejected here because Invoke below needs it.
            if (parentControl == null)
            {
                Error = ErrCodes.IGNORE_ON_THIS_INSTRUMENT();
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }


            var oldOrder = RealMarketOrder.GetByID(PreviousOrderID);
            var oldNotify = oldOrder as SingleRealMarketOrder;


            if (oldNotify == null)
            {
                Error = "Targeted order #{PreviousOrderId} is {Notify}";
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }


            var originalRequest = oldNotify.Request;
            if (originalRequest == null)
            {
                Error = ErrCodes.IGNORE_EDIT_WITH_UNKNOWN_REQUEST();
                if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                return false;
            }
            ThreadSafeBool editComplete = new ThreadSafeBool(false);
            OrderRequest editedRequest = null;
            Control ctl = null;

            // Control.Invoke runs the delegate on the control's UI thread and blocks until it
            // returns, so ctl and editComplete are set before Task.Run begins.
            parentControl.Invoke(new MethodInvoker(delegate ()
            {  
                ctl = createFillora();

                if (editedRequest != null && ctl != null)
                {
                    MessageBox.Show("Order created"); 
                }
                editComplete.Value = true;
            }));

            Task.Run(() =>
            {
                // The loop spins until the UI delegate has set the flag.
                while (editComplete.Value == false)
                {
                }

                // When editedRequest is null, INT_EditOrder is skipped, so OnComplete receives
                // Result false and a null request.
                if (editedRequest != null)
                {
                    // The broker parameters of the original request are copied onto the edited
                    // request only when the original is a RealMarketOrder.
                    if (originalRequest is RealMarketOrder)
                        editedRequest.BrokerParameters = originalRequest.BrokerParameters;
                    Result = INT_EditOrder(oldOrder.ID, editedRequest, out OrderID, out Error);
                }

            }).ContinueWith(t =>
            {
                Request = editedRequest;
                if (t.IsFaulted) Error = t.Exception.GetBaseException().Message;
                if (Request == null)
                {
                    if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                }
                else
                {
                    if (OnComplete != null) OnComplete(Result, Request, OrderID, Error);
                }
                return;
            });
            return true;
        }

    }
}
