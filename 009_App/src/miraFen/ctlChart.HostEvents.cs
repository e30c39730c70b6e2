/*
 * Exposes ten static events on the chart control whose custom accessors keep subscribers in static
 * delegate fields, so subscriptions are shared across all chart instances. Each accessor forwards
 * to one of two generic helpers that update the backing field without a lock by retrying a
 * compare-and-swap until no other thread changed it in between. Code raising an event must invoke
 * the field named in its accessors.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace miraFen
{

	public partial class ctlChart:UserControl
	{
        /// <summary>
        /// Handlers added here go into TwitterStatusProvider; each event's field is fixed by its
        /// accessors, not by matching names.
        /// </summary>
        public static event ctlChart.OnGetTwitterStatusDelegate OnGetTwitterStatus
        {
            add { AddEventHandler(ref TwitterStatusProvider, value); }
            remove { RemoveEventHandler(ref TwitterStatusProvider, value); }
        }

        public static event EventHandler OnActivateTwitter
        {
            add { AddEventHandler(ref activeChartChanged, value); }
            remove { RemoveEventHandler(ref activeChartChanged, value); }
        }

        public static event EventHandler<string> OnSendTweet
        {
            add { AddEventHandler(ref MessageHandler, value); }
            remove { RemoveEventHandler(ref MessageHandler, value); }
        }

        public static event ctlChart.OnGetSpeechStatusDelegate OnGetSpeechStatus
        {
            add { AddEventHandler(ref GetSpeechStatus, value); }
            remove { RemoveEventHandler(ref GetSpeechStatus, value); }
        }

        public static event EventHandler<bool> OnSetSpeechStatus
        {
            add { AddEventHandler(ref SpeechToggled, value); }
            remove { RemoveEventHandler(ref SpeechToggled, value); }
        }

        public static event EventHandler OnSwitchTradingRoom
        {
            add { AddEventHandler(ref IndicatorReloaded, value); }
            remove { RemoveEventHandler(ref IndicatorReloaded, value); }
        }

        public static event EventHandler OnOpenHelpSoftware
        {
            add { AddEventHandler(ref ChartDeleted, value); }
            remove { RemoveEventHandler(ref ChartDeleted, value); }
        }

        public static event EventHandler OnOpenHelpScript
        {
            add { AddEventHandler(ref OrderPlaced, value); }
            remove { RemoveEventHandler(ref OrderPlaced, value); }
        }

        public static event EventHandler OnOpenHelpWebSite
        {
            add { AddEventHandler(ref ExportRequested, value); }
            remove { RemoveEventHandler(ref ExportRequested, value); }
        }

        public static event EventHandler OnOpenHelpForum
        {
            add { AddEventHandler(ref ResetRequested, value); }
            remove { RemoveEventHandler(ref ResetRequested, value); }
        }

        /// <summary>
        /// Combines onto the value last read and publishes only if the field still holds it; if
        /// another thread changed the field meanwhile, that newer value becomes the base and the
        /// combine is redone, so no concurrent change is lost.
        /// </summary>
        private static void AddEventHandler<T>(ref T field, T value) where T : Delegate
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T combined = (T)Delegate.Combine(previous, value);
                // CompareExchange returns the field's value from before the call, so a match with
                // previous means the swap happened.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        private static void RemoveEventHandler<T>(ref T field, T value) where T : Delegate
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // Removing the last handler yields null, emptying the field; removing one not
                // subscribed yields the same list, so the swap succeeds unchanged.
                T removed = (T)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref field, removed, previous);
            }
            while (current != previous);
        }
    }

}
