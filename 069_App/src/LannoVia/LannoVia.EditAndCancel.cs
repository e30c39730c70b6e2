/*
 * Edits a followed live order by cancelling it and sending a replacement, and provides the
 * blocking cancel helper that every cancel in that flow goes through. For a standalone order, the
 * replacement is prepared and linked through ReplaceLiveOrder before the old order is cancelled.
 * It is then sent with its quantity reduced by whatever filled during the cancel. For an order
 * with a pending bracket sibling, both legs are cancelled and each quantity is reduced by its own
 * fill. The pair is then placed again at the smaller of the two quantities through
 * PlaceTakeProfitStopLoss. INT_CancelAndWait runs the cancel on a worker task and blocks for up to
 * 30 seconds waiting for confirmation.
 */
using zalneBex;
using beeUI;
using DataFeed;
using LannoVia.Properties;
using SymbolManagerConnector2;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LannoVia
{
    public partial class LannoVia
    {
        #region Orders Management

        /// <summary>
        /// Returns true with OrderID set to the new order's ID, or with an empty OrderID when the
        /// bracket path finds nothing left to place; Error is empty on every true return.
        /// </summary>
        private bool INT_EditOrder(Guid PreviousOrderID,
                OrderRequest Request,
                out Guid OrderID,
                out string Error)
        {
            // The out values are assigned first so every early return leaves them defined.
            OrderID = Guid.Empty;
            Error = string.Empty;
            if (Request == null)
            {
                Error = "order request is null";
                return false;
            }

            try
            {
                // The as cast yields null for an order that is not a SingleRealMarketOrder, so
                // such an order is reported as not followed.
                SingleRealMarketOrder iori = GetLiveOrder(PreviousOrderID) as SingleRealMarketOrder,
                    newIori;
                double executed1, executed2;
                if (iori == null)
                {
                    Error = $"LannoVia doesn't follow any order with ID = {PreviousOrderID}";
                    return false;
                }

                // With no siblings the order is edited as a standalone order; otherwise the first
                // sibling is treated as its bracket leg.
                if (iori.Siblings.Count == 0)
                {
                    if (!PrepareOrder(Request, out newIori, out Error))
                    {
                        Logger.DFIWBank.Error(Error);
                        return false;
                    }

                    if (newIori == null)
                    {
                        Error = "prepared order is missing";
                        Logger.DFIWBank.Error(Error);
                        return false;
                    }

                    // OrderID is set before the cancel, so it still holds the new ID on the later
                    // returns, including the true return where nothing is sent.
                    OrderID = newIori.ID;
                    if (!ReplaceLiveOrder(iori, newIori))
                    {
                        Error = "unable to replace the live order";
                        Logger.DFIWBank.Error(Error);
                        return false;
                    }

                    // The old order is cancelled only after the replacement is prepared and
                    // linked, so a failed preparation leaves the live order untouched; a failed
                    // cancel links the old order back in place of the unsent replacement and
                    // returns false.
                    if (!INT_CancelAndWait(PreviousOrderID, out executed1, out Error))
                    {
                        ReplaceLiveOrder(iori, iori);
                        return false;
                    }

                    // Only a Filled status on the old order reduces the request; Math.Abs handles
                    // signed fills. Example: Request.Quantity 100 and executed1 -40 give executed2
                    // 60, so 60 is sent; executed1 100 gives 0, so nothing is sent and true is
                    // returned.
                    if (iori.Status == OrderStatus.Filled)
                    {
                        executed2 = Request.Quantity - Math.Abs(executed1);
                        if (executed2 <= 0)
                        {
                            Logger.DFIWBank.Info("order already executed, nothing left to send");
                            beeDialogs.ShowTaskMessage(Resources.LannoVia.ResourceText10(),
                                string.Format(Resources.LannoVia.ResourceText08(), iori.FilledQuantity, executed2),
                                true,
                                null);
                            Error = string.Empty;
                            return true;
                        }

                        Request.Quantity = executed2;
                    }

                    // The order is sent under newIori's ID, which is already linked in place of
                    // the old order.
                    return SendPreparedOrder(Request, newIori.ID, out Error);
                }
                else
                {
                    SingleRealMarketOrder previousBracket =
                        iori.Siblings.FirstOrDefault() as SingleRealMarketOrder;
                    // Clearing the siblings makes the recursive call take the standalone path,
                    // because Count is then zero; the live order loses a first sibling that is
                    // missing, of another type or no longer pending.
                    if (previousBracket == null)
                    {
                        iori.Siblings.Clear();
                        return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                    }

                    if (!previousBracket.IsPending)
                    {
                        iori.Siblings.Clear();
                        return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                    }

                    OrderRequest bracket = previousBracket.Request;
                    if (bracket == null)
                    {
                        Error = "bracket order request not found";
                        return false;
                    }

                    // The main order is cancelled first and the bracket leg second; either failure
                    // returns false.
                    if (!INT_CancelAndWait(PreviousOrderID, out executed1, out Error))
                        return false;

                    // Unlike the standalone path, a fully filled leg is set to zero instead of
                    // returning, and the minimum below decides the outcome.
                    if (iori.Status == OrderStatus.Filled)
                    {
                        executed2 = Request.Quantity - Math.Abs(executed1);
                        if (executed2 <= 0)
                            Request.Quantity = 0;
                        else
                            Request.Quantity = executed2;
                    }

                    if (!INT_CancelAndWait(previousBracket.ID, out executed1, out Error))
                        return false;

                    if (previousBracket.Status == OrderStatus.Filled)
                    {
                        executed2 = bracket.Quantity - Math.Abs(executed1);
                        if (executed2 <= 0)
                            bracket.Quantity = 0;
                        else
                            bracket.Quantity = executed2;
                    }

                    // Example: 60 remaining on Request and 100 on bracket set both to 60; if
                    // either leg is zero, nothing is placed and true is returned with an empty
                    // OrderID.
                    double newQty = Math.Min(Math.Abs(Request.Quantity), Math.Abs(bracket.Quantity));
                    if (Math.Abs(newQty) < double.Epsilon)
                    {
                        Logger.DFIWBank.Debug("bracket quantity is zero, nothing to place");
                        beeDialogs.ShowTaskMessage(Resources.LannoVia.ResourceText10(),
                            Resources.LannoVia.ResourceText09(),
                            true,
                            null);
                        OrderID = Guid.Empty;
                        Error = string.Empty;
                        return true;
                    }

                    Request.Quantity = newQty;
                    bracket.Quantity = newQty;

                    Guid orderID1, orderID2;
                    orderID1 = orderID2 = Guid.Empty;

                    // The argument order is swapped so that Request fills the second position when
                    // the live order is the StopLoss leg and the first position otherwise; OrderID
                    // takes the out ID from the same position as Request.
                    if (iori.BracketOrderType == BracketOrderType.StopLoss)
                    {
                        bool placed = PlaceTakeProfitStopLoss(bracket, Request, out orderID1, out orderID2, out Error);
                        if (placed)
                            OrderID = orderID2;
                        return placed;
                    }
                    else
                    {
                        bool placed = PlaceTakeProfitStopLoss(Request, bracket, out orderID1, out orderID2, out Error);
                        if (placed)
                            OrderID = orderID1;
                        return placed;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
                Error = ex.Message;
                OrderID = Guid.Empty;
                return false;
            }
        }

        /// <summary>
        /// Cancels one order and blocks until it is confirmed; returns true only when the
        /// confirming notification reports Cancelled or Filled, with filled taken from its
        /// FilledQuantity.
        /// </summary>
        private bool INT_CancelAndWait(Guid OrderID,
            out double filled,
            out string Error)
        {
            Task task;
            CancelOrderOperation first = new CancelOrderOperation();

            first.OrderID = OrderID;
            first.Bank = this;
            filled = 0;
            Error = string.Empty;
            try
            {
                // These fields are reset before the task starts, because they are read after the
                // wait to decide the result.
                first.taskResult = false;
                first.taskError = string.Empty;
                first.oldNotify = null;

                // The wait is on the continuation, so it covers both CancelOrder2 and
                // OnCancelCompleted.
                task =
                    Task.Run(new Action(first.CancelOrder2))
                        .ContinueWith(first.OnCancelCompleted);

                if (task == null)
                {
                    Error = Properties.Resources.cancelRequestNotSent;
                    Logger.DFIWBank.Error(Error);
                    return false;
                }

                // A timeout returns false but does not stop the task, since Task.Wait does not
                // cancel it.
                if (!task.Wait(30000))
                {
                    Error = Properties.Resources.cancelConfirmationTimeout;
                    Logger.DFIWBank.Error(Error);
                    return false;
                }

                if (!first.taskResult)
                {
                    Error = first.taskError;
                    Logger.DFIWBank.Error(Error);
                    return false;
                }

                // A successful task result without a notification still counts as a failure.
                if (first.oldNotify == null)
                {
                    Error = "cancel call returned no error but current order request didn't get cancel confirmation";
                    Logger.DFIWBank.Error(Error);
                    return false;
                }

                // filled is assigned before the status check, so the caller receives the fill even
                // when the confirmation is rejected.
                filled = first.oldNotify.FilledQuantity;
                if (first.oldNotify.Status != OrderStatus.Cancelled
                    && first.oldNotify.Status != OrderStatus.Filled)
                {
                    Error = Properties.Resources.cancelOrderConfirmationRejected;
                    Logger.DFIWBank.Error(Resources.ErrCodes.finishedOK + Error);
                    return false;
                }

                Logger.DFIWBank.Debug("cancel confirmed for order " + first.oldNotify.ID.ToString());
                return true;
            }
            catch (Exception ex)
            {
                // This also catches the AggregateException that Wait throws when the task faults.
                Logger.DFIWBank.Error(ex);
                Error = ex.Message;
                return false;
            }
        }

        #endregion
    }
}
