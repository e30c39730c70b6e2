/*
 * Exposes the chart's mouse-button, series-move, drawing-completion and order events through
 * custom accessors, each storing its subscriber list in a backing delegate field, some held in
 * chartState and others on the control itself. Every accessor goes through AddEventHandler or
 * RemoveEventHandler, which replace the field without locks. This means concurrent subscribe and
 * unsubscribe calls from different threads do not overwrite each other's changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Gdip = global::System.Drawing;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Left-button press subscribers are kept in chartState, as are the other button,
        /// drawing-complete and order-price handler lists.
        /// </summary>
        public event EventHandler<OnMouseButtonEventArgs> OnLButtonDown
        {
            add { AddEventHandler(ref this.chartState.lButtonDownHandler, value); }
            remove { RemoveEventHandler(ref this.chartState.lButtonDownHandler, value); }
        }
        public event EventHandler<OnMouseButtonEventArgs> OnLButtonUp
        {
            add { AddEventHandler(ref this.chartState.lButtonUpHandler, value); }
            remove { RemoveEventHandler(ref this.chartState.lButtonUpHandler, value); }
        }
        public event EventHandler<OnMouseButtonEventArgs> OnRButtonDown
        {
            add { AddEventHandler(ref this.chartState.rButtonDownHandler, value); }
            remove { RemoveEventHandler(ref this.chartState.rButtonDownHandler, value); }
        }
        public event EventHandler<OnMouseButtonEventArgs> OnRButtonUp
        {
            add { AddEventHandler(ref this.chartState.rButtonUpHandler, value); }
            remove { RemoveEventHandler(ref this.chartState.rButtonUpHandler, value); }
        }
        /// <summary>
        /// Unlike the button events, this list lives in a field of the control itself, as do the
        /// order-cancelled and quantity-request lists.
        /// </summary>
        public event EventHandler<OnSeriesMovedEventArgs> OnSeriesMoved
        {
            add { AddEventHandler(ref this.seriesMovedHandler, value); }
            remove { RemoveEventHandler(ref this.seriesMovedHandler, value); }
        }
        public event EventHandler<OnUserDrawingCompleteEventArgs> OnUserDrawingComplete
        {
            add { AddEventHandler(ref this.chartState.userDrawingCompleteHandler, value); }
            remove { RemoveEventHandler(ref this.chartState.userDrawingCompleteHandler, value); }
        }

        public event EventHandler<OnOrderCancelledEventArgs> OnOrderCancelled
        {
            add { AddEventHandler(ref this.orderCancelledHandler, value); }
            remove { RemoveEventHandler(ref this.orderCancelledHandler, value); }
        }
        public event EventHandler<OnOrderPriceChangedEventArgs> OnOrderPriceChanged
        {
            add { AddEventHandler(ref this.chartState.orderPriceChangedHandler, value); }
            remove { RemoveEventHandler(ref this.chartState.orderPriceChangedHandler, value); }
        }
        public event EventHandler<OnOrderQuantityChangeRequestedEventArgs> OnOrderQuantityChangeRequested
        {
            add { AddEventHandler(ref this.orderQuantityHandler, value); }
            remove { RemoveEventHandler(ref this.orderQuantityHandler, value); }
        }

        /// <summary>
        /// Builds the combined delegate from a snapshot and publishes it with CompareExchange only
        /// if the field still holds that snapshot; if another thread changed it meanwhile, the loop
        /// retries with the value it just saw. Combining with a null snapshot yields just value, so
        /// the first subscriber needs no special case.
        /// </summary>
        private static void AddEventHandler<T>(ref T handler, T value) where T : class
        {
            T current = handler;
            T previous;
            do
            {
                previous = current;
                T combined = Delegate.Combine(previous as Delegate, value as Delegate) as T;
                current = Interlocked.CompareExchange(ref handler, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Mirrors AddEventHandler using Delegate.Remove. Removing the last subscriber leaves the
        /// field null, and removing a handler that was never added leaves the list unchanged,
        /// though the exchange still runs.
        /// </summary>
        private static void RemoveEventHandler<T>(ref T handler, T value) where T : class
        {
            T current = handler;
            T previous;
            do
            {
                previous = current;
                T reduced = Delegate.Remove(previous as Delegate, value as Delegate) as T;
                current = Interlocked.CompareExchange(ref handler, reduced, previous);
            }
            while (current != previous);
        }
    }
}
