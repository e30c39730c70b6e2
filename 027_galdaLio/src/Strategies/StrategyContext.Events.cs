/*
 * Nine public events of StrategyContext, each with custom add and remove accessors that keep their
 * handler lists in backing delegate fields. Every accessor uses the same lock-free pattern: read
 * the field, build a new delegate with Delegate.Combine or Delegate.Remove, and publish it with
 * Interlocked.CompareExchange, retrying if another thread changed the field meanwhile. Most events
 * use fields of StrategyContext itself. OnFastCalculate and OnFileSaved store their handlers in
 * the onRefreshed and onMessage fields of the simulationParameters object, so those handlers live
 * with that object, not with this context.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Handlers are kept in optionSetVolatilityCallback, which the accessors below only change
        /// through the compare-and-swap loop, never by plain assignment.
        /// </summary>
        public event OnOptionSetVolatilityDelegate OnOptionSetVolatility
        {
            // Delegates are immutable, so adding means building a new combined delegate and
            // swapping it in. A plain read-combine-write could lose a handler if two threads
            // subscribe at once.
            add
            {
                // This first read only seeds the loop. Each retry reuses the value CompareExchange
                // returned, so the field is not read again.
                OnOptionSetVolatilityDelegate current = optionSetVolatilityCallback;
                OnOptionSetVolatilityDelegate previous;
                do
                {
                    previous = current;
                    OnOptionSetVolatilityDelegate combined = (OnOptionSetVolatilityDelegate)Delegate.Combine(previous, value);
                    // CompareExchange writes combined only if the field still holds previous, and
                    // it returns what the field held. Example: the field holds A and two threads
                    // add B and C. One swap succeeds, leaving A+B. The other gets A+B back, which
                    // differs from its previous A, so it loops and stores A+B+C.
                    current = Interlocked.CompareExchange(ref optionSetVolatilityCallback, combined, previous);
                }
                while (current != previous);
            }
            // Removal uses the same retry loop. Delegate.Remove returns the list unchanged if
            // value is not in it, and null when the last handler is removed, so the field can go
            // back to null.
            remove
            {
                OnOptionSetVolatilityDelegate current = optionSetVolatilityCallback;
                OnOptionSetVolatilityDelegate previous;
                do
                {
                    previous = current;
                    // If value was subscribed more than once, Delegate.Remove takes out only its
                    // last occurrence, so each unsubscribe undoes one subscribe.
                    OnOptionSetVolatilityDelegate removed = (OnOptionSetVolatilityDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref optionSetVolatilityCallback, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Subscribers are added to simulationParameters.onRefreshed, not to a field of this class,
        /// so they are called whenever that object raises onRefreshed.
        /// </summary>
        public event EventHandler<EventArgs> OnFastCalculate
        {
            add
            {
                // The accessor dereferences simulationParameters, so that object must be assigned
                // before anyone subscribes or unsubscribes. Otherwise a NullReferenceException is
                // thrown.
                EventHandler<EventArgs> current = simulationParameters.onRefreshed;
                EventHandler<EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, value);
                    // Passing the field by ref lets CompareExchange swap it atomically inside
                    // simulationParameters, so other code touching that field sees a complete
                    // list.
                    current = Interlocked.CompareExchange(ref simulationParameters.onRefreshed, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<EventArgs> current = simulationParameters.onRefreshed;
                EventHandler<EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> removed = (EventHandler<EventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref simulationParameters.onRefreshed, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers are stored in beforeRecalc, using the same compare-and-swap pattern as the
        /// other events.
        /// </summary>
        public event EventHandler<EventArgs> OnFullCalculate
        {
            add
            {
                EventHandler<EventArgs> current = beforeRecalc;
                EventHandler<EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref beforeRecalc, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<EventArgs> current = beforeRecalc;
                EventHandler<EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> removed = (EventHandler<EventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref beforeRecalc, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers are stored in afterCalculateHandler. Subscribing null adds nothing, because
        /// Combine returns the current list and the swap succeeds at once.
        /// </summary>
        public event EventHandler<EventArgs> OnAfterCalculate
        {
            add
            {
                EventHandler<EventArgs> current = afterCalculateHandler;
                EventHandler<EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref afterCalculateHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<EventArgs> current = afterCalculateHandler;
                EventHandler<EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> removed = (EventHandler<EventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref afterCalculateHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers are stored in addTradeHandler, typed as the Security trade delegate, so
        /// handlers written for a Security can be attached here too.
        /// </summary>
        public event Security.OnAddRemoveTradeDelegate OnAddTrade
        {
            add
            {
                Security.OnAddRemoveTradeDelegate current = addTradeHandler;
                Security.OnAddRemoveTradeDelegate previous;
                do
                {
                    previous = current;
                    Security.OnAddRemoveTradeDelegate combined = (Security.OnAddRemoveTradeDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref addTradeHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                Security.OnAddRemoveTradeDelegate current = addTradeHandler;
                Security.OnAddRemoveTradeDelegate previous;
                do
                {
                    previous = current;
                    Security.OnAddRemoveTradeDelegate removed = (Security.OnAddRemoveTradeDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref addTradeHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers are stored in removeTradeHandler. This field is separate from the one used by
        /// OnAddTrade, so subscribing to one event never fires the other.
        /// </summary>
        public event Security.OnAddRemoveTradeDelegate OnRemoveTrade
        {
            add
            {
                Security.OnAddRemoveTradeDelegate current = removeTradeHandler;
                Security.OnAddRemoveTradeDelegate previous;
                do
                {
                    previous = current;
                    Security.OnAddRemoveTradeDelegate combined = (Security.OnAddRemoveTradeDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref removeTradeHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                Security.OnAddRemoveTradeDelegate current = removeTradeHandler;
                Security.OnAddRemoveTradeDelegate previous;
                do
                {
                    previous = current;
                    Security.OnAddRemoveTradeDelegate removed = (Security.OnAddRemoveTradeDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref removeTradeHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers are stored in addFullAutoTradeHandler, a third field of the same delegate type,
        /// kept apart from the two trade events above.
        /// </summary>
        public event Security.OnAddRemoveTradeDelegate OnAddFullAutoTrade
        {
            add
            {
                Security.OnAddRemoveTradeDelegate current = addFullAutoTradeHandler;
                Security.OnAddRemoveTradeDelegate previous;
                do
                {
                    previous = current;
                    Security.OnAddRemoveTradeDelegate combined = (Security.OnAddRemoveTradeDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref addFullAutoTradeHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                Security.OnAddRemoveTradeDelegate current = addFullAutoTradeHandler;
                Security.OnAddRemoveTradeDelegate previous;
                do
                {
                    previous = current;
                    Security.OnAddRemoveTradeDelegate removed = (Security.OnAddRemoveTradeDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref addFullAutoTradeHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers are stored in mainUnderlyingChangedHandler, using the same lock-free add and
        /// remove as the other events.
        /// </summary>
        public event OnMainUnderlyingChangedDelegate OnMainUnderlyingChanged
        {
            add
            {
                OnMainUnderlyingChangedDelegate current = mainUnderlyingChangedHandler;
                OnMainUnderlyingChangedDelegate previous;
                do
                {
                    previous = current;
                    OnMainUnderlyingChangedDelegate combined = (OnMainUnderlyingChangedDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mainUnderlyingChangedHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                OnMainUnderlyingChangedDelegate current = mainUnderlyingChangedHandler;
                OnMainUnderlyingChangedDelegate previous;
                do
                {
                    previous = current;
                    OnMainUnderlyingChangedDelegate removed = (OnMainUnderlyingChangedDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mainUnderlyingChangedHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Subscribers are stored in simulationParameters.onMessage, so every string that object
        /// sends through onMessage reaches them, not only file-save notices.
        /// </summary>
        public event EventHandler<string> OnFileSaved
        {
            add
            {
                // Like OnFastCalculate, this accessor needs simulationParameters to be set first.
                // Replacing that object later leaves existing handlers attached to the old
                // instance.
                EventHandler<string> current = simulationParameters.onMessage;
                EventHandler<string> previous;
                do
                {
                    previous = current;
                    EventHandler<string> combined = (EventHandler<string>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref simulationParameters.onMessage, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<string> current = simulationParameters.onMessage;
                EventHandler<string> previous;
                do
                {
                    previous = current;
                    EventHandler<string> removed = (EventHandler<string>)Delegate.Remove(previous, value);
                    // Once the swap succeeds, the returned value equals previous and the loop
                    // ends. A failed swap retries with the latest list, so another thread's
                    // concurrent change is kept.
                    current = Interlocked.CompareExchange(ref simulationParameters.onMessage, removed, previous);
                }
                while (current != previous);
            }
        }
    }
}
