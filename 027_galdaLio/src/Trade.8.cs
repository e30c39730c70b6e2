/*
 * Lets a trade open a DOM order window for its security, cancel itself, and report whether its
 * status is final. CreateDOM connects the window's clear-pending and place-order callbacks to this
 * trade. Cancel takes one of two paths. A trade with a non-empty correlation id asks the
 * security's data feed to cancel, and clears the id on success. Any other trade is removed from
 * the security's trade list, marked cancelled, and announced through a change event and the
 * strategy's changed flag.
 */
using System;
using DataFeed;
using zalneBex;
using System.Windows.Forms;

namespace galdaLio
{
    /// <summary>
    /// A class for a (pending) trade
    /// </summary>
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// creates DOM-Order window for this order
        /// </summary>
        /// <param name="startupPosition">start position of dom window</param>
        /// <returns>DOM Order window</returns>
        public virtual FrmBaseDOM CreateDOM(FormStartPosition startupPosition)
        {
            if ( SecurityRef == null )
                return null;

            // A window that is not a FrmBaseDOM yields null, so callers must handle null even when
            // a security is set.
            var dom = SecurityRef.CreateDOM ( startupPosition );
            if ( !( dom is FrmBaseDOM ) )
                return null;

            ( dom as FrmBaseDOM ).OnClearPendingOrders = CancelPendingOrders;
            ( dom as FrmBaseDOM ).OnPlaceOrder = PlaceOrder2;

            return dom as FrmBaseDOM;
        }

        /// <summary>
        /// cancel order
        /// </summary>
        public virtual bool Cancel()
        {
            if ( CorrelationId != Guid.Empty )
            {
                if ( SecurityRef == null )
                    return false;

                var feed = SecurityRef.DataFeed;
                if ( !( feed is IDataFeed ) )
                    return false;

                string message = string.Empty;
                var result = ( feed as IDataFeed ).CancelOrder(CorrelationId, out message);
                // Any message from the feed is reported, whether or not the cancel succeeded.
                if (!string.IsNullOrEmpty(message)) error(ci.Info010, message);
                if ( result )
                    CorrelationId = Guid.Empty;

                return result;
            }

            if ( SecurityRef == null )
                return false;

            SecurityRef.Trades.RemoveTrade ( this, true );
            StatusCode = OrderStatus.Cancelled;
            RaiseChanged ();

            var strategy = Strategy;
            if ( strategy != null )
                strategy.Changed = true;

            return true;
        }

        /// <summary>
        /// returns whether an order is completed (rejected, cancelled, filled)
        /// </summary>
        /// <returns></returns>
        public virtual bool IsComplete()
        {
            var result = false;
            var status = StatusCode;
            // Four statuses count as complete, so Expired returns true and any other status
            // returns false.
            if ( status == OrderStatus.Cancelled || status == OrderStatus.Filled || status == OrderStatus.Rejected || status == OrderStatus.Expired )
                result = true;

            return result;
        }
    }
}
