/*
 * Exposes static events whose add and remove accessors store handlers in static delegate fields
 * through two generic helpers instead of a lock. Each helper reads the field, builds a combined or
 * reduced delegate, and publishes it with a compare-and-swap. It retries until no other thread
 * changed the field in between, so concurrent subscriptions are not lost.
 */
using System;
using System.Threading;

namespace beeChart
{
    public partial class ctlChart2
    {
        /// <summary>
        /// The backing field is static, so handlers are shared by every ctlChart2 instance;
        /// subscribing and unsubscribing both go through the lock-free helpers below.
        /// </summary>
        public static event OnGetCrosshairStatusDelegate OnGetCrosshairStatus
        {
            add { AddStaticHandler(ref crosshairStatusGetter, value); }
            remove { RemoveStaticHandler(ref crosshairStatusGetter, value); }
        }

        public static event EventHandler<bool> OnSetCrosshairStatus
        {
            add { AddStaticHandler(ref speechEnabledChanged, value); }
            remove { RemoveStaticHandler(ref speechEnabledChanged, value); }
        }

        public static event OnGetTwitterStatusDelegate OnGetTwitterStatus
        {
            add { AddStaticHandler(ref twitterStatusHandler, value); }
            remove { RemoveStaticHandler(ref twitterStatusHandler, value); }
        }

        public static event EventHandler OnActivateTwitter
        {
            add { AddStaticHandler(ref refreshRequested, value); }
            remove { RemoveStaticHandler(ref refreshRequested, value); }
        }

        public static event EventHandler<string> OnSendTweet
        {
            add { AddStaticHandler(ref SpeechMessageRaised, value); }
            remove { RemoveStaticHandler(ref SpeechMessageRaised, value); }
        }

        public static event OnGetSpeechStatusDelegate OnGetSpeechStatus
        {
            add { AddStaticHandler(ref speechStatusHandler, value); }
            remove { RemoveStaticHandler(ref speechStatusHandler, value); }
        }

        public static event EventHandler<bool> OnSetSpeechStatus
        {
            add { AddStaticHandler(ref DrawingLineStudyChanged, value); }
            remove { RemoveStaticHandler(ref DrawingLineStudyChanged, value); }
        }

        public static event EventHandler OnSwitchTradingRoom
        {
            add { AddStaticHandler(ref DataLoaded, value); }
            remove { RemoveStaticHandler(ref DataLoaded, value); }
        }

        public static event EventHandler OnOpenHelpSoftware
        {
            add { AddStaticHandler(ref StateChanged, value); }
            remove { RemoveStaticHandler(ref StateChanged, value); }
        }

        public static event EventHandler OnOpenHelpScript
        {
            add { AddStaticHandler(ref helpScriptHandler, value); }
            remove { RemoveStaticHandler(ref helpScriptHandler, value); }
        }

        /// <summary>
        /// Interlocked.CompareExchange&lt;T&gt; needs the class constraint; T must be a delegate
        /// type, or the casts below throw.
        /// </summary>
        private static void AddStaticHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // Delegate.Combine returns value itself when previous is null, so the first
                // subscriber becomes the whole invocation list.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // The combined list is written only if field still equals previous, and the value
                // found is returned; a mismatch means another thread changed it, so the loop
                // retries from that newer value.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        private static void RemoveStaticHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // Delegate.Remove drops the last occurrence of value, returns previous unchanged
                // when value is absent, and yields null once the list is empty.
                T reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            }
            while (current != previous);
        }
    }
}
