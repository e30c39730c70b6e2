/*
 * Drives bar-by-bar playback of a simulation on a chart and passes payoff refresh requests to a
 * payoff control. RunSimulation checks the order list, the workflow items and the current bar
 * position, then sets run_async_worker and enables play_back_timer. Each OnTimerTick disables the
 * timer, advances one bar, and re-enables the timer only while run_async_worker stays true.
 * doneSignal is reset at the start of a tick and set when the tick ends, so RunInBackground can
 * wait for a tick to finish before it runs a follow-up action on the control's thread.
 */
using calneVo;
using beeUI;
using System;
using System.IO;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.WhatIf.Resources;
using IxroLio.Workflow;

namespace App.ForwardCurves
{
    /// <summary>
    /// Simulation
    /// </summary>
    internal sealed partial class SimulationPanel : AbstractPartControl
    {
        #region Overrides of AbstractFormView

        public bool TryBeginRun()
        {
            // Returns false and schedules nothing if there is no order list, no bars, or a
            // negative initial bar index. Otherwise ReadIndex runs after any tick in progress has
            // finished.
            if (simulation._spanOrderList == null || simulation._spanOrderList.Bars == null ||
                simulation._spanOrderList.InitialBarIndex < 0)
                return false;
            RunInBackground(() => ReadIndex());
            return true;
        }

        public void RunSimulation()
        {
            try
            {
                if (simulation._spanOrderList == null || simulation._spanOrderList.Segments == null ||
                    simulation._spanOrderList.Segments.Count < 1 || strategy == null ||
                    simulation.chart_control == null || simulation.play_back_timer == null)
                    return;

                var wx = strategy.GetExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (wx == null || wx.ItemProperty == null || wx.ItemProperty.Items == null)
                    return;

                // When bars or the initial index are missing, the panel is cleared and the chart
                // repainted. The next check then shows the missing-data message and returns.
                if (simulation._spanOrderList.Bars == null || simulation._spanOrderList.InitialBarIndex < 0)
                {
                    ClearPanel();
                    simulation.chart_control.Refresh();
                }

                if (simulation._spanOrderList.Bars == null || simulation._spanOrderList.InitialBarIndex < 0 ||
                    simulation._spanOrderList.DisplayData == null || simulation._spanOrderList.DisplayData.Count <= 0)
                {
                    beeDialogs.ShowTaskMessage(ctlForwardTest.string_adaptive_bar_info, ctlForwardTest.string_title,
                        true, null);
                    return;
                }

                // An index before InitialBarIndex, or at or past Bars.Count, calls TryGenerate
                // with a refresh callback and does not start playback. For example, with
                // InitialBarIndex 10 and 200 bars, only indexes 10 to 199 go on.
                var index = simulation.current_bar_index;
                if (index < simulation._spanOrderList.InitialBarIndex)
                {
                    TryGenerate(RefreshOnUiThread);
                    return;
                }

                if (index >= simulation._spanOrderList.Bars.Count)
                {
                    TryGenerate(RefreshChartOnUi);
                    return;
                }

                if (wx.ItemProperty == null)
                    return;

                // Null values are skipped. Because of |=, a single enabled item is enough. Any
                // item reported as editing stops the run at once with a message, even if other
                // items were enabled.
                bool isDefined = false;
                foreach (var v in wx.ItemProperty.Items)
                {
                    if (v.Value == null)
                        continue;

                    isDefined |= ctlForwardTest.IsItemEnabled(v.Value, 'ƣ', 395);
                    if (ExtensionMethods.IsItemEditing(v.Value, 277, 352))
                    {
                        beeDialogs.ShowTaskMessage(frmSimulation.string_outcome_explain,
                            frmSimulation.string_outcome_editing_title, true, null);
                        return;
                    }
                }

                if (!isDefined)
                {
                    beeDialogs.ShowTaskMessage(frmSimulation.string_outcome_explain,
                        frmSimulation.string_outcome_explain_title, true, null);
                    return;
                }

                // The flag must be set before the timer is enabled, because OnTimerTick returns at
                // once while the flag is false.
                simulation.run_async_worker = true;
                simulation.play_back_timer.Enabled = true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        public void Start()
        {
            // With no action, this only waits in the background for the current tick while
            // playback runs.
            RunInBackground(null);
        }

        #endregion

        #region

        private void RunInBackground(Action action_after_run)
        {
            // During playback the wait runs on a task, so the UI thread is not blocked, and
            // InvokeBegin runs the action on the control's thread. When playback is idle, the
            // action runs at once on the caller's thread.
            if (simulation.run_async_worker)
            {
                Task.Factory.StartNew(() => doneSignal.WaitOne())
                    .ContinueWith(task => ExtensionClass.InvokeBegin(this, () => { action_after_run?.Invoke(); }));
            }
            else
            {
                action_after_run?.Invoke();
            }
        }

        #endregion

        #region Overrides of AbstractPartControl

        public void OnPreviewOpened()
        {
        }

        public void OnPreviewClosed()
        {
        }

        public void ResetPayoff()
        {
            payoffControl.ResetHardItems();
        }

        public void RefreshPayoff()
        {
            payoffControl.Refresh();
        }

        public void RedrawPayoff()
        {
            payoffControl.Refresh();
        }

        #endregion

        #region

        private void OnTimerTick(object s, EventArgs a)
        {
            // Turning the timer off first stops ticks from overlapping while the bar advance and
            // the sound run.
            simulation.play_back_timer.Enabled = false;
            if (!simulation.run_async_worker) return;
            doneSignal.Reset();
            try
            {
                // Playback stops when no further bar can be advanced, when the current bar date
                // reaches play_back_until, or, if no end date is set (MinValue), when isReady is
                // true.
                if (!TryAdvanceBar(true))
                    simulation.run_async_worker = false;

                if (simulation.play_back_until != DateTime.MinValue)
                {
                    if (ControlHelpers.CompareDates(GetCurrentBarDate(), simulation.play_back_until, 341, 'ħ'))
                        simulation.run_async_worker = false;
                }
                else if (isReady)
                {
                    simulation.run_async_worker = false;
                    // PlaySync blocks the tick, so doneSignal is set only after the sound
                    // finishes. The sound plays only if the file exists.
                    var file = Path.Combine(Application.StartupPath,
                        ctlGeneratorPreview.DecodeString(1189044225, null, 5, null),
                        ControlHelpers.DecodeString(388993106, null, 0, 5L));
                    if (File.Exists(file))
                    {
                        using (var player = new SoundPlayer(file))
                        {
                            player.PlaySync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Clearing the flag keeps the finally block from turning the timer back on after
                // an error.
                simulation.run_async_worker = false;
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (simulation.run_async_worker)
                    simulation.play_back_timer.Enabled = true;
                // Runs in every case, so a RunInBackground waiter is released even after an
                // exception.
                doneSignal.Set();
            }
        }

        #endregion
    }
}
