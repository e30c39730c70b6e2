/*
 * Gives the control four public events whose add and remove accessors update delegate fields
 * without a lock. StatusChanged and SelectionChanged keep their subscribers in
 * viewModel.CallHandler and viewModel.PutHandler, while DataLoaded and ExpiryChanged use the
 * control's own refreshHandler and RefreshHandler fields. Each accessor reads the current
 * delegate, builds a new combined or reduced one, and publishes it with
 * Interlocked.CompareExchange, retrying until no other thread has changed the field in between.
 */
using System;
using System.Threading;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// No backing field is declared here; subscribers go straight into viewModel.CallHandler,
        /// so whatever invokes that field reaches them.
        /// </summary>
        public event EventHandler StatusChanged
        {
            add
            {
                // This snapshot is only the first guess; the loop refreshes it whenever the
                // exchange finds a different value.
                EventHandler current = viewModel.CallHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    // Delegate.Combine builds a new delegate and leaves previous untouched, so a
                    // failed exchange discards nothing; when previous is null the result is just
                    // value.
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);

                    // The field is written only if it still equals previous; the returned value
                    // differs after a concurrent change, and the loop then retries on the newer
                    // list so neither subscription is lost.
                    current = Interlocked.CompareExchange(ref viewModel.CallHandler, combined, previous);
                }
                while (current != previous);
            }

            remove
            {
                EventHandler current = viewModel.CallHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value; if value is absent it
                    // returns previous unchanged, and removing the sole handler yields null.
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);

                    current = Interlocked.CompareExchange(ref viewModel.CallHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Subscribers are kept in refreshHandler.
        /// </summary>
        public event EventHandler DataLoaded
        {
            add
            {
                EventHandler current = refreshHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);

                    current = Interlocked.CompareExchange(ref refreshHandler, combined, previous);
                }
                while (current != previous);
            }

            remove
            {
                EventHandler current = refreshHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);

                    current = Interlocked.CompareExchange(ref refreshHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Subscribers are kept in viewModel.PutHandler.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                EventHandler current = viewModel.PutHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);

                    current = Interlocked.CompareExchange(ref viewModel.PutHandler, combined, previous);
                }
                while (current != previous);
            }

            remove
            {
                EventHandler current = viewModel.PutHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);

                    current = Interlocked.CompareExchange(ref viewModel.PutHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// RefreshHandler and refreshHandler are different members because C# names are
        /// case-sensitive, so ExpiryChanged and DataLoaded hold separate subscriber lists.
        /// </summary>
        public event EventHandler ExpiryChanged
        {
            add
            {
                EventHandler current = RefreshHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);

                    current = Interlocked.CompareExchange(ref RefreshHandler, combined, previous);
                }
                while (current != previous);
            }

            remove
            {
                EventHandler current = RefreshHandler;
                EventHandler previous;

                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);

                    // The same retry rule applies here: a concurrent add or remove between the
                    // read and this exchange makes current differ from previous and forces another
                    // pass.
                    current = Interlocked.CompareExchange(ref RefreshHandler, reduced, previous);
                }
                while (current != previous);
            }
        }
    }
}
