/*
 * Holds the per-call state objects that SaxoBank's asynchronous and callback-based order and
 * position operations capture. Each object is filled with its owner, request ID, inputs and
 * callback, and then one of its methods runs the broker call and reports back. The position and
 * symbol lookups catch exceptions, log them through Logger.DFSaxo, and still invoke their callback
 * from a finally block with a null result. The order-edit contexts store their outcome in fields
 * that a later completion method hands to the callback. The edit-control context and the fill
 * context signal completion to a waiting thread through a shared ThreadSafeBool.
 */
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpenPosition = DataFeed.OpenPosition;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Carries one multi-leg symbol lookup; Owner and RequestId are passed back with the result
        /// so the receiver can match the answer to its request.
        /// </summary>
        private sealed class AsyncOrderState
        {
            public SaxoBank Owner;
            public MultiLegSymbol MultiLegSymbol;
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate Callback;
            public Guid RequestId;

            internal void ExecuteMultiLegLookup()
            {
                OpenPosition position = null;
                try
                {
                    position = Owner.GetOpenPositionByMultiLegSymbol(MultiLegSymbol);
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                    position = null;
                }
                finally
                {
                    // Runs in finally so the callback fires even after a failure; after an
                    // exception the position is null, so receivers cannot tell "no position" from
                    // "lookup failed".
                    Callback?.Invoke(Owner, RequestId, position);
                }
            }
        }

        private sealed class MarginImpactKeys
        {
            public SingleRealMarketOrder TargetOrder;

            /// <summary>
            /// True when the order is a leg of TargetOrder, that is, when its MultiLegOrderID
            /// equals the target's OrderID; TargetOrder must be set before this predicate is used.
            /// </summary>
            internal bool MatchesMultiLegOrder(Order order)
            {
                return order.MultiLegOrderID == TargetOrder.OrderID;
            }
        }

        /// <summary>
        /// Submit fills Succeeded, OrderId and ErrorMessage, and OnSubmitCompleted only reads them,
        /// so Submit must finish before the completion runs; the Task parameter is not read.
        /// </summary>
        private sealed class EditOrderContext
        {
            public bool Succeeded;
            public SaxoBank Owner;
            public Guid RequestId;
            public OrderRequest Request;
            public Guid OrderId;
            public string ErrorMessage;
            public Action<bool, OrderRequest, Guid, string> Callback;

            internal void Submit()
            {
                try
                {
                    Succeeded = Owner.ProcessOrderRequest(RequestId, Request, out OrderId, out ErrorMessage);
                }
                catch (Exception ex)
                {
                    // An exception becomes a failed result carrying its message, so Callback still
                    // receives a reason.
                    ErrorMessage = ex.Message;
                    Succeeded = false;
                    Logger.DFSaxo.Error(ex);
                }
            }

            internal void OnSubmitCompleted(Task task)
            {
                Callback?.Invoke(Succeeded, Request, OrderId, ErrorMessage);
            }
        }

        /// <summary>
        /// Coordinates an interactive edit: the editor's event handlers set IsOpen to true when the
        /// user cancels, submits or the control is disposed, and SubmitEdit waits for that flag
        /// before acting on the outcome.
        /// </summary>
        private sealed class EditOrderControlContext
        {
            public CtlGenericEditOrder EditControl;
            public SaxoBank Owner;
            public Rectangle Bounds;
            public UserControl Host;
            public ThreadSafeBool IsOpen;
            public OrderRequest SubmittedRequest;
            public OrderRequest InitialRequest;
            public SingleRealMarketOrder Order;
            public bool Submitted;
            public OrderRequest ResultRequest;
            public Guid RequestId;
            public Guid OrderId;
            public string ErrorMessage;
            public Action<bool, OrderRequest, Guid, string> SubmitCallback;

            internal void ShowEditor()
            {
                var editControl = new CtlGenericEditOrder(Owner);
                editControl.Location = new Point(Bounds.Left, Bounds.Top);
                editControl.Size = Bounds.Size;
                // The field is assigned before the handlers are attached, because HandleSubmit
                // reads EditControl.Result and RemoveEditor disposes it.
                EditControl = editControl;

                Host.Controls.Add(EditControl);
                EditControl.OnCancel += HandleCancel;
                EditControl.OnSubmit += HandleSubmit;
                EditControl.Disposed += HandleDisposed;

                EditControl.SetOrderRequest(InitialRequest);
                EditControl.BringToFront();
                EditControl.Show();
            }

            /// <summary>
            /// Cancelling leaves SubmittedRequest null, so SubmitEdit reports Submitted as false
            /// without calling the broker.
            /// </summary>
            internal void HandleCancel(object sender, EventArgs e)
            {
                IsOpen.Value = true;
            }

            internal void HandleSubmit(object sender, EventArgs e)
            {
                SubmittedRequest = EditControl.Result;
                IsOpen.Value = true;
            }

            internal void HandleDisposed(object sender, EventArgs e)
            {
                // Clearing EditControl makes SubmitEdit skip RemoveEditor, since there is no
                // control left to remove.
                EditControl = null;
                IsOpen.Value = true;
            }

            internal void SubmitEdit()
            {
                // Blocks the calling thread, checking every 50 ms, until one of the three handlers
                // has set the flag; it returns only after a cancel, submit or dispose.
                while (!IsOpen.Value)
                    Task.Delay(50).Wait();

                // Control.Invoke runs RemoveEditor on the host's UI thread; the checks skip it
                // when the host or the editor is already gone.
                if (!Host.IsDisposed && !Host.Disposing && EditControl != null)
                    Host.Invoke(new MethodInvoker(RemoveEditor));

                // Nothing is sent when the user cancelled or when the order stopped being pending
                // while the editor was open.
                if (SubmittedRequest == null || !Order.IsPending)
                {
                    Submitted = false;
                    return;
                }

                try
                {
                    // ResultRequest is set before processing, so SubmitCallback receives the
                    // edited request even if ProcessOrderRequest throws.
                    ResultRequest = SubmittedRequest;
                    Submitted = Owner.ProcessOrderRequest(RequestId, SubmittedRequest, out OrderId, out ErrorMessage);
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                    Submitted = false;
                    Logger.DFSaxo.Error(ex);
                }
            }

            internal void RemoveEditor()
            {
                Host.Controls.Remove(EditControl);
                EditControl.Dispose();
            }

            /// <summary>
            /// Reads the fields SubmitEdit filled in, so it must run after SubmitEdit completes.
            /// </summary>
            internal void OnSubmitted(Task task)
            {
                SubmitCallback?.Invoke(Submitted, ResultRequest, OrderId, ErrorMessage);
            }
        }

        private sealed class ModifyOrderCall
        {
            public SaxoBank Owner;
            public Guid OrderId;
            public OrderRequest Request;
            public OnModifyOrderCompleteDelegate Callback;
            public Guid RequestId;

            internal void RunModifyOrder()
            {
                // ModifyOrder's result, new order ID and message go to Callback unchanged,
                // together with RequestId.
                bool result = Owner.ModifyOrder(OrderId, Request, out Guid newOrderId, out string message);
                Callback?.Invoke(RequestId, result, newOrderId, message);
            }
        }

        private sealed class AccountFilter
        {
            public string AccountKeyFilter;

            internal bool MatchesAccount(AccountDetails account)
            {
                // Uses string equality, which is ordinal and case-sensitive; a null filter matches
                // only accounts whose key is null.
                return account.AccountKey == AccountKeyFilter;
            }
        }

        private sealed class OrderContext
        {
            public SingleRealMarketOrder Order;

            /// <summary>
            /// Fits the update-factory shape of ConcurrentDictionary.AddOrUpdate: it ignores the
            /// key and the existing value and always returns Order, so the stored entry is
            /// replaced.
            /// </summary>
            internal RealMarketOrder ResolveOrder(string key, RealMarketOrder existing)
            {
                return Order;
            }
        }

        private sealed class OrderContext2
        {
            public SingleRealMarketOrder TargetOrder;

            internal bool MatchesOrderId(Order order)
            {
                // True for the order whose OrderID equals TargetOrder's, used to pick that one
                // order out of a collection.
                return order.OrderID == TargetOrder.OrderID;
            }
        }

        private sealed class FillContext
        {
            public SaxoBank Owner;
            public SingleRealMarketOrder Order;
            public ThreadSafeObject<string> Result;
            public ThreadSafeBool IsDone;

            /// <summary>
            /// Places Order through PlaceOrder2; only a false return stores the broker message in
            /// Result, so Result is left unchanged on success or on an exception.
            /// </summary>
            internal void LoadAccountString()
            {
                try
                {
                    string message = string.Empty;
                    if (!Owner.PlaceOrder2(Order, out message))
                    {
                        Logger.DFSaxo.Error(message);
                        Result.Value = message;
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                }
                finally
                {
                    // Set in finally so a thread waiting on IsDone is released even when
                    // PlaceOrder2 throws.
                    IsDone.Value = true;
                }
            }
        }

        private sealed class OpenPositionRequest
        {
            public SaxoBank Owner;
            public SymbolSelection Symbol;
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate Callback;
            public Guid RequestId;

            internal void RunSymbolLookup()
            {
                OpenPosition position = null;
                try
                {
                    position = Owner.GetOpenPositionBySymbol(Symbol);
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                    position = null;
                }
                finally
                {
                    // Invoked in finally, so the callback runs whether or not the lookup threw; a
                    // failed lookup is reported as a null position.
                    Callback?.Invoke(Owner, RequestId, position);
                }
            }
        }

        private sealed class OpenSymbolsCall
        {
            public SaxoBank Owner;
            public OnGetSymbolsWithOpenPositionCompletedDelegate Callback;
            public Guid RequestId;

            internal void RunSymbolsWithOpenPositions()
            {
                List<SymbolSelection> symbols = null;
                try
                {
                    symbols = Owner.GetSymbolsWithOpenPosition();
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                    symbols = null;
                }
                finally
                {
                    // A failure is reported as a null list rather than an empty one.
                    Callback?.Invoke(Owner, RequestId, symbols);
                }
            }
        }

        private sealed class AllOpenPositionsCall
        {
            public SaxoBank Owner;
            public OnGetAllOpenPositionsAsyncCompletedDelegate Callback;
            public Guid RequestId;

            internal void RunAllOpenPositions()
            {
                var positions = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
                try
                {
                    // Each stored record contributes at most one entry; records whose value,
                    // symbol or position is null are skipped.
                    foreach (var entry in OpenPositionRecord.Instances)
                    {
                        if (entry.Value == null)
                            continue;

                        if (entry.Value.GetSymbol3() == null || entry.Value.GetOpenPosition() == null)
                            continue;

                        // Flat positions are dropped: a quantity of 0 is skipped, while -5 or 5
                        // gives an absolute value of 5 and is kept.
                        if (Math.Abs(entry.Value.GetOpenPosition().Quantity) < double.Epsilon)
                            continue;

                        if (entry.Value.GetSymbol3().BrokerOrderParameters != null)
                            entry.Value.GetSymbol3().BrokerOrderParameters.Account = Owner.GetAccountString(entry.Value.GetSymbol3().BrokerOrderParameters);

                        // Keyed by the symbol object; if two records share a key, the later one in
                        // the enumeration replaces the earlier position.
                        positions.AddOrUpdate(entry.Value.GetSymbol3(), entry.Value.GetOpenPosition(), (symbol, existing) => entry.Value.GetOpenPosition());
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFSaxo.Error(ex);
                    // Any exception discards the partly filled dictionary, so the callback
                    // receives null rather than an incomplete set.
                    positions = null;
                }
                finally
                {
                    Callback?.Invoke(Owner, RequestId, positions);
                }
            }
        }

        private sealed partial class SelectionContext
        {
            public SymbolSelection Selection;
            /// <summary>
            /// Paired with Selection so the selected symbol and its numeric instrument identifier
            /// travel together.
            /// </summary>
            public long InstrumentId;
        }
    }
}
