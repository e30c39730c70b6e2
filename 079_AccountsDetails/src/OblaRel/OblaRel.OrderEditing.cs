/*
 * Edits existing orders and places paired take-profit/stop-loss orders for the OblaRel data feed.
 * Both EditOrder overloads run the same chain: a session check, a lookup of the existing
 * SingleRealMarketOrder by id, conversion to an OrderRequest, user interaction, and finally
 * submission on a thread-pool task. Every early exit in either overload reports through the
 * OnComplete callback and returns false. The first overload uses a modal FrmGenericEditOrder; the
 * second builds an editor inside a caller-supplied control, through a closure object whose fields
 * are shared by the UI thread and the background task. A true return only means submission
 * started; the real outcome arrives later through the callback.
 */
using AccountsDetails;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            object @object;
            MetroForm metroForm;
            OrderRequest req;
            // The worker carries every value later passed to the callback. The defaults (not
            // succeeded, no request, Guid.Empty, empty message) make each early exit report a
            // failure with no result order.
            var requestWorker = new OrderRequestWorker();
            requestWorker.RequestId = PreviousOrderID;
            requestWorker.Owner = this;
            requestWorker.Callback = OnComplete;
            requestWorker.Succeeded = false;
            requestWorker.Request = null;
            requestWorker.ResultId = Guid.Empty;
            requestWorker.ErrorMessage = string.Empty;
            // When IsSessionLoggedIn returns true, the user-setting text is logged and reported as
            // the error, and no order lookup happens.
            if (NamedEntry.IsSessionLoggedIn(1011, 'ϟ'))
            {
                requestWorker.ErrorMessage = BrokerOrderForm.GetUserSettingText(888, 'ͅ');
                SymbolGridPanel.LogError<object, Logger>(AccountTabsControl.GetDfZenvirelLogger(539, 545), requestWorker.ErrorMessage, 582, 622);
                requestWorker.Callback?.Invoke(false, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                return false;
            }
            // The as cast gives null both for an unknown id and for an order of another type, so
            // the next check rejects both cases with the same error.
            @object = ProgressForm.GetRealMarketOrder(requestWorker.RequestId, 101, '\u0008') as SingleRealMarketOrder;
            if (!(@object is SingleRealMarketOrder))
            {
                requestWorker.ErrorMessage = "#ERROR-EDIT2#";
                requestWorker.Callback?.Invoke(requestWorker.Succeeded, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                return false;
            }
            req = AccountTabsControl.GetRequest<SingleRealMarketOrder>(@object as SingleRealMarketOrder, '˜', 650);
            if (req == null)
            {
                requestWorker.ErrorMessage = NamedEntry.DecodeString(1292040404, null, 1, 15);
                requestWorker.Callback?.Invoke(requestWorker.Succeeded, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                return false;
            }
            metroForm = new FrmGenericEditOrder(req, this);
            // The finally block disposes the form on every exit from this block, including the
            // early returns below.
            try
            {
                if (!(metroForm is FrmGenericEditOrder))
                {
                    requestWorker.ErrorMessage = NamedEntry.DecodeString(1292040887, null, 2, 5);
                    requestWorker.Callback?.Invoke(requestWorker.Succeeded, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                    return false;
                }
                // Cancelling, or any result other than OK, reports failure with the still-empty
                // error message.
                if (ChartOrderPanel.ShowDialogResult<Form>(metroForm as FrmGenericEditOrder, 164, 162) != DialogResult.OK)
                {
                    requestWorker.Callback?.Invoke(requestWorker.Succeeded, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                    return false;
                }
                // The order is checked again after the dialog closes. If frmMIFID2.IsOrderPending
                // no longer accepts it, the edit is dropped and failure is reported.
                if (!frmMIFID2.IsOrderPending<RealMarketOrder>((SingleRealMarketOrder)@object, 932, 989))
                {
                    requestWorker.Callback?.Invoke(requestWorker.Succeeded, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                    return false;
                }
                requestWorker.Request = SymbolSelectionControl.GetEditOrderResult<FrmGenericEditOrder>(metroForm as FrmGenericEditOrder, 986, 'ώ');
            }
            finally
            {
                if ((metroForm as FrmGenericEditOrder) != null)
                {
                    (metroForm as FrmGenericEditOrder).Dispose();
                }
            }
            // A null request taken from the form counts as failure, even though the dialog
            // returned OK.
            if (requestWorker.Request == null)
            {
                requestWorker.Callback?.Invoke(requestWorker.Succeeded, requestWorker.Request, requestWorker.ResultId, requestWorker.ErrorMessage);
                return false;
            }
            // ProcessOrderRequest runs on the thread pool and OnTaskCompleted runs after it, so
            // the callback fires on a background thread once submission ends.
            Task.Run(new Action(requestWorker.ProcessOrderRequest)).ContinueWith(new Action<Task>(requestWorker.OnTaskCompleted));
            return true;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, System.Windows.Forms.UserControl parentControl, System.Drawing.Rectangle parentPosition)
        {
            // All edit state lives in this closure so that BuildEditor, SubmitOrderAsync and
            // OnSubmitCompleted can read and update the same fields across threads.
            var editState = new EditOrderClosure();
            editState.Owner = this;
            editState.Bounds = parentPosition;
            editState.Host = parentControl;
            editState.OrderId = PreviousOrderID;
            editState.Callback = OnComplete;
            editState.Result = false;
            editState.CurrentRequest = null;
            editState.ResultOrderId = Guid.Empty;
            editState.ErrorMessage = string.Empty;
            if (NamedEntry.IsSessionLoggedIn(152, '´'))
            {
                editState.ErrorMessage = BrokerOrderForm.GetUserSettingText(673, 'ʜ');
                SymbolGridPanel.LogError<object, Logger>(AccountTabsControl.GetDfZenvirelLogger(734, 740), editState.ErrorMessage, 930, 906);
                editState.Callback?.Invoke(editState.Result, editState.CurrentRequest, editState.ResultOrderId, editState.ErrorMessage);
                return false;
            }

            // A host control is required, because the editor is built on its thread. Without it
            // the edit fails before any order lookup.
            if (editState.Host == null)
            {
                editState.ErrorMessage = "#ERROR-EDIT1#";
                editState.Callback?.Invoke(editState.Result, editState.CurrentRequest, editState.ResultOrderId, editState.ErrorMessage);
                return false;
            }

            object obj = ProgressForm.GetRealMarketOrder(editState.OrderId, 725, 'ʸ');
            editState.MarketOrder = obj as SingleRealMarketOrder;

            if (editState.MarketOrder == null)
            {
                editState.ErrorMessage = "#ERROR-EDIT2#";
                editState.Callback?.Invoke(editState.Result, editState.CurrentRequest, editState.ResultOrderId, editState.ErrorMessage);
                return false;
            }

            editState.InitialRequest = AccountTabsControl.GetRequest<SingleRealMarketOrder>(editState.MarketOrder, '̯', 889);
            if (editState.InitialRequest == null)
            {
                editState.ErrorMessage = NamedEntry.DecodeString(1292040406, null, 3, 13);
                editState.Callback?.Invoke(editState.Result, editState.CurrentRequest, editState.ResultOrderId, editState.ErrorMessage);
                return false;
            }

            // A new ClosedFlag and cleared editor fields give each edit a fresh start for the UI
            // side and the submitting task to coordinate through.
            editState.ClosedFlag = new ThreadSafeBool(false);
            editState.SubmittedRequest = null;
            editState.EditOrderControl = null;
            // Control.Invoke blocks until BuildEditor has run on the host's UI thread, so the
            // editor exists before the submitting task is started.
            editState.Host.Invoke(new MethodInvoker(editState.BuildEditor));
            // SubmitOrderAsync runs on the thread pool and OnSubmitCompleted follows it, so the
            // result reaches OnComplete later, not from this call.
            Task.Run(new Action(editState.SubmitOrderAsync)).ContinueWith(new Action<Task>(editState.OnSubmitCompleted));
            return true;
        }

        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            // The out values are set first, so every early return leaves both ids at Guid.Empty.
            tpOrderID = slOrderID = Guid.Empty;
            Error = string.Empty;
            if (NamedEntry.IsSessionLoggedIn(24, '4'))
            {
                Error = BrokerOrderForm.GetUserSettingText(443, 'Ɔ');
                SymbolGridPanel.LogError<object, Logger>(AccountTabsControl.GetDfZenvirelLogger(227, 217), Error, 696, 656);
                return false;
            }
            // Checks run in a fixed order (session, TP null, SL null, TP symbol, SL symbol), and
            // only the first failure is reported.
            if (tpRequest == null)
            {
                Error = "Invalid tp request (null)";
                return false;
            }
            if (slRequest == null)
            {
                Error = "Invalid sl request (null)";
                return false;
            }
            if (tpRequest.SymbolSelection == null)
            {
                Error = "Invalid TP to place, no SymbolSelection";
                return false;
            }
            if (slRequest.SymbolSelection == null)
            {
                Error = "Invalid SL to place, no SymbolSelection";
                return false;
            }

            // The pair is built with the stop-loss request's SymbolSelection for both orders. Its
            // constructor writes Error directly, so a failure inside it comes back through this
            // method's out parameter.
            var box = new OcoOrderPair(this, slRequest.SymbolSelection, tpRequest, slRequest, out Error);
            // The ids are copied even when Error is set, so callers should rely on the return
            // value rather than on the ids.
            tpOrderID = box.FirstOrderId;
            slOrderID = box.SecondOrderId;
            // Success means only that the pair left Error null or empty.
            return string.IsNullOrEmpty(Error);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
        {
            // Delegates directly to the static per-symbol lookup on SingleRealMarketOrder.
            return SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
        }

        public List<string> GetAccounts(string deposit)
        {
            // Always returns a new empty list, whatever deposit is passed.
            return new List<string>();
        }
    }
}
