/*
 * Exposes the chart's change events through custom add and remove accessors that keep their
 * handlers in delegate fields, some on the control and some on chartState. Every accessor goes
 * through two generic helpers. The helpers update the field with a compare-and-swap retry loop, so
 * subscribe and unsubscribe calls from several threads do not overwrite each other's changes.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib.WinForm;
using Charting;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        public event EventHandler<OnPanelAddedRemovedEventArgs> OnPanelRemoved
        {
            add => CombineHandler(ref panelRemovedHandler, value);
            remove => RemoveHandler(ref panelRemovedHandler, value);
        }

        /// <summary>
        /// This handler field lives on chartState rather than on the control, like those for bar
        /// count and timeframe.
        /// </summary>
        public event EventHandler<OnChangeChartStyleEventArgs> OnChangeChartStyle
        {
            add => CombineHandler(ref chartState.chartStyleHandler, value);
            remove => RemoveHandler(ref chartState.chartStyleHandler, value);
        }

        public event EventHandler<OnChangeChartStyleParametersEventArgs> OnChangeChartStyleParameters
        {
            add => CombineHandler(ref chartStyleChangedHandler, value);
            remove => RemoveHandler(ref chartStyleChangedHandler, value);
        }

        public event EventHandler<OnChangeBarsCountArgs> OnChangeBarsCount
        {
            add => CombineHandler(ref chartState.barsCountHandler, value);
            remove => RemoveHandler(ref chartState.barsCountHandler, value);
        }

        public event EventHandler<OnChangeTimeframeArgs> OnChangeTimeframe
        { 
            add => CombineHandler(ref chartState.timeframeHandler, value);
            remove => RemoveHandler(ref chartState.timeframeHandler, value);
        }

        public event EventHandler<OnChangeChartSelectionArgs> OnChangeChartSelection
        {
            add => CombineHandler(ref chartSelectionHandler, value);
            remove => RemoveHandler(ref chartSelectionHandler, value);
        }

        public event EventHandler OnChangeSymbol
        {
            add => CombineHandler(ref refreshHandler2, value);
            remove => RemoveHandler(ref refreshHandler2, value);
        }

        public event EventHandler OnChangeChartGroup
        {
            add => CombineHandler(ref resetHandler, value);
            remove => RemoveHandler(ref resetHandler, value);
        }

        /// <summary>
        /// Reads the field, builds a combined delegate and swaps it in only if the field still
        /// holds what was read; otherwise CompareExchange returns the newer delegate and the loop
        /// retries with it.
        /// </summary>
        private static void CombineHandler<T>(ref T field, T value) where T : Delegate
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // Combining with a null previous yields value alone, so the first subscriber to an
                // empty field works.
                current = Interlocked.CompareExchange(ref field, (T)Delegate.Combine(previous, value), previous);
            }
            while (current != (object)previous);
        }

        /// <summary>
        /// Same loop as CombineHandler, using Delegate.Remove; removing the last handler leaves the
        /// field null.
        /// </summary>
        private static void RemoveHandler<T>(ref T field, T value) where T : Delegate
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref field, (T)Delegate.Remove(previous, value), previous);
            }
            while (current != (object)previous);
        }
    }
}
