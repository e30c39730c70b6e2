/*
 * Publishes four kinds of bar-series notifications (data available, new quote, bar close, bars
 * updated), each raised with a Guid id. Every event keeps its handlers in a private delegate
 * field. The add and remove accessors replace that field with a compare-and-swap retry loop, so
 * subscribing from several threads needs no lock. The Fire methods read each field once and invoke
 * the handlers synchronously on the caller's thread. A copy constructor lets a new instance start
 * with another's handlers and bar count.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace DataFeed
{
    public partial class HistoryContextEvents
    {
        public delegate void OnDataAvailableDelegate(Guid id, BarSerie bars);
        public delegate void OnNewQuoteDelegate(Guid id, Tick tick, int affectedBars);
        public delegate void OnBarCloseDelegate(Guid id, int totalBarsInSeries);
        public delegate void OnBarsUpdatedDelegate(Guid id, int affectedBars);

        /// <summary>
        /// Backing store for OnDataAvailable, where null means no subscribers. The field is only
        /// ever swapped for a new delegate and never changed in place, because Delegate.Combine and
        /// Delegate.Remove always return a new instance.
        /// </summary>
        private OnDataAvailableDelegate OnDataAvailableEvent;
        public event OnDataAvailableDelegate OnDataAvailable
        {
            add
            {
                OnDataAvailableDelegate TempComponent1;
                OnDataAvailableDelegate previous1;
                System.MulticastDelegate TempComponent2;
                // Snapshot the current list, build the combined list from it, and publish only if
                // no other thread replaced the field in between. For example, this thread reads
                // null while another thread stores h1; the exchange then fails, and the next pass
                // combines h1 with value, so neither handler is lost.
                TempComponent1 = OnDataAvailableEvent;
                do
                {
                    previous1 = TempComponent1;
                    TempComponent2 = (System.MulticastDelegate)System.Delegate.Combine(previous1, value);
                    // CompareExchange returns what the field held before the attempt; the loop
                    // ends only when that equals the snapshot the new list was built from.
                    TempComponent1 = System.Threading.Interlocked.CompareExchange(ref OnDataAvailableEvent, TempComponent2 as OnDataAvailableDelegate, previous1);
                } while (TempComponent1 != previous1);
            }

            remove
            {
                OnDataAvailableDelegate TempComponent3;
                OnDataAvailableDelegate previous3;
                System.MulticastDelegate TempComponent4;
                TempComponent3 = OnDataAvailableEvent;
                do
                {
                    previous3 = TempComponent3;
                    // Removing a handler that is not subscribed returns the snapshot unchanged, so
                    // the exchange succeeds on the first pass. Removing the last handler yields
                    // null.
                    TempComponent4 = (System.MulticastDelegate)System.Delegate.Remove(previous3, value);
                    TempComponent3 = System.Threading.Interlocked.CompareExchange(ref OnDataAvailableEvent, TempComponent4 as OnDataAvailableDelegate, previous3);
                } while (TempComponent3 != previous3);
            }
        }

        private OnNewQuoteDelegate OnNewQuoteEvent;
        /// <summary>
        /// Uses the same lock-free add and remove loop as OnDataAvailable, on its own backing
        /// field.
        /// </summary>
        public event OnNewQuoteDelegate OnNewQuote
        {
            add
            {
                OnNewQuoteDelegate TempComponent5;
                OnNewQuoteDelegate previous5;
                System.MulticastDelegate TempComponent6;
                TempComponent5 = OnNewQuoteEvent;
                do
                {
                    previous5 = TempComponent5;
                    TempComponent6 = (System.MulticastDelegate)System.Delegate.Combine(previous5, value);
                    TempComponent5 = System.Threading.Interlocked.CompareExchange<OnNewQuoteDelegate>(ref OnNewQuoteEvent, TempComponent6 as OnNewQuoteDelegate, previous5);
                } while (TempComponent5 != previous5);
            }

            remove
            {
                OnNewQuoteDelegate TempComponent7;
                OnNewQuoteDelegate previous7;
                System.MulticastDelegate TempComponent8;
                TempComponent7 = OnNewQuoteEvent;
                do
                {
                    previous7 = TempComponent7;
                    TempComponent8 = (System.MulticastDelegate)System.Delegate.Remove(previous7, value);
                    TempComponent7 = System.Threading.Interlocked.CompareExchange<OnNewQuoteDelegate>(ref OnNewQuoteEvent, TempComponent8 as OnNewQuoteDelegate, previous7);
                } while (TempComponent7 != previous7);
            }
        }

        private OnBarCloseDelegate OnBarCloseEvent;
        /// <summary>
        /// Uses the same lock-free add and remove loop, here for the bar-close notification.
        /// </summary>
        public event OnBarCloseDelegate OnBarClose
        {
            add
            {
                OnBarCloseDelegate TempComponent9;
                OnBarCloseDelegate previous9;
                System.MulticastDelegate TempComponent10;
                TempComponent9 = OnBarCloseEvent;
                do
                {
                    previous9 = TempComponent9;
                    TempComponent10 = (System.MulticastDelegate)System.Delegate.Combine(previous9, value);
                    TempComponent9 = System.Threading.Interlocked.CompareExchange<OnBarCloseDelegate>(ref OnBarCloseEvent, TempComponent10 as OnBarCloseDelegate, previous9);
                } while (TempComponent9 != previous9);
            }
            remove
            {
                OnBarCloseDelegate TempComponent11;
                OnBarCloseDelegate previous11;
                System.MulticastDelegate TempComponent12;
                TempComponent11 = OnBarCloseEvent;
                do
                {
                    previous11 = TempComponent11;
                    TempComponent12 = (System.MulticastDelegate)System.Delegate.Remove(previous11, value);
                    TempComponent11 = System.Threading.Interlocked.CompareExchange<OnBarCloseDelegate>(ref OnBarCloseEvent, TempComponent12 as OnBarCloseDelegate, previous11);
                } while (TempComponent11 != previous11);
            }
        }

        private OnBarsUpdatedDelegate OnBarsUpdatedEvent;
        /// <summary>
        /// Uses the same lock-free add and remove loop, here for the bars-updated notification.
        /// </summary>
        public event OnBarsUpdatedDelegate OnBarsUpdated
        {
            add
            {
                OnBarsUpdatedDelegate TempComponent13;
                OnBarsUpdatedDelegate previous13;
                System.MulticastDelegate TempComponent14;
                TempComponent13 = OnBarsUpdatedEvent;
                do
                {
                    previous13 = TempComponent13;
                    TempComponent14 = (System.MulticastDelegate)System.Delegate.Combine(previous13, value);
                    TempComponent13 = System.Threading.Interlocked.CompareExchange<OnBarsUpdatedDelegate>(ref OnBarsUpdatedEvent, TempComponent14 as OnBarsUpdatedDelegate, previous13);
                } while (TempComponent13 != previous13);
            }

            remove
            {
                OnBarsUpdatedDelegate TempComponent15;
                OnBarsUpdatedDelegate previous15;
                System.MulticastDelegate TempComponent16;
                TempComponent15 = OnBarsUpdatedEvent;
                do
                {
                    previous15 = TempComponent15;
                    TempComponent16 = (System.MulticastDelegate)System.Delegate.Remove(previous15, value);
                    TempComponent15 = System.Threading.Interlocked.CompareExchange<OnBarsUpdatedDelegate>(ref OnBarsUpdatedEvent, TempComponent16 as OnBarsUpdatedDelegate, previous15);
                } while (TempComponent15 != previous15);
            }
        }

        /// <summary>
        /// A plain public field, written without Interlocked, unlike the event fields. In the code
        /// shown, only the copy constructor touches it.
        /// </summary>
        public int BarsCount;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void FireOnDataAvailable(Guid id, BarSerie bars)
        {
            // The null-conditional reads the field once, so a concurrent removal of the last
            // handler cannot cause a null invocation here. Handlers run in subscription order.
            OnDataAvailableEvent?.Invoke(id, bars);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void FireOnNewQuote(Guid id, Tick tick, int affectedBars)
        {
            // If a handler throws, the exception reaches the caller and the handlers after it are
            // skipped.
            OnNewQuoteEvent?.Invoke(id, tick, affectedBars);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void FireOnBarClose(Guid id, int totalBarsInSeries)
        {
            // Virtual like the other Fire methods, so a subclass can change how or whether the
            // notification is raised.
            OnBarCloseEvent?.Invoke(id, totalBarsInSeries);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void FireOnBarsUpdated(Guid id, int affectedBars)
        {
            OnBarsUpdatedDelegate barsUpdatedDelegate = OnBarsUpdatedEvent; // Use a local copy of the event to avoid race conditions
            
            if (barsUpdatedDelegate == null)
            {
                return;
            }

            // Invokes the local snapshot, not the field, so handlers added or removed during this
            // call do not affect this dispatch.
            barsUpdatedDelegate?.Invoke(id, affectedBars);
        }

        public HistoryContextEvents()
        {
        }

        /// <summary>
        /// Delegates are immutable, so the new instance starts with the same handlers as rhs. Later
        /// subscriptions on either object do not affect the other. A null rhs leaves an empty
        /// instance with BarsCount zero.
        /// </summary>
        public HistoryContextEvents(HistoryContextEvents rhs)
        {
            if(rhs != null)
            {
                BarsCount = rhs.BarsCount;
                OnDataAvailableEvent = rhs.OnDataAvailableEvent;
                OnNewQuoteEvent = rhs.OnNewQuoteEvent;
                OnBarCloseEvent = rhs.OnBarCloseEvent;
                OnBarsUpdatedEvent = rhs.OnBarsUpdatedEvent;
            }
        }
    }
}
