/*
 * Holds the state objects behind the feed's asynchronous order and position operations. Each class
 * carries its inputs and outputs as public fields: one method does the work, and another reports
 * the stored outcome to a caller-supplied callback. The methods that take a Task have the shape of
 * task continuations. Placing and editing orders both send a request either to an existing OCO
 * pair's replace or to the owner's PlaceOrder2. Cancelling refuses an order whose status is
 * Editing, then waits for a final status. The other classes return fixed values to lookup-style
 * delegates, or run a position query and invoke the callback even when the query throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using AccountsDetails;

using calneVo;

using zalneBex;

using DataFeed;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        internal sealed partial class OrderRequestWorker
        {
            /// <summary>
            /// Routing depends on whether RequestId belongs to a known OCO pair: if it does, the
            /// pair replaces that leg, otherwise Owner.PlaceOrder2 places the request. Either way
            /// Succeeded, ResultId and ErrorMessage are filled for OnTaskCompleted to report.
            /// </summary>
            internal void ProcessOrderRequest()
            {
                try
                {
                    OcoOrderPair pair;

                    if (!OcoOrderPair.PairsById.TryGetValue(RequestId, out pair))
                    {
                        pair = null;
                    }

                    if (pair != null)
                    {
                        Succeeded = pair.TryReplace(RequestId, Request, out ResultId, out ErrorMessage);
                    }
                    else
                    {
                        Succeeded = Owner.PlaceOrder2(RequestId, Request, out ResultId, out ErrorMessage);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown; they become a failed result carrying the
                    // exception message, so the callback still receives a reason.
                    ErrorMessage = ex.Message;
                    Succeeded = false;
                    Logger.DFZenvirel.Error(ex);
                }
            }

            /// <summary>
            /// The task argument is not read; the outcome comes from fields set by
            /// ProcessOrderRequest, so this must run after that method has finished.
            /// </summary>
            internal void OnTaskCompleted(Task task)
            {
                Callback?.Invoke(Succeeded, Request, ResultId, ErrorMessage);
            }
        }

        /// <summary>
        /// Drives an order-edit control: BuildEditor places it inside Host at Bounds, each of the
        /// three editor event handlers sets ClosedFlag, and SubmitOrderAsync waits for that flag
        /// before sending SubmittedRequest.
        /// </summary>
        internal sealed class EditOrderClosure
        {
            public CtlGenericEditOrder EditOrderControl;
            public OblaRel Owner;
            public Rectangle Bounds;
            public UserControl Host;
            public ThreadSafeBool ClosedFlag;
            public OrderRequest SubmittedRequest;
            public OrderRequest InitialRequest;
            public SingleRealMarketOrder MarketOrder;
            public bool Result;
            public OrderRequest CurrentRequest;
            public Guid OrderId;
            public Guid ResultOrderId;
            public string ErrorMessage;
            public Action<bool, OrderRequest, Guid, string> Callback;
            public MethodInvoker CloseInvoker;

            /// <summary>
            /// Adds a control to Host.Controls, so this has to run on Host's UI thread; the
            /// handlers are attached before the control is loaded with InitialRequest and shown.
            /// </summary>
            internal void BuildEditor()
            {
                CtlGenericEditOrder editor = new CtlGenericEditOrder(Owner);
                editor.Location = new Point(Bounds.X, Bounds.Y);
                editor.Size = Bounds.Size;
                EditOrderControl = editor;

                Host.Controls.Add(EditOrderControl);
                EditOrderControl.OnCancel += OnEditorCancel;
                EditOrderControl.OnSubmit += OnEditorSubmit;
                EditOrderControl.Disposed += OnEditorDisposed;

                EditOrderControl.SetOrderRequest(InitialRequest);
                EditOrderControl.BringToFront();
                EditOrderControl.Show();
            }

            /// <summary>
            /// Cancel only raises the flag and leaves SubmittedRequest null, so SubmitOrderAsync
            /// ends with Result false.
            /// </summary>
            internal void OnEditorCancel(object sender, EventArgs e)
            {
                ClosedFlag.Value = true;
            }

            /// <summary>
            /// The request is read from the control before ClosedFlag is set, so the waiting loop
            /// never sees the flag raised without the request in place.
            /// </summary>
            internal void OnEditorSubmit(object sender, EventArgs e)
            {
                SubmittedRequest = ProgressForm.GetOrderResult(EditOrderControl, 'ƹ', 488);
                ClosedFlag.Value = true;
            }

            /// <summary>
            /// Clearing the field tells SubmitOrderAsync that there is no control left to remove.
            /// </summary>
            internal void OnEditorDisposed(object sender, EventArgs e)
            {
                EditOrderControl = null;
                ClosedFlag.Value = true;
            }

            /// <summary>
            /// Blocks its thread, checking ClosedFlag every 50 ms. It must not run on the UI thread
            /// that raises the editor's events, or the flag could never be set.
            /// </summary>
            internal void SubmitOrderAsync()
            {
                while (!ClosedFlag.Value)
                {
                    Task.Delay(50).Wait();
                }

                // The editor is removed through Host.Invoke only when the host is not disposed,
                // TryFocusControl returns false, and the control has not already been disposed.
                if (!Host.IsDisposed && !ComponentHelpers.TryFocusControl(Host, 456, 396) && EditOrderControl != null)
                {
                    // The RemoveEditor delegate is created once and kept in CloseInvoker for later
                    // calls.
                    if (CloseInvoker == null)
                    {
                        CloseInvoker = RemoveEditor;
                    }

                    Host.Invoke(CloseInvoker);
                }

                // Nothing is sent when the user cancelled or when frmMIFID2.IsModifiable rejects
                // MarketOrder; Result becomes false and ErrorMessage keeps its previous value.
                if (SubmittedRequest == null || !frmMIFID2.IsModifiable(MarketOrder, 258, 379))
                {
                    Result = false;

                    return;
                }

                try
                {
                    CurrentRequest = SubmittedRequest;

                    OcoOrderPair pair;

                    // Uses the same routing as ProcessOrderRequest, here keyed by OrderId.
                    if (!OcoOrderPair.PairsById.TryGetValue(OrderId, out pair))
                    {
                        pair = null;
                    }

                    if (pair != null)
                    {
                        Result = pair.TryReplace(OrderId, CurrentRequest, out ResultOrderId, out ErrorMessage);
                    }
                    else
                    {
                        Result = Owner.PlaceOrder2(OrderId, CurrentRequest, out ResultOrderId, out ErrorMessage);
                    }
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                    Result = false;
                    Logger.DFZenvirel.Error(ex);
                }
            }

            /// <summary>
            /// Reached through Host.Invoke, so it runs on the UI thread; Dispose raises Disposed,
            /// which calls OnEditorDisposed and clears EditOrderControl.
            /// </summary>
            internal void RemoveEditor()
            {
                Host.Controls.Remove(EditOrderControl);
                EditOrderControl.Dispose();
            }

            /// <summary>
            /// CurrentRequest is still null here when nothing was submitted.
            /// </summary>
            internal void OnSubmitCompleted(Task task)
            {
                Callback?.Invoke(Result, CurrentRequest, ResultOrderId, ErrorMessage);
            }
        }

        /// <summary>
        /// Answers an open-position request with an empty result: Guid.Empty and
        /// OpenPosition.Empty. Handler is copied to a local before the null check, and the call is
        /// skipped when it is null.
        /// </summary>
        internal sealed class OpenPositionCallbackClosure
        {
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate Handler;
            public OblaRel Owner;

            internal void RaiseOpenPositionCompleted()
            {
                OnGetOpenPositionBySymbolAsyncCompletedDelegate handler = Handler;

                if (handler == null)
                {
                    return;
                }

                handler(Owner, Guid.Empty, OpenPosition.Empty);
            }
        }

        internal sealed class SymbolSelectionClosure
        {
            public SymbolSelection Selection;

            /// <summary>
            /// Ignores both arguments and always returns the stored Selection, matching a
            /// key/current-value update function.
            /// </summary>
            internal SymbolSelection GetSelection(string key, SymbolSelection current)
            {
                return Selection;
            }
        }

        private sealed class CancelOrderClosure
        {
            /// <summary>
            /// These constants name which order statuses block a cancel, confirm it, or end the
            /// wait without success.
            /// </summary>
            private const OrderStatus StatusBlockingCancel = OrderStatus.Editing;
            private const OrderStatus StatusCancelled = OrderStatus.Cancelled;
            private const OrderStatus StatusCancelFailed = OrderStatus.PartialAndConcluded;

            public Guid OrderId;
            public OblaRel Owner;
            public SingleRealMarketOrder MarketOrder;
            public string ErrorMessage;
            public bool Succeeded;

            /// <summary>
            /// Resolves the order first. A missing order only records and logs an error, and
            /// Succeeded is left unchanged. An order in Editing status fails at once. Otherwise
            /// Owner.CancelOrder is called, and on its failure the error is logged without setting
            /// Succeeded.
            /// </summary>
            internal void CancelOrderAsync()
            {
                try
                {
                    MarketOrder = ProgressForm.GetRealMarketOrder(OrderId, 511, 'ƒ') as SingleRealMarketOrder;

                    if (MarketOrder == null)
                    {
                        ErrorMessage = NamedEntry.DecodeString(1292040241, null, 6, 2);
                        LogCancelError();

                        return;
                    }

                    if (MarketOrder.Status == StatusBlockingCancel)
                    {
                        ErrorMessage = ComponentHelpers.ResolveCachedString(1714043871, 2, null);
                        Succeeded = false;
                        LogCancelError();

                        return;
                    }

                    if (Owner.CancelOrder(OrderId, out ErrorMessage))
                    {
                        Succeeded = true;
                    }
                    else
                    {
                        Logger.DFZenvirel.Error(FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(4, typeof(OpenPositionCallbackClosure), 1185398922, 28), ErrorMessage, 668, 711));
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFZenvirel.Error(ex);
                    ErrorMessage = ex.Message;
                    Succeeded = false;
                }
            }

            private void LogCancelError()
            {
                Logger.DFZenvirel.Error(FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(4, typeof(SymbolSelectionForm.ShowOnlyPredefinedClosure), 1185398922, 24), ErrorMessage, 597, 526));
            }

            /// <summary>
            /// Waits only when the cancel request was accepted. Succeeded is reset to false, then
            /// MarketOrder.Status is read repeatedly with no delay or timeout until it is Cancelled
            /// (success) or PartialAndConcluded (failure).
            /// </summary>
            internal void OnCancelCompleted(Task task)
            {
                try
                {
                    if (!Succeeded)
                    {
                        return;
                    }

                    Succeeded = false;

                    if (MarketOrder == null)
                    {
                        return;
                    }

                    while (true)
                    {
                        if (MarketOrder.Status == StatusCancelled)
                        {
                            Succeeded = true;

                            break;
                        }

                        if (MarketOrder.Status == StatusCancelFailed)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFZenvirel.Error(ex);
                    ErrorMessage = ex.Message;
                    Succeeded = false;
                }
            }
        }

        /// <summary>
        /// Both getters ignore their arguments and return the stored Price or Quantity.
        /// </summary>
        internal sealed class PriceClosure
        {
            public double Price;
            public int Quantity;

            internal double GetPrice(string key, double current)
            {
                return Price;
            }

            internal int GetQuantity(string key, int current)
            {
                return Quantity;
            }
        }

        private sealed class OpenPositionComparer
        {
            public OpenPosition Expected;
            public bool HasChanged;
            public Tuple<SymbolSelection, OpenPosition> Unchanged;

            /// <summary>
            /// Returns Unchanged when current or its position is null, or when Quantity or
            /// AveragePrice differs from Expected. Because double.Epsilon is the smallest positive
            /// double, this is effectively an exact match: an expected quantity of 10 against 10
            /// passes, while 10 against 11 returns Unchanged. Only a full match clears HasChanged
            /// and keeps current.
            /// </summary>
            internal Tuple<SymbolSelection, OpenPosition> Compare(string key, Tuple<SymbolSelection, OpenPosition> current)
            {
                if (current == null || current.Item2 == null)
                {
                    return Unchanged;
                }

                if (!(Math.Abs(current.Item2.Quantity - Expected.Quantity) < double.Epsilon))
                {
                    return Unchanged;
                }

                if (!(Math.Abs(current.Item2.AveragePrice - Expected.AveragePrice) < double.Epsilon))
                {
                    return Unchanged;
                }

                HasChanged = false;

                return current;
            }
        }

        private sealed class SymbolKeyHolder
        {
            public OblaRel Owner;
            public OnGetSymbolsWithOpenPositionCompletedDelegate Callback;
            public Guid RequestId;

            /// <summary>
            /// Callback is invoked in finally, so it always runs, receiving null when
            /// GetSymbolsWithOpenPosition throws.
            /// </summary>
            internal void Execute()
            {
                List<SymbolSelection> result = null;

                try
                {
                    result = Owner.GetSymbolsWithOpenPosition();
                }
                catch (Exception ex)
                {
                    Logger.DFZenvirel.Error(ex);
                    result = null;
                }
                finally
                {
                    Callback?.Invoke(Owner, RequestId, result);
                }
            }
        }

        internal sealed class OpenPositionBySymbolClosure
        {
            public OblaRel Owner;
            public SymbolSelection Symbol;
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate Callback;
            public Guid RequestId;

            /// <summary>
            /// Like SymbolKeyHolder.Execute: the callback always runs, with a null position when
            /// the lookup throws.
            /// </summary>
            internal void Execute()
            {
                OpenPosition result = null;

                try
                {
                    result = Owner.GetOpenPositionBySymbol(Symbol);
                }
                catch (Exception ex)
                {
                    Logger.DFZenvirel.Error(ex);
                    result = null;
                }
                finally
                {
                    Callback?.Invoke(Owner, RequestId, result);
                }
            }
        }

        internal sealed partial class OpenPositionsClosure
        {
            /// <summary>
            /// Feed, Callback and RequestId carry the state for an all-open-positions request.
            /// </summary>
            public OblaRel Feed;
            public OnGetAllOpenPositionsAsyncCompletedDelegate Callback;
            public Guid RequestId;
        }
    }
}
