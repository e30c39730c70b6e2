/*
 * Publishes the chart control's notifications as events whose subscriber lists sit in explicit
 * delegate fields rather than compiler-managed storage. Four events keep their lists on fields of
 * chartState; the others keep them on fields of the control, so whatever raises an event must
 * invoke that same field. Every add and remove accessor runs the same lock-free retry loop: it
 * snapshots the field, builds a new combined or reduced delegate, and publishes it with
 * Interlocked.CompareExchange only if the field still holds the snapshot. Delegates are immutable,
 * so a thread that loses a race simply retries against the newer list instead of overwriting it.
 */
using System;
using System.Threading;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Subscribers are stored in chartState.DeleteSeriesHandler, so the list lives with the
        /// chart state object rather than on the control.
        /// </summary>
        public event EventHandler<OnDeleteSeriesEventArgs> OnDeleteSeries
        {
            // The loop repeats until the exchange succeeds. For example, if the field holds A,
            // this thread builds A+B while another thread installs A+C; the exchange then fails
            // and returns A+C, and the retry installs A+C+B, so neither subscriber is dropped.
            add
            {
                // The first read may already be stale when the exchange runs, which is why the
                // read is only a starting guess for the loop.
                EventHandler<OnDeleteSeriesEventArgs> eventHandler = this.chartState.DeleteSeriesHandler;
                EventHandler<OnDeleteSeriesEventArgs> eventHandler2;
                do
                {
                    // eventHandler2 keeps the expected value, while eventHandler is reused to
                    // receive whatever the field actually held at exchange time.
                    eventHandler2 = eventHandler;
                    // Delegate.Combine with a null list yields value itself, so the first
                    // subscriber needs no special case; adding the same handler twice makes it run
                    // twice per raise.
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnDeleteSeriesEventArgs>>(ref this.chartState.DeleteSeriesHandler, (EventHandler<OnDeleteSeriesEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Mirrors add but shrinks the list, using the same compare-and-retry so a concurrent
            // add is not undone.
            remove
            {
                EventHandler<OnDeleteSeriesEventArgs> eventHandler = this.chartState.DeleteSeriesHandler;
                EventHandler<OnDeleteSeriesEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove drops the last occurrence of value; an unknown handler
                    // leaves the list unchanged, and removing the only subscriber leaves null, so
                    // code raising the event has to check for null.
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnDeleteSeriesEventArgs>>(ref this.chartState.DeleteSeriesHandler, (EventHandler<OnDeleteSeriesEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Subscribers are stored on chartState.MouseOverHandler and receive OnMouseMoveEventArgs.
        /// </summary>
        public event EventHandler<OnMouseMoveEventArgs> OnMouseOver
        {
            // Same snapshot, combine and compare-exchange retry as OnDeleteSeries, applied to
            // chartState.MouseOverHandler.
            add
            {
                EventHandler<OnMouseMoveEventArgs> eventHandler = this.chartState.MouseOverHandler;
                EventHandler<OnMouseMoveEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnMouseMoveEventArgs>>(ref this.chartState.MouseOverHandler, (EventHandler<OnMouseMoveEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Retries until the reduced list is published over the exact snapshot it was built
            // from.
            remove
            {
                EventHandler<OnMouseMoveEventArgs> eventHandler = this.chartState.MouseOverHandler;
                EventHandler<OnMouseMoveEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnMouseMoveEventArgs>>(ref this.chartState.MouseOverHandler, (EventHandler<OnMouseMoveEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Backed by the control's own paintHandler field, not by chartState.
        /// </summary>
        public event EventHandler<OnPaintEventArgs> OnPaintPanel
        {
            // Combining into paintHandler follows the retry loop, so handlers added from different
            // threads all end up in the list.
            add
            {
                EventHandler<OnPaintEventArgs> eventHandler = this.paintHandler;
                EventHandler<OnPaintEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnPaintEventArgs>>(ref this.paintHandler, (EventHandler<OnPaintEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Removing a handler that is not subscribed writes back an identical list and ends
            // after one pass.
            remove
            {
                EventHandler<OnPaintEventArgs> eventHandler = this.paintHandler;
                EventHandler<OnPaintEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnPaintEventArgs>>(ref this.paintHandler, (EventHandler<OnPaintEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// The subscriber list for scrolling lives in the control's refreshHandler field, so code
        /// signalling a scroll must invoke refreshHandler.
        /// </summary>
        public event EventHandler OnScroll
        {
            // The loop exits only when CompareExchange returns the snapshot, meaning no other
            // thread changed refreshHandler in between.
            add
            {
                EventHandler eventHandler = this.refreshHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.refreshHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Delegate.Remove on a null refreshHandler returns null, so removing from an empty
            // event is harmless.
            remove
            {
                EventHandler eventHandler = this.refreshHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.refreshHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Stored on chartState.ItemRightClickHandler; it shares OnItemMouseEventArgs with
        /// OnItemDoubleClick, but the two lists are separate, so a handler receives only the clicks
        /// it subscribed to.
        /// </summary>
        public event EventHandler<OnItemMouseEventArgs> OnItemRightClick
        {
            // Installs the combined list on chartState.ItemRightClickHandler only if no other
            // thread replaced it since the snapshot.
            add
            {
                EventHandler<OnItemMouseEventArgs> eventHandler = this.chartState.ItemRightClickHandler;
                EventHandler<OnItemMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnItemMouseEventArgs>>(ref this.chartState.ItemRightClickHandler, (EventHandler<OnItemMouseEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Same retry as add, using Delegate.Remove.
            remove
            {
                EventHandler<OnItemMouseEventArgs> eventHandler = this.chartState.ItemRightClickHandler;
                EventHandler<OnItemMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnItemMouseEventArgs>>(ref this.chartState.ItemRightClickHandler, (EventHandler<OnItemMouseEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Double-click subscribers are kept in the control's itemMouseHandler field, not in the
        /// chartState right-click list.
        /// </summary>
        public event EventHandler<OnItemMouseEventArgs> OnItemDoubleClick
        {
            // Retries the combine until itemMouseHandler still equals the snapshot at exchange
            // time.
            add
            {
                EventHandler<OnItemMouseEventArgs> eventHandler = this.itemMouseHandler;
                EventHandler<OnItemMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnItemMouseEventArgs>>(ref this.itemMouseHandler, (EventHandler<OnItemMouseEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Each remove takes out one registration; a handler added twice needs two removals.
            remove
            {
                EventHandler<OnItemMouseEventArgs> eventHandler = this.itemMouseHandler;
                EventHandler<OnItemMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnItemMouseEventArgs>>(ref this.itemMouseHandler, (EventHandler<OnItemMouseEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Stored on chartState.ShowInfoPanelHandler as a plain EventHandler with no custom
        /// arguments.
        /// </summary>
        public event EventHandler OnShowInfoPanel
        {
            // Same lock-free combine loop, targeting chartState.ShowInfoPanelHandler.
            add
            {
                EventHandler eventHandler = this.chartState.ShowInfoPanelHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.chartState.ShowInfoPanelHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Same lock-free remove loop, targeting chartState.ShowInfoPanelHandler.
            remove
            {
                EventHandler eventHandler = this.chartState.ShowInfoPanelHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.chartState.ShowInfoPanelHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// The hide list is kept in the control's groupChangeHandler field, while the matching show
        /// list is on chartState, so the pair is stored in two different objects.
        /// </summary>
        public event EventHandler OnHideInfoPanel
        {
            // Combines into groupChangeHandler with the shared compare-exchange retry.
            add
            {
                EventHandler eventHandler = this.groupChangeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.groupChangeHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Removes from groupChangeHandler, retrying if another thread changed it first.
            remove
            {
                EventHandler eventHandler = this.groupChangeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.groupChangeHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Backed by panelAddedRemovedHandler, which holds only added-panel subscribers; removals
        /// have their own field.
        /// </summary>
        public event EventHandler<OnPanelAddedRemovedEventArgs> OnChartPanelAdded
        {
            // Publishes the combined list to panelAddedRemovedHandler only over an unchanged
            // snapshot.
            add
            {
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler = this.panelAddedRemovedHandler;
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnPanelAddedRemovedEventArgs>>(ref this.panelAddedRemovedHandler, (EventHandler<OnPanelAddedRemovedEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Same retry as add, shrinking panelAddedRemovedHandler instead.
            remove
            {
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler = this.panelAddedRemovedHandler;
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnPanelAddedRemovedEventArgs>>(ref this.panelAddedRemovedHandler, (EventHandler<OnPanelAddedRemovedEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Uses the same OnPanelAddedRemovedEventArgs type as OnChartPanelAdded but its own
        /// panelRemovedHandler field, so subscribing to one does not deliver the other.
        /// </summary>
        public event EventHandler<OnPanelAddedRemovedEventArgs> OnChartPanelRemoved
        {
            // Combines into panelRemovedHandler, retrying when a concurrent change is detected.
            add
            {
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler = this.panelRemovedHandler;
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnPanelAddedRemovedEventArgs>>(ref this.panelRemovedHandler, (EventHandler<OnPanelAddedRemovedEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Removes from panelRemovedHandler; an empty result is stored as null.
            remove
            {
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler = this.panelRemovedHandler;
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnPanelAddedRemovedEventArgs>>(ref this.panelRemovedHandler, (EventHandler<OnPanelAddedRemovedEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Subscribers are kept in drawingDeletingHandler on the control and receive
        /// OnDrawingDeletingEventArgs.
        /// </summary>
        public event EventHandler<OnDrawingDeletingEventArgs> OnDrawingDeleting
        {
            // The same snapshot and compare-exchange loop keeps concurrent subscriptions to
            // drawingDeletingHandler from overwriting one another.
            add
            {
                EventHandler<OnDrawingDeletingEventArgs> eventHandler = this.drawingDeletingHandler;
                EventHandler<OnDrawingDeletingEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnDrawingDeletingEventArgs>>(ref this.drawingDeletingHandler, (EventHandler<OnDrawingDeletingEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Takes one registration out of drawingDeletingHandler, retrying on contention.
            remove
            {
                EventHandler<OnDrawingDeletingEventArgs> eventHandler = this.drawingDeletingHandler;
                EventHandler<OnDrawingDeletingEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler<OnDrawingDeletingEventArgs>>(ref this.drawingDeletingHandler, (EventHandler<OnDrawingDeletingEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// The zoom subscriber list lives in the control's barsCountChangeHandler field, so code
        /// signalling a zoom must invoke that field.
        /// </summary>
        public event EventHandler OnZoom
        {
            // Combines into barsCountChangeHandler with the shared retry loop.
            add
            {
                EventHandler eventHandler = this.barsCountChangeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.barsCountChangeHandler, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Removes from barsCountChangeHandler; the loop ends once the exchange finds the field
            // still equal to the snapshot.
            remove
            {
                EventHandler eventHandler = this.barsCountChangeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.barsCountChangeHandler, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
    }
}
