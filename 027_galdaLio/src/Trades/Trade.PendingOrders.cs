/*
 * Handles this trade's orders through the instrument's data feed, closing of its DOM window,
 * currency conversion and labelling, and the change notification. BookClosing sets
 * FlaggedForReview and then calls OnFormClosing, which unlinks the trade from its security in the
 * background only for an unfilled paper trade closed from a DOM form. CancelAllPendingOrders asks
 * the feed to cancel each pending order for the symbol, cancels the trade, recalculates the
 * instrument's trades and refreshes the DOM, then reports any rejections together. OnChanged
 * stores handlers with lock-free compare-and-swap, and NotifyChanged raises it unless events are
 * disabled on the trade or its strategy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using calneVo;
using zalneBex;
using beeUI;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {

        #region Methods

        #region Events

        internal void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The trade must still be in its security's trade list, or there is nothing to unlink.
            if (Security?.Trades == null || !this.Security.Trades.ContainsTrade(this)) return;
            if (!(sender is FrmBaseDOM)) return;
            if (CompletionReason2 != OrderCompletionReason.PAPER_TRADING) return;
            // Any nonzero filled price means the trade has a fill, so it stays linked.
            if (Math.Abs(FilledPrice2) > double.Epsilon) return;
            if (!FlaggedForReview) return;
            // Unlinking runs on a thread-pool task, so the closing handler returns without waiting
            // for it.
            Task.Run(new Action(UnlinkFromSecurity));
        }

        /// <summary>
        /// Returns false without placing anything when there is no instrument or data feed. On
        /// acceptance the feed writes its order id into DataFeedOrderIDValue; on rejection the
        /// reason is logged and shown to the user.
        /// </summary>
        private bool TryPlaceOrder(object sender, OrderRequest request, double cancelrequestasset = 0)
        {
            // not registered or no datafeed reference
            if (Instrument == null || Instrument.DataFeed == null)
                return false;
            string result = string.Empty;
            // request an order task
            request.Tag = Instrument;
            if (Instrument.DataFeed.PlaceOrder(request, out DataFeedOrderIDValue, out result))
            {
                // executed
                return true;
            }
            zalneBex.Logger.Iceberg.Info("DELETE REQUEST REJECTED " + result);
            // not possible, send an alert to user to manual close
            beeDialogs.ShowTaskError(Resources.Trade.Trade_UnregEvents_Error, String.Format(Resources.Trade.TradeError_CloseOrder_Close_Format, result), true);
            return false;
        }

        private void CancelAllPendingOrders(object sender, bool userCancel)
        {
            // not registered, no book or no datafeed reference
            if (Instrument == null || Instrument.Trades == null || Instrument.domView == null || Instrument.DataFeed == null)
                return;

            string title = Instrument.Name;

            // if manual cancellation ask for confirmation
            if (userCancel && beeDialogs.ShowTaskDialog(Resources.Trade.Cancellation, String.Format(Resources.Trade.Trade_MarkOrderAsCancelled_Continue_Format, title), new string[] { String.Format(Resources.Trade.Continue, title), Resources.Trade.Decide_Later }, Form.ActiveForm, string.Empty, string.Empty, false, string.Empty) != 100) return;

            // request an order delete task
            List<Guid> pendingorders = DataFeed.DataManager.GetPendingOrders(Instrument.Symbol);

            List<string> orderresults = new List<string>();
            foreach (var item in pendingorders)
            {
                string result1 = string.Empty;
                // Accepted cancellations need no report; a rejected one keeps the order id, plus
                // the feed's reason when it gave one.
                if (Instrument.DataFeed.CancelOrder(item, out result1))
                    continue;
                // cancellation rejected, keep the reason
                string message = String.Format(Resources.Trade.Trade_MarkOrderAsCancelled_item_Format, item);
                if (!string.IsNullOrEmpty(result1))
                    message = string.Concat(message, " ", result1);
                orderresults.Add(message);
            }

            // The trade is cancelled and the book refreshed even when some cancellations were
            // rejected.
            Cancel();
            Instrument.Trades.ReCalculate();
            Resources.ColumnsHelper.ShowDOM(Instrument.domView, Instrument.Trades.Quantity);

            // All rejections go into one dialog, one per line.
            if (orderresults.Count > 0)
                beeDialogs.ShowTaskError(Resources.Trade.Trade_MarkOrderAsCancelled_Cancellations, String.Format(Resources.Trade.Trade_MarkOrderAsCancelled_select, title, orderresults.StringListJoin(Environment.NewLine)), true);
        }

        /// <summary>
        /// Trade dom window abort notification
        /// </summary>
        /// <param name="dom">dom sending form object</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void BookClosing(FrmBaseDOM dom)
        {
            // The flag must be set first, because OnFormClosing returns early unless
            // FlaggedForReview is true; the null event args are never read there.
            FlaggedForReview = true;
            OnFormClosing(dom, null);
        }

        #endregion

        #region Internal helpers

        /// <summary>
        /// Uses the filled exchange rate if nonzero, else the strategy's current rate when its
        /// exchange mode is not NONE, else 1. Example: filled rate 0 and an active strategy rate of
        /// 1.1 give 1.1, so ConvertToBase(100) returns 110.
        /// </summary>
        private double ComputeExchangeValue()
        {
            var rateo = FilledExchangeRate;
            if (Math.Abs(rateo) > double.Epsilon)
                return rateo;
            if (Strategy != null)
                if (Strategy.MonetaryExchangeInfo != null)
                    if (Strategy.MonetaryExchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.NONE)
                        rateo = Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            // A zero current rate also falls back to 1, so a conversion never multiplies by zero.
            if (Math.Abs(rateo) > double.Epsilon)
                return rateo;
            return 1;
        }

        internal double ConvertToBase(double quantity)
        {
            return quantity * ComputeExchangeValue();
        }

        /// <summary>
        /// Uses the instrument's strategy formatting when it exists; otherwise joins value and
        /// symbol, so 12.5 with symbol "EUR" gives "12.5 EUR".
        /// </summary>
        private string FormatValue(double val)
        {
            if (Instrument != null)
            {
                var strategy = Instrument.Strategy;
                if (strategy != null && strategy.MonetaryExchangeInfo != null)
                    return strategy.MonetaryExchangeInfo.GetCurrencyString(val, CurrencySymbol);
            }

            return string.Format("{0} {1}", val, CurrencySymbol);
        }

        #endregion

        #region Interface

        /// <summary>
        /// Returns the representative currency associated with a security property
        /// </summary>
        /// <param name="property">The property whose unit is requested</param>
        /// <returns>The name of the currency the property is expressed into</returns>
        public string GetPropertyCurrencySymbol(Properties property)
        {
            string result = this.CurrencySymbol;

            bool monetary;
            // The monetary figures of the root copy's list, by this enum's names.
            monetary = property == Properties.FilledPrice || property == Properties.UnderlyingNetPrice || property == Properties.Realized || property == Properties.BrokerCosts || property == Properties.Amount || property == Properties.NotionalExposure || property == Properties.BondAccruedRateo;
            if (!monetary)
            {
                return result;
            }
            if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
            {
                return Instrument.Strategy.MonetaryExchangeInfo.CurrencySymbol;
            }

            return result;
        }

        /// <summary>
        /// A notification that trade will be updated
        /// </summary>
        public event EventHandler<EventArgs> OnChanged
        {
            add
            {
                // Retries until no other thread has replaced changedHandler between the read and
                // the swap, so concurrent subscriptions are never lost.
                var oldHandler = changedHandler;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = oldHandler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Combine(assumed, value);
                    oldHandler = Interlocked.CompareExchange(ref changedHandler, newHandler, assumed);
                } while (oldHandler != assumed);
            }
            remove
            {
                // Same retry loop as add, so a removal cannot undo a concurrent add.
                var oldHandler = changedHandler;
                EventHandler<EventArgs> assumed;
                do
                {
                    assumed = oldHandler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Remove(assumed, value);
                    oldHandler = Interlocked.CompareExchange(ref changedHandler, newHandler, assumed);
                } while (oldHandler != assumed);
            }
        }

        internal void NotifyChanged()
        {
            if (!EventsEnabledValue) return;
            if (Strategy != null) if (!Strategy.EventsEnabled) return;
            // The local copy keeps a concurrent unsubscribe between the null check and the call
            // from invoking a null delegate.
            var eventHandler = changedHandler;
            eventHandler?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #endregion
    }
}
