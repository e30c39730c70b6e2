/*
 * Replaces a live order with a new request, rebuilds both legs of a bracket order at a common
 * size, and maps a chart selection onto a supported bar interval. ProcessOrder looks up the
 * current order and hands a single order to PrepareOrder, EditOrder and SendPreparedOrder. For an
 * order with a sibling leg it calls PlaceTakeProfitStopLoss instead. Before sizing either kind, it
 * calls AwaitOrderCompletion to learn how much had already filled and takes that amount off the
 * new quantity. The OrderRequest objects passed in are changed in place.
 */
using zalneBex;
using beeUI;
using DataFeed;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        /// <summary>
        /// Returns true when the replacement went through or when nothing is left to send.
        /// newOrderId carries the order now standing for the old one, and error holds the reason on
        /// failure. Any exception is logged and turned into a false result carrying its message.
        /// </summary>
        private bool ProcessOrder(Guid orderId, OrderRequest request, out Guid newOrderId, out string error)
        {
            RealMarketOrder existingOrder;
            SingleRealMarketOrder preparedOrder;
            double filledQuantity;

            newOrderId = Guid.Empty;
            error = string.Empty;

            if (request is null)
            {
                error = "order is null";
                return false;
            }

            try
            {
                // The 'as' cast means an order of any other type is reported as not found, the
                // same as a missing ID.
                existingOrder = RealMarketOrder.GetByID(orderId) as SingleRealMarketOrder;
                if (existingOrder is null)
                {
                    error = "internal order not found";
                    return false;
                }

                if (existingOrder.Status == OrderStatus.Filled)
                {
                    error = "order is already filled";
                    return false;
                }

                // Without a sibling the order is replaced directly; with one, both legs of the
                // bracket are rebuilt further down.
                if (existingOrder.Siblings.Count == 0)
                {
                    if (!PrepareOrder(request, out preparedOrder, out error))
                    {
                        Logger.DFFendetix.Error(error);
                        return false;
                    }

                    if (preparedOrder is null)
                    {
                        error = "prepared order is null";
                        Logger.DFFendetix.Error(error);
                        return false;
                    }

                    // newOrderId keeps this value on the early true return below, when nothing is
                    // left to send.
                    newOrderId = preparedOrder.ID;

                    if (!SingleRealMarketOrder.EditOrder(this, (SingleRealMarketOrder)existingOrder, preparedOrder))
                    {
                        error = "unable to replace the order";
                        Logger.DFFendetix.Error(error);
                        return false;
                    }

                    // Status is read after the edit. For a partly filled order the absolute fill
                    // is subtracted: a request of 10 with 4 filled leaves 6 to send. With 10
                    // filled the remainder is 0, so a dialog reports it and the method returns
                    // true without sending.
                    if (existingOrder.Status == OrderStatus.Partial)
                    {
                        if (!AwaitOrderCompletion(orderId, out filledQuantity, out error))
                        {
                            return false;
                        }

                        double remainingQuantity = request.Quantity - Math.Abs(filledQuantity);

                        if (remainingQuantity <= 0)
                        {
                            Logger.DFFendetix.Debug("nothing left to send");
                            beeDialogs.ShowTaskMessage(global::Fendetix.Resources.Fendetix.GetStringL(), string.Format(global::Fendetix.Resources.Fendetix.GetStringJ(), existingOrder.FilledQuantity, remainingQuantity), true, null);
                            error = string.Empty;
                            return true;
                        }

                        request.Quantity = remainingQuantity;
                    }

                    return SendPreparedOrder(request, preparedOrder.ID, out error);
                }

                // Only the first sibling is used. A missing or no longer pending sibling is
                // dropped by clearing the list, and the recursive call re-enters with that list,
                // reaching the single-order path once it is empty.
                RealMarketOrder sibling = existingOrder.Siblings.FirstOrDefault() as SingleRealMarketOrder;

                if (sibling is null || !sibling.IsPending)
                {
                    existingOrder.Siblings.Clear();

                    return ProcessOrder(orderId, request, out newOrderId, out error);
                }

                if (!(((SingleRealMarketOrder)sibling).Request is OrderRequest siblingRequest))
                {
                    error = "Unable to get sibling request";
                    return false;
                }

                // Both legs are awaited in turn, and each is reduced by its own fill and floored
                // at 0. filledQuantity is reused for the second call, so the first leg's fill must
                // be applied before it.
                if (!AwaitOrderCompletion(orderId, out filledQuantity, out error))
                {
                    return false;
                }

                if (existingOrder.Status == OrderStatus.Partial)
                {
                    double requestRemaining = request.Quantity - Math.Abs(filledQuantity);

                    if (requestRemaining <= 0)
                    {
                        request.Quantity = 0;
                    }
                    else
                    {
                        request.Quantity = requestRemaining;
                    }
                }

                if (!AwaitOrderCompletion(sibling.ID, out filledQuantity, out error))
                {
                    return false;
                }

                if (sibling.Status == OrderStatus.Partial)
                {
                    double siblingRemaining = siblingRequest.Quantity - Math.Abs(filledQuantity);

                    if (siblingRemaining <= 0)
                    {
                        siblingRequest.Quantity = 0;
                    }
                    else
                    {
                        siblingRequest.Quantity = siblingRemaining;
                    }
                }

                // Both legs get the smaller absolute remainder so they cover the same size: a
                // request of 6 and a sibling of 10 gives 6 for each. A result below double.Epsilon
                // ends with a dialog and true, with an empty newOrderId.
                double quantity = Math.Min(Math.Abs(request.Quantity), Math.Abs(siblingRequest.Quantity));

                if (Math.Abs(quantity) < double.Epsilon)
                {
                    Logger.DFFendetix.Debug("no quantity left for the bracket orders");
                    beeDialogs.ShowTaskMessage(global::Fendetix.Resources.Fendetix.GetStringL(), global::Fendetix.Resources.Fendetix.GetStringK(), true, null);
                    newOrderId = Guid.Empty;
                    error = string.Empty;
                    return true;
                }

                request.Quantity = quantity;
                siblingRequest.Quantity = quantity;
                Guid firstOrderId = Guid.Empty;
                Guid secondOrderId = Guid.Empty;

                // Argument order depends on which leg the existing order is. A stop-loss order
                // goes second and the second returned ID becomes newOrderId; otherwise it goes
                // first and the first ID is returned.
                if (existingOrder.BracketOrderType == BracketOrderType.StopLoss)
                {
                    bool placed = PlaceTakeProfitStopLoss(siblingRequest, request, out firstOrderId, out secondOrderId, out error);
                    if (placed)
                    {
                        newOrderId = secondOrderId;
                    }
                    return placed;
                }

                bool result = PlaceTakeProfitStopLoss(request, siblingRequest, out firstOrderId, out secondOrderId, out error);
                if (result)
                {
                    newOrderId = firstOrderId;
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                error = ex.Message;
                newOrderId = Guid.Empty;
                return false;
            }
        }

        /// <summary>
        /// Runs context.CancelOrderWithRetry on a background task with OnOrderStatusChecked as its
        /// continuation. It waits up to 30 seconds, then reads IsSuccess, ErrorMessage and Order
        /// from the shared context. Success needs IsSuccess, a non-null Order and a suitable
        /// status, and filledQuantity comes from that order. Each failure is logged and returns
        /// false with error set.
        /// </summary>
        private bool AwaitOrderCompletion(Guid orderId, out double filledQuantity, out string error)
        {
            OrderCancelContext context = new OrderCancelContext();
            context.OrderId = orderId;
            context.Owner = this;

            filledQuantity = 0;
            error = string.Empty;

            try
            {
                // The context fields are reset first, so anything read after the wait comes from
                // the task's methods.
                context.IsSuccess = false;
                context.ErrorMessage = string.Empty;
                context.Order = null;

                IDisposable pending = Task.Factory.StartNew(new Action(context.CancelOrderWithRetry)).ContinueWith(new Action<Task>(context.OnOrderStatusChecked));

                if (!(pending is Task))
                {
                    error = "task is null";
                    Logger.DFFendetix.Error(string.Concat("beeBook - CoinFLEX | GetFilledQuantityAndAvgPriceAfterSending: ", error));
                    return false;
                }

                // The wait is on the continuation rather than the first task, so the status check
                // has run before the context fields are read.
                if (!((Task)pending).Wait(30000))
                {
                    error = "timeout";
                    Logger.DFFendetix.Error(string.Concat("beeBook - CoinFLEX | GetFilledQuantityAndAvgPriceAfterSending: ", error));
                    return false;
                }

                if (!context.IsSuccess)
                {
                    error = context.ErrorMessage;
                    Logger.DFFendetix.Error(string.Concat("beeBook - CoinFLEX | GetFilledQuantityAndAvgPriceAfterSending: ", error));
                    return false;
                }

                if (context.Order is null)
                {
                    error = "internal order not found";
                    Logger.DFFendetix.Error(string.Concat("beeBook - CoinFLEX | GetFilledQuantityAndAvgPriceAfterSending: ", error));
                    return false;
                }

                // This is assigned before the status test, so a rejected status still writes the
                // out value while the result is false.
                filledQuantity = context.Order.FilledQuantity;

                // Any status other than Cancelled or Partial, Filled included, is treated as a
                // failure.
                if (context.Order.Status != OrderStatus.Cancelled && context.Order.Status != OrderStatus.Partial)
                {
                    error = "order is not filled";
                    Logger.DFFendetix.Error(string.Concat("beeBook - CoinFLEX | GetFilledQuantityAndAvgPriceAfterSending: ", error));
                    return false;
                }

                Logger.DFFendetix.Debug(string.Concat("beeBook - CoinFLEX | order with ID ", context.Order.ID.ToString()));
                return true;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Converts a minutely or hourly selection to minutes and finds a bar size in BarIntervals
        /// that divides them. It returns that size as minutes and the number of bars as multiplier.
        /// A null selection or any other periodicity returns false with both outputs at 0.
        /// </summary>
        private static bool TryConvertInterval(ChartSelection selection, out int minutes, out int multiplier)
        {
            minutes = multiplier = 0;

            if (selection == null)
            {
                return false;
            }

            switch (selection.Periodicity)
            {
                case Periodicity.Minutely:
                    minutes = selection.Interval;
                    multiplier = 1;
                    break;

                case Periodicity.Hourly:
                    minutes = 60 * selection.Interval;
                    multiplier = 1;
                    break;

                default:
                    return false;
            }

            // Entries are tried in the order BarIntervals yields them, and the first exact match
            // or divisor wins, skipping entries larger than the target. For example, Hourly with
            // Interval 2 gives 120. An exact 120 keeps multiplier 1, while reaching 60 first gives
            // minutes 60 and multiplier 2.
            foreach (int interval in BarIntervals)
            {
                if (minutes == interval)
                {
                    return true;
                }
                if (minutes < interval)
                {
                    continue;
                }
                if (minutes % interval == 0)
                {
                    multiplier = minutes / interval;
                    minutes = interval;

                    return true;
                }
            }

            // When no entry matched, minutes and multiplier keep the converted values rather than
            // 0.
            return false;
        }
    }
}
