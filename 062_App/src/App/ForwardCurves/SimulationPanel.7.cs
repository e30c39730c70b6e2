/*
 * Two helper classes each hold the panel and a follow-up action. CallbackContext reapplies the
 * simulation's strategy, then resets the selected index to the historical panel's initial bar and
 * runs an optional callback. TaskContext waits on doneSignal, then moves onto the UI thread to
 * stop the refresh timer, clear IsRefreshing and run Completed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.WhatIf.Resources;

namespace App.ForwardCurves;

internal sealed partial class SimulationPanel : AbstractPartControl
{
    private sealed class CallbackContext
    {
        public SimulationPanel Owner;
        public Action Callback;
        public Action CachedRefresh;

        internal void RunAfterRefresh()
        {
            // The delegate is built once and reused, so repeated calls pass the same continuation
            // to ApplyStrategy.
            if (CachedRefresh == null)
                CachedRefresh = RefreshBarIndex;

            Owner.ApplyStrategy(Owner.simulation.Strategy, CachedRefresh);
        }

        internal void RefreshBarIndex()
        {
            Owner.SetSelectedIndex(Owner.simulation.HistoricalSeriePanel.InitialBarIndex);

            if (Callback == null)
                return;

            ExtensionMethods.InvokeAction(Callback, 942, 1004);
        }
    }

    private sealed class TaskContext
    {
        public SimulationPanel Owner;
        public Action Completed;
        public MethodInvoker InvokeDelegate;

        internal void WaitForReady()
        {
            // Repeats until WaitForHandle returns true.
            while (!ExtensionMethods.WaitForHandle(Owner.doneSignal, 100, 237, 195))
            {
            }
        }

        internal void InvokeOnUiThread(Task task)
        {
            // When CheckControlState returns true, nothing is invoked.
            if (ControlHelpers.CheckControlState(Owner, 849, 782))
                return;

            if (InvokeDelegate == null)
                InvokeDelegate = ResetAndNotify;

            Owner.Invoke(InvokeDelegate);
        }

        internal void ResetAndNotify()
        {
            ctlGeneratorPreview.SetTimerEnabled(Owner.simulation.RefreshTimer, false, 'Ƀ', 'ɾ');
            // Cleared before Completed runs, so the handler sees the refresh as finished.
            Owner.simulation.IsRefreshing = false;

            Completed?.Invoke();
        }
    }
}
