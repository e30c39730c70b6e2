/*
 * Runs a bar-by-bar forward-test simulation on a chart. RunWorkflowItems checks the curve,
 * strategy, chart, timer and workflow items, then sets IsRunning and enables refreshTimer. Each
 * OnRefreshTick disables the timer, resets StopSignal, advances one bar through AdvanceSimulation
 * and decides whether to stop. Its finally block re-enables the timer only while the run continues
 * and always sets StopSignal again. RunAndNotify invokes an action at once when no run is active,
 * otherwise it hands it to a ThreadMarshalCapture on a background task.
 */
using System;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using galdaLio.Strategies;
using IxroLio.Workflow;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.WhatIf.Resources;

namespace ForwardTestUi
{

    internal sealed partial class ControlHelpers : AbstractPartControl
    {

        #region Forward Test

        /// <summary>
        /// Returns false only when the curve, its bars or a non-negative initial bar index is
        /// missing. With state false it only scrolls to the current bar. With state true it moves
        /// to Iterations + 1, for example from bar 9 to bar 10.
        /// </summary>
        public bool AdvanceSimulation(bool state)
        {
            if (forwardTestState.Curve == null) return false;
            if (forwardTestState.Curve.Bars == null) return false;
            if (forwardTestState.Curve.InitialBarIndex < 0) return false;

            if (!state)
            {
                RunAndNotify(new Action(ScrollToCurrentBar));
                return true;
            }

            int biforw = forwardTestState.Iterations + 1;
            // If the next index is not below the bar count, nothing moves but true is still
            // returned. With 10 bars and Iterations at 9, index 10 is skipped, so the tick handler
            // does not stop on this result.
            if (biforw >= ctlGeneratorPreview.GetBarCount<DataFeed.BarSerieInterface>(forwardTestState.Curve.Bars, 'Ĭ', 'Ĕ')) return true;
            MoveToBar(biforw);

            return true;

        }

        /// <summary>
        /// Uses the same three guards as AdvanceSimulation, then routes ReadCursor through
        /// RunAndNotify so it runs directly or after the background wait.
        /// </summary>
        public bool ScheduleFinish()
        {

            if (forwardTestState.Curve == null) return false;
            if (forwardTestState.Curve.Bars == null) return false;
            if (forwardTestState.Curve.InitialBarIndex < 0) return false;

            RunAndNotify(new Action(ReadCursor));
            return true;
        }

