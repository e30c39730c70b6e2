/*
 * Polls a shared order cache's message queue and turns order-status messages into status changes
 * on matching market orders. Each changed order is passed to the cache's callback. ProcessMessages
 * loops until the cache's IsRefreshing flag turns true, sleeping 50 ms while messages are disabled
 * or the queue is empty. Quote ticks reach subscribers through RaiseNewQuote and the lock-free
 * OnNewQuote event. EnsureMainForm creates one progress form while putting focus back where it
 * was.
 */
using XRemoting;
using XRemoting.Data;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using System.Threading;
using System.Collections.Concurrent;
using System.Diagnostics;
using zalneBex;
using calneVo;
using AccountsDetails;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {

#region Window manager        
        /// <summary>
        /// Creates ActiveComponent only when none exists. The focused handle is read before the
        /// form is built and restored afterwards, so focus returns to the window that held it; a
        /// zero handle means there is nothing to restore.
        /// </summary>
        private static void EnsureMainForm()
        {
            if (ActiveComponent != null)
                return;
            IntPtr focusedHandle = GetFocusedHandle();
            ActiveComponent = new ProgressForm();
            // Closing the form calls BarSelectors.Instance.ClearChartForm.
            ActiveComponent.FormClosed += new FormClosedEventHandler(BarSelectors.Instance.ClearChartForm);
            if (focusedHandle != IntPtr.Zero)
                SetFocusedHandle(focusedHandle);
        }
#endregion

#region Receiving orders
        private void ProcessMessages()
        {
            string s1 = string.Empty;
            string s2 = string.Empty;
            double d1 = double.NaN;
            int i1 = 0;
            StringBuilder sb1 = new StringBuilder();
            // The flag is tested only between messages, so a message already being handled
            // finishes before the loop exits.
            while (!orderCache.IsRefreshing.Value)
            {
                try
                {
                    // While disabled, messages stay queued; the sleep keeps the loop from
                    // spinning.
                    if (!orderCache.MessagesEnabled.Value)
                    {
                        Thread.Sleep(50);
                        continue;
                    }
                    XRemoting.Data.Message msg;
                    if (!orderCache.Messages.TryDequeue(out msg))
                    {
                        Thread.Sleep(50);
                        continue;
                    }
                    // Null and non-OrderStatus messages are dequeued and dropped.
                    if (msg == null)
                        continue;
                    if (msg.MessageType != MessageTypes.OrderStatus)
                        continue;
                    // Reset per message so values from the previous message cannot carry over; NaN
                    // and 0 mean "not supplied".
                    s1 = string.Empty;
                    s2 = string.Empty;
                    d1 = double.NaN;
                    i1 = 0;
                    sb1 = new StringBuilder();
                    sb1.Append(Resources.Zenvirel.RCVD_ORDER);
                    foreach (Field field in msg.Fields)
                    {
                        if (field == null)
                            continue;
                        // Builds the log line as the RCVD_ORDER prefix plus "|label=value" per
                        // field; other field types log the label with no value.
                        sb1.Append("|"+field.Label + "=");
                        if (field is StringField)
                            sb1.Append((field as StringField).Value);
                        else if (field is IntegerField)
                            sb1.Append((field as IntegerField).Value.ToString());
                        else if (field is DecimalField)
                            sb1.Append((field as DecimalField).Value.ToString());
                        // Each cast relies on the label carrying that field type; a different type
                        // makes the cast null, and reading Value then throws into the catch below,
                        // so the order is left untouched. A repeated label keeps its last value.
                        if (field.Label == "opt3_order_id")
                            s1 = (field as StringField).Value;
                        if (field.Label == "opt3_order_stat")
                            s2 = (field as StringField).Value;
                        if (field.Label == "opt3_order_price")
                            d1 = (field as DecimalField).Value;
                        if (field.Label == "opt3_order_filled_all")
                            i1 = (field as IntegerField).Value;
                    }
                    zalneBex.Logger.DFZenvirel.Debug(sb1.ToString());
                    // Messages without an order id or status are logged but not applied.
                    if (string.IsNullOrEmpty(s1))
                        continue;
                    if (string.IsNullOrEmpty(s2))
                        continue;
                    SingleRealMarketOrder order;
                    // Only orders already registered under this id in MarketOrdersByKey are
                    // updated.
                    if (!orderCache.MarketOrdersByKey.TryGetValue(s1, out order))
                        order = null;
                    if (order == null)
                        continue;
                    // Starts from the current status, so an unrecognised code leaves it as is,
                    // though the order is still reassigned and notified.
                    OrderStatus status = order.Status;
                    if (s2 is string)
                    {
                        // One-character codes carry the full meaning. For example, "E" with price
                        // 101.5 and quantity 10 sets FilledDateTime to now, FilledPrice 101.5,
                        // FilledQuantity 10 and Status Filled. A NaN price or zero quantity keeps
                        // the earlier value.
                        switch (s2.Length)
                        {
                            case 1:
                            switch (s2[0])
                            {
                                case '$':
                                status = OrderStatus.InBook;
                                break;
                                case 'C':
                                order.FilledDateTime = DateTime.Now;
                                if (!double.IsNaN(d1))
                                    order.FilledPrice = d1;
                                if (i1 != 0)
                                    order.FilledQuantity = i1;
                                status = OrderStatus.PartialAndConcluded;
                                break;
                                case 'D':
                                status = OrderStatus.Cancelled;
                                break;
                                case 'E':
                                order.FilledDateTime = DateTime.Now;
                                if (!double.IsNaN(d1))
                                    order.FilledPrice = d1;
                                if (i1 != 0)
                                    order.FilledQuantity = i1;
                                status = OrderStatus.Filled;
                                break;
                                case 'P':
                                order.FilledDateTime = DateTime.Now;
                                if (!double.IsNaN(d1))
                                    order.FilledPrice = d1;
                                if (i1 != 0)
                                    order.FilledQuantity = i1;
                                status = OrderStatus.Partial;
                                break;
                                case 'R':
                                status = OrderStatus.NoExec;
                                break;
                                case 'W':
                                status = OrderStatus.InBook;
                                break;
                            }
                            break;
                            // Two-character codes are matched on their first character only, so
                            // any code starting with 'P' maps to InBook and any starting with 'N'
                            // maps to NoExec.
                            case 2:
                            switch (s2[0])
                            {
                                case 'P':
                                status = OrderStatus.InBook;
                                break;
                                case 'N':
                                status = OrderStatus.NoExec;
                                break;
                            }
                            break;
                        }
                    }

                    order.Status = status;

                    // Runs for every matched order, whether or not the status changed.
                    NotifyOrderFilled(order);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFZenvirel.Error(ex);
                }
            }
        }
#endregion

#region IDataFeed implementation

        /// <summary>
        /// Logs the order under an "[[OrderUpdated]]" tag, then hands it to the cache's callback
        /// with this feed as sender. Null orders are ignored.
        /// </summary>
        internal void NotifyOrderFilled(SingleRealMarketOrder order)
        {
            if (order == null)
                return;
            string s1 = "[[OrderUpdated]] "+order;
            zalneBex.Logger.DFZenvirel.Info(s1);
            if(orderCache.OrderStatusCallback!=null)
                orderCache.OrderStatusCallback.Invoke(this, order);
        }

        /// <summary>
        /// Drops ticks while the cache is not running. Exceptions from handlers are logged here,
        /// not passed back to the caller.
        /// </summary>
        private void RaiseNewQuote(Tick tick)
        {
            try
            {
                if (!orderCache.IsRunning.Value)
                    return;
                if (tick == null)
                    return;
                // The handler is copied to a local first, so a concurrent unsubscribe cannot turn
                // it null between the check and the call.
                var s1 = newQuote;
                if (s1 == null)
                    return;
                s1(tick);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }
        }


        /// <summary>
        /// Add and remove each build a new delegate from a snapshot of newQuote and swap it in with
        /// CompareExchange. They retry when another thread changed the field in the meantime, so
        /// concurrent subscriptions are not lost without a lock.
        /// </summary>
        public event NewQuoteHandler OnNewQuote
        {
            add
            {
                NewQuoteHandler original;
                NewQuoteHandler combined;
                do
                {
                    original = newQuote;
                    combined = (NewQuoteHandler)Delegate.Combine(original, value);                
                } while (Interlocked.CompareExchange(ref newQuote, combined, original) != original);
            }
            remove
            {
                NewQuoteHandler original;
                NewQuoteHandler combined;
                do
                {
                    original = newQuote;
                    combined = (NewQuoteHandler)Delegate.Remove(original, value);
                } while (Interlocked.CompareExchange(ref newQuote, combined, original) != original);
            }
        }
        #endregion
    }
}
