/*
 * Editing and bracket placement for multi-leg orders on this feed. Each entry point first calls
 * AuthFlow.CheckPermission and refuses with a paper-trading message when it returns true. Editing
 * looks up the existing SingleRealMarketOrder, takes its request and lets the user change it,
 * either in a modal FrmGenericEditOrder or in an editor hosted on a caller's UserControl. The
 * edited request is then submitted on a worker thread, and the outcome goes to the caller's
 * callback. Take-profit/stop-loss placement prepares two orders, links them as one-cancels-other
 * and sends the stop-loss before the take-profit.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Drawing;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using zalneBex;
using calneVo;
using App.Streaming;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        #region FeedSpecific methods
        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            // OrderID is set before the permission check so the out parameter is assigned on the
            // refusal path too.
            OrderID = Guid.Empty;
            if (AuthFlow.CheckPermission())
            {
                Error = Resources.SaxoBank.GetPaperTradingMessage(266, 265);
                logger.Error(Error);
                return false;
            }

            // An edit goes through SubmitOrder with the previous order's ID, so modification and
            // new submission share one path.
            return SubmitOrder(PreviousOrderID, Request, out OrderID, out Error);
        }

        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, DataFeed.OrderType OrderType)
        {
            // Casts the request to OrderRequest and forwards to that overload, so pricing rules
            // match single-leg orders.
            SetOrderPrice((OrderRequest)Request, Price, OrderPrice, OrderType);
        }

        public string GetOrderType(MultiLegOrderRequest Request)
        {
            return GetOrderType((OrderRequest)Request);
        }

        /// <summary>
        /// Modal edit flow. Every failure returns false and also invokes OnComplete with false, a
        /// null request and Guid.Empty. The error text is empty when the user cancels or the order
        /// is no longer pending.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            string error;
            Guid newOrderID = Guid.Empty;
            MultiLegOrderRequest result;

            error = string.Empty;
            if (AuthFlow.CheckPermission())
            {
                error = Resources.SaxoBank.GetPaperTradingMessage(160, 163);
                logger.Error(error);
                OnComplete?.Invoke(false, null, Guid.Empty, error);
                return false;
            }

            SingleRealMarketOrder previousOrder = RealMarketOrder.GetByID(PreviousOrderID) as SingleRealMarketOrder;
            if (previousOrder == null)
            {
                error = Resources.SaxoBank.LocalizedText37();
                OnComplete?.Invoke(false, null, Guid.Empty, error);
                return false;
            }

            // Only orders whose stored request is a MultiLegOrderRequest can be edited here. Any
            // other request type fails with the same message as a missing request.
            MultiLegOrderRequest request = previousOrder.Request as MultiLegOrderRequest;
            if (request == null)
            {
                error = Resources.SaxoBank.LocalizedText35();
                OnComplete?.Invoke(false, null, Guid.Empty, error);
                return false;
            }

            using (var dlg = new FrmGenericEditOrder(request, this))
            {
                if (dlg == null)
                {
                    error = Resources.SaxoBank.LocalizedText17();
                    OnComplete?.Invoke(false, null, Guid.Empty, error);
                    return false;
                }

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    OnComplete?.Invoke(false, null, Guid.Empty, error);
                    return false;
                }

                // The order can fill or cancel while the dialog is open, so its pending state is
                // checked again after OK and before the edit is used.
                if (!DocumentRecord.IsOrderPending<RealMarketOrder>(previousOrder, 763, 717))
                {
                    OnComplete?.Invoke(false, null, Guid.Empty, error);
                    return false;
                }
                result = dlg.Result as MultiLegOrderRequest;
            }

            if (result == null)
            {
                OnComplete?.Invoke(false, null, Guid.Empty, error);
                return false;
            }

            // ModifyOrder runs off the calling thread, so this method returns true before the
            // broker answers. newOrderID and error are captured locals that ModifyOrder fills in,
            // and the continuation reads them only after the task has finished.
            Task.Run(() => ModifyOrder(PreviousOrderID, result, out newOrderID, out error)).ContinueWith(t => OnComplete?.Invoke(true, result, newOrderID, error));

            return true;
        }

        /// <summary>
        /// Edit flow hosted in a caller's control. All inputs and results live on an
        /// EditOrderWithControlState object that the UI step and the worker step share. Unlike the
        /// modal overload, the stored request is not required to be a MultiLegOrderRequest here.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            EditOrderWithControlState state = new EditOrderWithControlState();
            state.owner = this;
            state.bounds = parentPosition;
            state.host = parentControl;
            state.requestId = PreviousOrderID;
            state.completed = OnComplete;
            state.succeeded = false;
            state.submittedMultiLeg = null;
            state.orderId = Guid.Empty;
            state.errorMessage = string.Empty;

            if (AuthFlow.CheckPermission())
            {
                state.errorMessage = Resources.SaxoBank.GetPaperTradingMessage(1000, 1003);
                logger.Error(state.errorMessage);
                state.completed?.Invoke(false, state.submittedMultiLeg, state.orderId, state.errorMessage);
                return false;
            }

            // The host is checked before the order lookup because the editor must be created
            // through the host's Invoke.
            if (state.host == null)
            {
                state.errorMessage = Resources.SaxoBank.LocalizedText17();
                state.completed?.Invoke(state.succeeded, state.submittedMultiLeg, state.orderId, state.errorMessage);
                return false;
            }

            state.singleMarketOrder = RealMarketOrder.GetByID(state.requestId) as SingleRealMarketOrder;
            if (state.singleMarketOrder == null)
            {
                state.errorMessage = Resources.SaxoBank.LocalizedText37();
                state.completed?.Invoke(state.succeeded, state.submittedMultiLeg, state.orderId, state.errorMessage);
                return false;
            }

            state.orderRequest = state.singleMarketOrder.Request;
            if (state.orderRequest == null)
            {
                state.errorMessage = Resources.SaxoBank.LocalizedText35();
                state.completed?.Invoke(state.succeeded, state.submittedMultiLeg, state.orderId, state.errorMessage);
                return false;
            }

            state.dialogClosed = new ThreadSafeBool(false);
            state.multiLegRequest = null;
            state.orderControl = null;

            // Invoke blocks until InitializeEditor has run on the control's UI thread, so the
            // editor exists before the submit task is queued.
            state.host.Invoke(new MethodInvoker(state.InitializeEditor));
            // SubmitOrder runs on the thread pool and OnSubmitCompleted runs after it, both on the
            // same state object.
            Task.Run(new Action(state.SubmitOrder)).ContinueWith(new Action<Task>(state.OnSubmitCompleted));

            return true;
        }

        /// <summary>
        /// Both requests must be non-null and prepare successfully before anything is sent.
        /// </summary>
        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            SingleRealMarketOrder slOrder = null;
            SingleRealMarketOrder tpOrder = null;

            Error = string.Empty;
            slOrderID = tpOrderID = Guid.Empty;

            if (AuthFlow.CheckPermission())
            {
                Error = Resources.SaxoBank.GetPaperTradingMessage(656, 659);
                logger.Error(Error);
                return false;
            }

            if (tpRequest == null)
            {
                Error = Resources.SaxoBank.LocalizedText35();
                return false;
            }

            if (slRequest == null)
            {
                Error = Resources.SaxoBank.LocalizedText35();
                return false;
            }

            if (!PrepareOrder(slRequest, out slOrder, out Error))
            {
                return false;
            }

            if (!PrepareOrder(tpRequest, out tpOrder, out Error))
            {
                return false;
            }

            slOrder.BracketOrderType = BracketOrderType.StopLoss;
            tpOrder.BracketOrderType = BracketOrderType.TakeProfit;

            // Each order records the other's ID in its OcoIDs map. AddOrUpdate keeps a repeated
            // link from failing and just overwrites the value.
            slOrder.OcoIDs.AddOrUpdate(tpOrder.ID, this, (key, oldValue) => this);
            tpOrder.OcoIDs.AddOrUpdate(slOrder.ID, this, (key, oldValue) => this);

            // The stop-loss is sent first. If it is rejected, neither order is live, so both are
            // marked NoExec.
            if (!SendPreparedOrder(slRequest, slOrder.ID, out Error))
            {
                slOrder.Status = DataFeed.OrderStatus.NoExec;
                tpOrder.Status = DataFeed.OrderStatus.NoExec;
                return false;
            }

            // If the take-profit is rejected after the stop-loss was accepted, the stop-loss is
            // cancelled so no unpaired protective order stays open. A cancel failure is ignored,
            // and false is still returned with the send error.
            if (!SendPreparedOrder(tpRequest, tpOrder.ID, out Error))
            {
                string cancelError;
                CancelOrder(slOrder.ID, out cancelError);
                tpOrder.Status = DataFeed.OrderStatus.NoExec;
                return false;
            }

            // On success, logs the take-profit and stop-loss IDs in that order.
            Logger.DFSaxo.DebugFormat(PayloadAttribute.DecodeString(null, 1173310433, 2), tpOrder.ID.ToString(), slOrder.ID.ToString());

            return true;
        }
        #endregion
    }
}
