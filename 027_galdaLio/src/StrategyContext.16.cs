/*
 * Exposes nine events of the strategy context, each with hand-written add and remove accessors
 * that update a backing delegate field without taking a lock. Every accessor takes a snapshot of
 * the current delegate and builds a new delegate with the handler added or removed. It then
 * publishes that delegate with Interlocked.CompareExchange only if the field still holds the
 * snapshot, and retries otherwise. Because each write swaps in a whole new delegate, a thread
 * reading the field mid-update sees either the old or the new invocation list, never a partial
 * one. An event with custom accessors cannot be invoked by name, so code that fires one must
 * invoke its backing field.
 */
using System;
using System.Threading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        #region Delegators

        /// <summary>
        /// Subscriptions land in optionSetVolatilityHandler2. A null field means no subscribers,
        /// and Delegate.Combine(null, value) simply returns value, so the first add needs no
        /// special case.
        /// </summary>
        public event OnOptionSetVolatilityDelegate OnOptionSetVolatility
        {
            add
            {
                // Because both locals are typed object, handler != obj compares references,
                // matching the reference test CompareExchange itself makes. The delegate
                // inequality operator would compare invocation lists by value, and could end the
                // loop after a failed exchange if another thread had stored an equal but distinct
                // delegate.
                object obj;
                object handler;
                do
                {
                    // The field is read once per attempt. All later steps work from this copy, not
                    // from the field, which another thread may change meanwhile.
                    obj = optionSetVolatilityHandler2;
                    // Delegates are immutable, so Combine returns a new delegate whose list is the
                    // snapshot's followed by value. Adding the same handler twice puts it in the
                    // list twice, and it runs twice per raise.
                    OnOptionSetVolatilityDelegate value2 = (OnOptionSetVolatilityDelegate)Delegate.Combine((OnOptionSetVolatilityDelegate)obj, value);
                    // CompareExchange writes value2 only if the field still equals the snapshot,
                    // and returns whatever it held before the call. If another thread published
                    // first, that return differs from obj and the loop rebuilds from the fresh
                    // value.
                    handler = Interlocked.CompareExchange(ref optionSetVolatilityHandler2, value2, (OnOptionSetVolatilityDelegate)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = optionSetVolatilityHandler2;
                    // Delegate.Remove drops the last occurrence of value from the list. With A
                    // subscribed twice and B once, list A, A, B becomes A, B after removing A.
                    // Removing a handler that is not subscribed leaves the list as is, and
                    // removing the only handler sets the field to null.
                    OnOptionSetVolatilityDelegate value2 = (OnOptionSetVolatilityDelegate)Delegate.Remove((OnOptionSetVolatilityDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref optionSetVolatilityHandler2, value2, (OnOptionSetVolatilityDelegate)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// OnFastCalculate keeps its handlers in recalculatedHandler, using the same
        /// compare-and-swap loop as above.
        /// </summary>
        public event EventHandler<EventArgs> OnFastCalculate
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = recalculatedHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine((EventHandler<EventArgs>)obj, value);
                    handler = Interlocked.CompareExchange(ref recalculatedHandler, value2, (EventHandler<EventArgs>)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = recalculatedHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove((EventHandler<EventArgs>)obj, value);
                    handler = Interlocked.CompareExchange(ref recalculatedHandler, value2, (EventHandler<EventArgs>)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// Unlike the other events, OnFullCalculate stores its list in settings.calculateAll,
        /// reached through settings and passed by ref on every add or remove. Whatever settings
        /// holds at that moment owns the list, and handlers added before settings is reassigned
        /// stay with the earlier value.
        /// </summary>
        public event EventHandler<EventArgs> OnFullCalculate
        {
            add
            {
                object obj;
                object calculateAll;
                do
                {
                    obj = settings.calculateAll;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine((EventHandler<EventArgs>)obj, value);
                    // The local named calculateAll plays the same role as handler in the other
                    // accessors: it holds the field's value before the exchange and is compared by
                    // reference against the snapshot.
                    calculateAll = Interlocked.CompareExchange(ref settings.calculateAll, value2, (EventHandler<EventArgs>)obj);
                }
                while (calculateAll != obj);
            }
            remove
            {
                object obj;
                object calculateAll;
                do
                {
                    obj = settings.calculateAll;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove((EventHandler<EventArgs>)obj, value);
                    calculateAll = Interlocked.CompareExchange(ref settings.calculateAll, value2, (EventHandler<EventArgs>)obj);
                }
                while (calculateAll != obj);
            }
        }

        /// <summary>
        /// OnAfterCalculate is backed by recalculatingHandler, a field distinct from the one behind
        /// OnFastCalculate, so subscribing to one never affects the other.
        /// </summary>
        public event EventHandler<EventArgs> OnAfterCalculate
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = recalculatingHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine((EventHandler<EventArgs>)obj, value);
                    handler = Interlocked.CompareExchange(ref recalculatingHandler, value2, (EventHandler<EventArgs>)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = recalculatingHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove((EventHandler<EventArgs>)obj, value);
                    handler = Interlocked.CompareExchange(ref recalculatingHandler, value2, (EventHandler<EventArgs>)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// OnAddTrade, OnRemoveTrade and OnAddFullAutoTrade share the delegate type
        /// Security.OnAddRemoveTradeDelegate, but each has its own backing field. A handler
        /// subscribed to one of these events is not called for the others, and removing it from one
        /// leaves the others unchanged.
        /// </summary>
        public event Security.OnAddRemoveTradeDelegate OnAddTrade
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = addTradeHandler;
                    Security.OnAddRemoveTradeDelegate value2 = (Security.OnAddRemoveTradeDelegate)Delegate.Combine((Security.OnAddRemoveTradeDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref addTradeHandler, value2, (Security.OnAddRemoveTradeDelegate)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = addTradeHandler;
                    Security.OnAddRemoveTradeDelegate value2 = (Security.OnAddRemoveTradeDelegate)Delegate.Remove((Security.OnAddRemoveTradeDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref addTradeHandler, value2, (Security.OnAddRemoveTradeDelegate)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// Backed by removeTradeHandler. The retry loop ends on the first attempt whenever no other
        /// thread changed the field between the read and the exchange.
        /// </summary>
        public event Security.OnAddRemoveTradeDelegate OnRemoveTrade
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = removeTradeHandler;
                    Security.OnAddRemoveTradeDelegate value2 = (Security.OnAddRemoveTradeDelegate)Delegate.Combine((Security.OnAddRemoveTradeDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref removeTradeHandler, value2, (Security.OnAddRemoveTradeDelegate)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = removeTradeHandler;
                    Security.OnAddRemoveTradeDelegate value2 = (Security.OnAddRemoveTradeDelegate)Delegate.Remove((Security.OnAddRemoveTradeDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref removeTradeHandler, value2, (Security.OnAddRemoveTradeDelegate)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// Backed by addFullAutoTradeHandler, which is separate from addTradeHandler, so
        /// subscribers to OnAddTrade receive nothing from this list.
        /// </summary>
        public event Security.OnAddRemoveTradeDelegate OnAddFullAutoTrade
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = addFullAutoTradeHandler;
                    Security.OnAddRemoveTradeDelegate value2 = (Security.OnAddRemoveTradeDelegate)Delegate.Combine((Security.OnAddRemoveTradeDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref addFullAutoTradeHandler, value2, (Security.OnAddRemoveTradeDelegate)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = addFullAutoTradeHandler;
                    Security.OnAddRemoveTradeDelegate value2 = (Security.OnAddRemoveTradeDelegate)Delegate.Remove((Security.OnAddRemoveTradeDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref addFullAutoTradeHandler, value2, (Security.OnAddRemoveTradeDelegate)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// Subscribers to main underlying changes are held in mainUnderlyingChangedHandler under
        /// the same lock-free scheme.
        /// </summary>
        public event OnMainUnderlyingChangedDelegate OnMainUnderlyingChanged
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = mainUnderlyingChangedHandler;
                    OnMainUnderlyingChangedDelegate value2 = (OnMainUnderlyingChangedDelegate)Delegate.Combine((OnMainUnderlyingChangedDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref mainUnderlyingChangedHandler, value2, (OnMainUnderlyingChangedDelegate)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = mainUnderlyingChangedHandler;
                    OnMainUnderlyingChangedDelegate value2 = (OnMainUnderlyingChangedDelegate)Delegate.Remove((OnMainUnderlyingChangedDelegate)obj, value);
                    handler = Interlocked.CompareExchange(ref mainUnderlyingChangedHandler, value2, (OnMainUnderlyingChangedDelegate)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// OnFileSaved and OnFileSaving both use EventHandler&lt;string&gt; but keep separate
        /// fields, fileSavedHandler and fileSavingHandler. Besides the sender, a handler receives
        /// only a string argument.
        /// </summary>
        public event EventHandler<string> OnFileSaved
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = fileSavedHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine((EventHandler<string>)obj, value);
                    handler = Interlocked.CompareExchange(ref fileSavedHandler, value2, (EventHandler<string>)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = fileSavedHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove((EventHandler<string>)obj, value);
                    handler = Interlocked.CompareExchange(ref fileSavedHandler, value2, (EventHandler<string>)obj);
                }
                while (handler != obj);
            }
        }

        /// <summary>
        /// Backed by fileSavingHandler. Here, as in every accessor in this region, a removal takes
        /// effect for raises that read the field after the exchange, while a raise that already
        /// copied the old delegate still calls the removed handler.
        /// </summary>
        public event EventHandler<string> OnFileSaving
        {
            add
            {
                object obj;
                object handler;
                do
                {
                    obj = fileSavingHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine((EventHandler<string>)obj, value);
                    handler = Interlocked.CompareExchange(ref fileSavingHandler, value2, (EventHandler<string>)obj);
                }
                while (handler != obj);
            }
            remove
            {
                object obj;
                object handler;
                do
                {
                    obj = fileSavingHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove((EventHandler<string>)obj, value);
                    handler = Interlocked.CompareExchange(ref fileSavingHandler, value2, (EventHandler<string>)obj);
                }
                while (handler != obj);
            }
        }
        #endregion
    }
}
