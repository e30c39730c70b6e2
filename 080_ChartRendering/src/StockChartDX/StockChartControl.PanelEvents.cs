/*
 * Provides the subscribe and unsubscribe accessors for nine chart notifications: text messages,
 * trading-button clicks, horizontal-line moves and deletions, indicator-property clicks,
 * exceptions, added panels, and the start and end of a panel resize. Every accessor follows one
 * lock-free pattern: read the current delegate, build a new invocation list with Delegate.Combine
 * or Delegate.Remove, and publish it with Interlocked.CompareExchange, retrying until no other
 * thread changed the field in between. Four backing fields live on the shared chartState object
 * and the other five are fields of the control itself, so a handler's storage location depends on
 * the event.
 */
using System;
using System.Threading;

namespace StockChartDX
{
    public partial class StockChartControl: unvell.D2DLib.WinForm.D2DControl
    {
        /// <summary>
        /// Stores subscribers in chartState.textMessageHandler, not on the control. Delegates are
        /// immutable, so each accessor swaps in a whole new list; code already holding the old list
        /// keeps invoking exactly the handlers it had.
        /// </summary>
        public event EventHandler<OnTextMessageEventArgs> OnTextMessage
        {
            add
            {
                // This first read may already be stale by the time the swap happens; the
                // compare-exchange below detects that case instead of overwriting another thread's
                // change.
                EventHandler<OnTextMessageEventArgs> eventHandler = chartState.textMessageHandler;
                EventHandler<OnTextMessageEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Combining with a null field returns the new handler itself, so the first
                    // subscriber becomes the entire list. Subscribing the same handler twice puts
                    // it in the list twice, and it will then run twice per notification.
                    EventHandler<OnTextMessageEventArgs> value2 = (EventHandler<OnTextMessageEventArgs>)Delegate.Combine(eventHandler2, value);
                    // Writes value2 only if the field still holds eventHandler2, and always
                    // returns what the field held. Example: this thread reads H0 and builds H0+a,
                    // but another thread has meanwhile stored H0+b. The call returns H0+b, which
                    // differs from H0, so the loop retries from H0+b and publishes H0+b+a, keeping
                    // both subscriptions.
                    eventHandler = Interlocked.CompareExchange(ref chartState.textMessageHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnTextMessageEventArgs> eventHandler = chartState.textMessageHandler;
                EventHandler<OnTextMessageEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // If the handler is not in the list, Remove returns the list unchanged, so
                    // unsubscribing an unknown or already removed handler does nothing. If the
                    // handler appears more than once, only its last occurrence goes. Removing the
                    // only handler leaves the field null.
                    EventHandler<OnTextMessageEventArgs> value2 = (EventHandler<OnTextMessageEventArgs>)Delegate.Remove(eventHandler2, value);
                    // The loop ends once the returned value equals the snapshot the new list was
                    // built from, meaning the swap took effect.
                    eventHandler = Interlocked.CompareExchange(ref chartState.textMessageHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Backed by the control's own changeHandler field rather than by chartState. As a plain
        /// EventHandler it passes no custom event data.
        /// </summary>
        public event EventHandler OnTradingButtonClicked
        {
            add
            {
                EventHandler eventHandler = changeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    // This is the same retry-on-conflict swap as above, aimed at changeHandler; a
                    // concurrent add or remove on this event forces another pass.
                    eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = changeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Subscribers live in chartState.hLineMovedHandler, next to the text-message and exception
        /// handlers.
        /// </summary>
        public event EventHandler<OnHLineMovedEventArgs> OnHLineMoved
        {
            add
            {
                EventHandler<OnHLineMovedEventArgs> eventHandler = chartState.hLineMovedHandler;
                EventHandler<OnHLineMovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnHLineMovedEventArgs> value2 = (EventHandler<OnHLineMovedEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref chartState.hLineMovedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnHLineMovedEventArgs> eventHandler = chartState.hLineMovedHandler;
                EventHandler<OnHLineMovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnHLineMovedEventArgs> value2 = (EventHandler<OnHLineMovedEventArgs>)Delegate.Remove(eventHandler2, value);
                    // Publishes the reduced list only if no other thread replaced
                    // chartState.hLineMovedHandler since the snapshot was taken.
                    eventHandler = Interlocked.CompareExchange(ref chartState.hLineMovedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Backed by chartState.indicatorPropertiesClickedHandler; subscribers receive
        /// OnIndicatorPropertiesClickedEventArgs.
        /// </summary>
        public event EventHandler<OnIndicatorPropertiesClickedEventArgs> OnIndicatorPropertiesClicked
        {
            add
            {
                EventHandler<OnIndicatorPropertiesClickedEventArgs> eventHandler = chartState.indicatorPropertiesClickedHandler;
                EventHandler<OnIndicatorPropertiesClickedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnIndicatorPropertiesClickedEventArgs> value2 = (EventHandler<OnIndicatorPropertiesClickedEventArgs>)Delegate.Combine(eventHandler2, value);
                    // The new list contains all earlier indicator-property subscribers plus value;
                    // the old list object itself is never modified.
                    eventHandler = Interlocked.CompareExchange(ref chartState.indicatorPropertiesClickedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnIndicatorPropertiesClickedEventArgs> eventHandler = chartState.indicatorPropertiesClickedHandler;
                EventHandler<OnIndicatorPropertiesClickedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnIndicatorPropertiesClickedEventArgs> value2 = (EventHandler<OnIndicatorPropertiesClickedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref chartState.indicatorPropertiesClickedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// Unlike OnHLineMoved, whose handlers sit in chartState, this event's handlers are in the
        /// control's hLineDeletedHandler field, so moving line-event storage means touching both
        /// places.
        /// </summary>
        public event EventHandler<OnHLineDeletedEventArgs> OnHLineDeleted
        {
            add
            {
                EventHandler<OnHLineDeletedEventArgs> eventHandler = hLineDeletedHandler;
                EventHandler<OnHLineDeletedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnHLineDeletedEventArgs> value2 = (EventHandler<OnHLineDeletedEventArgs>)Delegate.Combine(eventHandler2, value);
                    // Retries until hLineDeletedHandler still matches the snapshot at the moment
                    // of the swap.
                    eventHandler = Interlocked.CompareExchange(ref hLineDeletedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnHLineDeletedEventArgs> eventHandler = hLineDeletedHandler;
                EventHandler<OnHLineDeletedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnHLineDeletedEventArgs> value2 = (EventHandler<OnHLineDeletedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref hLineDeletedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Backed by chartState.exceptionHandler; subscribers receive OnExceptionEventArgs.
        /// </summary>
        public event EventHandler<OnExceptionEventArgs> OnException
        {
            add
            {
                EventHandler<OnExceptionEventArgs> eventHandler = chartState.exceptionHandler;
                EventHandler<OnExceptionEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnExceptionEventArgs> value2 = (EventHandler<OnExceptionEventArgs>)Delegate.Combine(eventHandler2, value);
                    // A concurrent subscription to the exception event changes the field, which
                    // makes this exchange fail and the loop rebuild from the newer list.
                    eventHandler = Interlocked.CompareExchange(ref chartState.exceptionHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnExceptionEventArgs> eventHandler = chartState.exceptionHandler;
                EventHandler<OnExceptionEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnExceptionEventArgs> value2 = (EventHandler<OnExceptionEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref chartState.exceptionHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Stores subscribers in the control's panelAddedRemovedHandler field and hands them
        /// OnPanelAddedRemovedEventArgs.
        /// </summary>
        public event EventHandler<OnPanelAddedRemovedEventArgs> OnPanelAdded
        {
            add
            {
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler = panelAddedRemovedHandler;
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnPanelAddedRemovedEventArgs> value2 = (EventHandler<OnPanelAddedRemovedEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref panelAddedRemovedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler = panelAddedRemovedHandler;
                EventHandler<OnPanelAddedRemovedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Unsubscribing a handler that was never added leaves panelAddedRemovedHandler
                    // unchanged, and the single pass then exits because the exchange succeeds.
                    EventHandler<OnPanelAddedRemovedEventArgs> value2 = (EventHandler<OnPanelAddedRemovedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref panelAddedRemovedHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// A plain EventHandler stored in the control's beginPanelResizeHandler field; no resize
        /// data comes with it.
        /// </summary>
        public event EventHandler OnBeginPanelResize
        {
            add
            {
                EventHandler eventHandler = beginPanelResizeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    // The same compare-and-retry swap as the other accessors, here on
                    // beginPanelResizeHandler.
                    eventHandler = Interlocked.CompareExchange(ref beginPanelResizeHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = beginPanelResizeHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref beginPanelResizeHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// The counterpart to OnBeginPanelResize, but with OnEndPanelResizeEventArgs and its own
        /// endPanelResizeHandler field; a handler added to one of the pair is not added to the
        /// other.
        /// </summary>
        public event EventHandler<OnEndPanelResizeEventArgs> OnEndPanelResize
        {
            add
            {
                EventHandler<OnEndPanelResizeEventArgs> eventHandler = endPanelResizeHandler;
                EventHandler<OnEndPanelResizeEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnEndPanelResizeEventArgs> value2 = (EventHandler<OnEndPanelResizeEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref endPanelResizeHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<OnEndPanelResizeEventArgs> eventHandler = endPanelResizeHandler;
                EventHandler<OnEndPanelResizeEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<OnEndPanelResizeEventArgs> value2 = (EventHandler<OnEndPanelResizeEventArgs>)Delegate.Remove(eventHandler2, value);
                    // Removal completes only when endPanelResizeHandler still matched the
                    // snapshot; otherwise the loop repeats against the value the exchange
                    // returned.
                    eventHandler = Interlocked.CompareExchange(ref endPanelResizeHandler, value2, eventHandler2);
                }while (eventHandler != eventHandler2);
            }
        }
    }
}