        public void RunWorkflowItems()
        {
            try
            {
                if (forwardTestState.Curve == null) return;
                if (forwardTestState.Curve.Segments == null) return;
                if (forwardTestState.Curve.Segments.Count < 1) return;
                if (strategy == null) return;
                if (forwardTestState.Chart == null) return;
                if (refreshTimer == null) return;

                var extension = ChartHelper.FindStrategyExtension<StrategyContext, Type>(strategy, typeof(WorkflowExtension), 160, 199) as WorkflowExtension;
                if (extension == null) return;
                if (ChartHelper.GetWorkflowManager<WorkflowExtension>(extension, 154, 222) == null) return;
                if (ChartHelper.GetWorkflowManager<WorkflowExtension>(extension, 789, 849).Items == null) return;

                // When bars are missing or the initial index is negative, the view and chart are
                // refreshed first, and the two checks below then end the call.
                if (forwardTestState.Curve.Bars == null || forwardTestState.Curve.InitialBarIndex < 0)
                {
                    RefreshStateView();
                    ctlForwardTest.RefreshControl<Control>(forwardTestState.Chart, 484, 419);
                }
                if (forwardTestState.Curve.Bars == null)
                    return;
                if (forwardTestState.Curve.InitialBarIndex < 0)
                    return;
                // Without display data, a dialog is shown and the run is not started.
                if (forwardTestState.Curve.DisplayData == null || forwardTestState.Curve.DisplayData.Count <= 0)
                {
                    ChartHelper.ShowTaskDialog<IWin32Window, string, string>(ctlForwardTest.LocalizedTextTwo(), ctlForwardTest.LocalizedTextOne(), true, null, 369, 'Ű');
                    return;
                }

                // Before the initial bar, segments are regenerated with InvalidateChartSafely; at
                // or past the last bar, with UpdateChartDisplay. The run starts only when the
                // iteration lies inside that range.
                int i = forwardTestState.Iterations;
                if (i < forwardTestState.Curve.InitialBarIndex)
                {
                    GenerateSegments(new Action(InvalidateChartSafely));
                    return;
                }
                if (i >= ctlGeneratorPreview.GetBarCount<DataFeed.BarSerieInterface>(forwardTestState.Curve.Bars, 'ƛ', 'ƣ'))
                {
                    GenerateSegments(new Action(UpdateChartDisplay));
                    return;
                }
                if (ChartHelper.GetWorkflowManager<WorkflowExtension>(extension, 558, 618) == null)
                    return;

                // Any active item sets the flag. Any item still being edited ends the call at once
                // with a dialog, even if earlier items were active.
                var inProgressDue = false;
                foreach (var item in ChartHelper.GetWorkflowManager<WorkflowExtension>(extension, 46, 106).Items)
                {
                    if (item.Value == null) continue;
                    inProgressDue |= ctlForwardTest.IsWorkflowItemActive<WorkflowItem>(item.Value, 244, '÷');
                    if (ctlForwardTest.IsItemEditing<WorkflowItem>(item.Value, 908, '϶'))
                    {
                        ChartHelper.ShowTaskDialog<IWin32Window, string, string>(frmSimulation.GetText5(), frmSimulation.GetText4(), true, null, 545, 'Ƞ');
                        return;
                    }
                }

                // With no active workflow item, a message is shown and the timer stays off.
                if (!inProgressDue)
                {
                    beeUI.beeDialogs.ShowTaskMessage(frmSimulation.GetText5(), frmSimulation.GetText3(), true, null);
                    return;
                }

                // IsRunning must be set before the timer fires, because OnRefreshTick returns at
                // once while it is false.
                forwardTestState.IsRunning = true;
                refreshTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        public void OnInitialized() { }

        public void OnSimulationStopped() { }

        #endregion
        #region Common methods

        /// <summary>
        /// When not running, the callback runs synchronously on the calling thread, and a null
        /// callback is skipped by the null-conditional call. When running, WaitForSignal runs on
        /// the thread pool and OnTaskCompleted follows as a continuation.
        /// </summary>
        private void RunAndNotify(Action action)
        {
            var executer = new ThreadMarshalCapture();
            executer.Owner = this;
            executer.Callback = action;

            if (!forwardTestState.IsRunning)
            {
                executer.Callback?.Invoke();
                return;
            }

            Task.Run(new Action(executer.WaitForSignal)).ContinueWith(new Action<Task>(executer.OnTaskCompleted));

        }


        /// <summary>
        /// Passes a null callback, so when no run is active this does nothing.
        /// </summary>
        public void RunWithoutCallback() { RunAndNotify(null); }

        #endregion
        #region Comandi Forward Test

        /// <summary>
        /// The timer is disabled first so a new tick cannot start while this one works.
        /// </summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            ChartStyleHelper.SetTimerEnabled<System.Windows.Forms.Timer>(refreshTimer, false, 'ʝ', 'ʮ');
            if (!forwardTestState.IsRunning) return;


            // StopSignal stays reset for the length of the tick, and the finally block sets it
            // again.
            ChartStyleHelper.ResetEventWaitHandle<EventWaitHandle>(forwardTestState.StopSignal, 362, 371);
            try
            {

                if (!AdvanceSimulation(true)) forwardTestState.IsRunning = false;

                // If this date check holds, comparing the current bar date with lastRunTime may
                // stop the run. Otherwise isBusy alone stops it and plays a sound.
                if (CompareDates(lastRunTime, DateTime.MinValue, 135, 'ñ'))
                {
                    if (CompareDates(GetCurrentBarDate(), lastRunTime, 498, 'ƅ')) forwardTestState.IsRunning = false;
                }
                else if (isBusy)
                {
                    forwardTestState.IsRunning = false;
                    // The sound plays only if the built path exists, and the using block disposes
                    // the player afterwards.
                    string soundFile = CombinePath<string, string, string>(ChartHelper.GetStoragePath(509, 'Ǝ'), ChartStyleHelper.LookupString(null, 979574323, 3), ctlGeneratorPreview.ResolveString(null, 4, 128550112), 629, 552);
                    if (ChartHelper.FileExists<string>(soundFile, 644, 679))
                    {
                        using (var player = new SoundPlayer(soundFile))
                        {
                            ChartHelper.PlaySound<SoundPlayer>(player, 213, 239);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the run, so the finally block leaves the timer off.
                forwardTestState.IsRunning = false;
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (forwardTestState.IsRunning) this.refreshTimer.Enabled = true;
                forwardTestState.StopSignal.Set();
            }
        }

        #endregion
        #region Payoff Cordinator

        /// <summary>
        /// Each payoff method passes payoffChart to one helper call.
        /// </summary>
        public void RefreshPayoff() { ChartStyleHelper.ResetPayoffXZoom<ctlSimplePayoff>(payoffChart, 'ƚ', 'ƾ'); }

        public void ResetPayoff() { ctlForwardTest.RunPayoffAction<ctlSimplePayoff>(payoffChart, 'ŵ', 369); }

        public void ClearPayoff() { ctlForwardTest.RunPayoffAction<ctlSimplePayoff>(payoffChart, 'ǆ', 451); }

        #endregion
    }
}
