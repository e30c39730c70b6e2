/*
 * Exposes ten public events of the chain control, each through explicit add and remove accessors
 * that update a delegate field with a lock-free retry loop instead of a lock. Four of the events
 * keep their subscribers in fields of the planner object (VolatilityChanged, ExpandChanged,
 * Refreshed, Closed), so subscribing on the control writes straight into planner's storage, and
 * anything that assigns those fields on planner replaces these subscribers too. The other six keep
 * their subscribers in delegate fields of this class. Every accessor follows the same read, build
 * and compare-and-swap sequence, so concurrent subscriptions from several threads do not overwrite
 * each other.
 */
using System;
using System.Collections.Generic;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Subscriptions are kept in planner.VolatilityChanged rather than in a field of ctlChain,
        /// so planner must be set before any handler is added or removed, otherwise the accessor
        /// throws NullReferenceException.
        /// </summary>
        public event EventHandler<List<double>> OnSetCustomStrikesFilter
        {
            add
            {
                // previousHandler is a snapshot of the current list, so the swap below can tell
                // whether another thread replaced the field in the meantime.
                EventHandler<List<double>> previousHandler, newHandler;
                // The loop repeats until CompareExchange finds the field still holding the
                // snapshot and stores the new list; if two threads both read an empty field and
                // each builds a one-handler list, only one swap succeeds, and the other rereads
                // and combines onto the winner, ending with two handlers.
                do
                {
                    previousHandler = planner.VolatilityChanged;
                    // Delegate.Combine returns value itself when previousHandler is null, and
                    // otherwise a new delegate with value appended; delegates are immutable, so
                    // code already holding the old list keeps invoking it unchanged.
                    newHandler = (EventHandler<List<double>>)Delegate.Combine(previousHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref planner.VolatilityChanged, newHandler, previousHandler) != previousHandler);
            }
            remove
            {
                EventHandler<List<double>> previousHandler, newHandler;
                do
                {
                    previousHandler = planner.VolatilityChanged;
                    // Delegate.Remove drops the last occurrence of value from the list; removing
                    // the only handler yields null, and removing a handler that is not subscribed
                    // returns the list unchanged, so the swap succeeds and nothing changes.
                    newHandler = (EventHandler<List<double>>)Delegate.Remove(previousHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref planner.VolatilityChanged, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// Handlers are held in columnCountChangedHandler, a field of this control, so unlike the
        /// planner-backed events this one does not depend on planner being set.
        /// </summary>
        public event System.EventHandler<int> OnSetNumExpiriesFilter
        {

            add
            {

                EventHandler<int> previousHandler, newHandler;

                do
                {
                    previousHandler = columnCountChangedHandler;
                    // Combining with a null value returns previousHandler, so adding null leaves
                    // the field as it was.
                    newHandler = (EventHandler<int>)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref columnCountChangedHandler, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler<int> previousHandler, newHandler;

                do
                {
                    previousHandler = columnCountChangedHandler;
                    newHandler = (EventHandler<int>)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref columnCountChangedHandler, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// numStrikesFilterHandler backs this event, with the same snapshot and retry scheme as
        /// OnSetNumExpiriesFilter.
        /// </summary>
        public event System.EventHandler<int> OnSetNumStrikesFilter
        {

            add
            {

                EventHandler<int> previousHandler, newHandler;

                do
                {
                    previousHandler = numStrikesFilterHandler;
                    newHandler = (EventHandler<int>)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref numStrikesFilterHandler, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler<int> previousHandler, newHandler;

                do
                {
                    previousHandler = numStrikesFilterHandler;
                    // If another thread adds a handler between the read and the swap, the swap
                    // fails and the removal is redone against the longer list, so neither change
                    // is lost.
                    newHandler = (EventHandler<int>)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref numStrikesFilterHandler, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// Stored in planner.ExpandChanged, so anything that assigns that field on planner directly
        /// also replaces the handlers added here.
        /// </summary>
        public event System.EventHandler<bool> OnAfterFullRedraw
        {
            add
            {
                EventHandler<bool> previousHandler, newHandler;

                do
                {
                    previousHandler = planner.ExpandChanged;
                    newHandler = (EventHandler<bool>)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref planner.ExpandChanged, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler<bool> previousHandler, newHandler;

                do
                {
                    previousHandler = planner.ExpandChanged;
                    newHandler = (EventHandler<bool>)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref planner.ExpandChanged, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// Plain EventHandler list kept in detachHandler; the cast after Combine is needed because
        /// Delegate.Combine returns the base Delegate type.
        /// </summary>
        public event EventHandler OnDetachRequest
        {
            add
            {
                EventHandler previousHandler, newHandler;
                do
                {
                    previousHandler = detachHandler;
                    newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref detachHandler, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler previousHandler, newHandler;
                do
                {
                    previousHandler = detachHandler;
                    newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref detachHandler, newHandler, previousHandler) != previousHandler);
            }
        }
        /// <summary>
        /// Uses the custom OnEditOptionVolatilityAdjustmentDelegate type for both value and
        /// editVolatilityAdjustmentHandler; Delegate.Combine requires both delegates to have the
        /// same type and throws ArgumentException otherwise.
        /// </summary>
        public event OnEditOptionVolatilityAdjustmentDelegate OnEditOptionVolatilityAdjustment
        {
            add
            {
                OnEditOptionVolatilityAdjustmentDelegate previousHandler, newHandler;
                do
                {
                    previousHandler = editVolatilityAdjustmentHandler;
                    newHandler = (OnEditOptionVolatilityAdjustmentDelegate)Delegate.Combine(previousHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref editVolatilityAdjustmentHandler, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                OnEditOptionVolatilityAdjustmentDelegate previousHandler, newHandler;
                do
                {
                    previousHandler = editVolatilityAdjustmentHandler;
                    newHandler = (OnEditOptionVolatilityAdjustmentDelegate)Delegate.Remove(previousHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref editVolatilityAdjustmentHandler, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// strategyChangedHandler holds the list for the nested OnStrategyChangedDelegate type;
        /// each add or remove replaces the whole field with a new delegate rather than changing the
        /// existing one.
        /// </summary>
        public event ctlChain.OnStrategyChangedDelegate OnStrategyChanged
        {
            add
            {
                ctlChain.OnStrategyChangedDelegate previousHandler, newHandler;
                do
                {
                    previousHandler = strategyChangedHandler;
                    newHandler = (ctlChain.OnStrategyChangedDelegate)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref strategyChangedHandler, newHandler, previousHandler) != previousHandler);
            }
            remove
            {
                ctlChain.OnStrategyChangedDelegate previousHandler, newHandler;
                do
                {
                    previousHandler = strategyChangedHandler;
                    newHandler = (ctlChain.OnStrategyChangedDelegate)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref strategyChangedHandler, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// Backed by planner.Refreshed, so handlers added here share one invocation list with
        /// anything else that combines into that field.
        /// </summary>
        public event System.EventHandler OnLayoutChanged
        {

            add
            {

                EventHandler previousHandler, newHandler;

                do
                {
                    previousHandler = planner.Refreshed;
                    newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref planner.Refreshed, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler previousHandler, newHandler;

                do
                {
                    previousHandler = planner.Refreshed;
                    newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref planner.Refreshed, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// Backed by planner.Closed, so removing a handler here also removes it from that field on
        /// planner, because both names refer to the same storage.
        /// </summary>
        public event System.EventHandler OnFiltersChanged
        {

            add
            {

                EventHandler previousHandler, newHandler;

                do
                {
                    previousHandler = planner.Closed;
                    newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref planner.Closed, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler previousHandler, newHandler;

                do
                {
                    previousHandler = planner.Closed;
                    newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref planner.Closed, newHandler, previousHandler) != previousHandler);
            }
        }

        /// <summary>
        /// changedHandler backs this event; after the last handler is removed the field becomes
        /// null, so code that raises it has to check for null first.
        /// </summary>
        public event System.EventHandler OnRedrawRequired
        {
            add
            {
                EventHandler previousHandler, newHandler;

                // A retry happens only when another thread writes changedHandler between the read
                // and the swap; otherwise the loop body runs once.
                do
                {
                    previousHandler = changedHandler;
                    newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref changedHandler, newHandler, previousHandler) != previousHandler);
            }

            remove
            {
                EventHandler previousHandler, newHandler;

                do
                {
                    previousHandler = changedHandler;
                    // Removal builds a new shorter list rather than editing the old one, so a
                    // raise already running over the previous list still calls the removed
                    // handler.
                    newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref changedHandler, newHandler, previousHandler) != previousHandler);
            }
        }
    }
}
