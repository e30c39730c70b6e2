/*
 * Handles the chart's generation events, releases the panel's owned components, and restarts
 * generation or simulation. While the chart generates it is disabled; when generation finishes it
 * is re-enabled and another generation attempt is made. Dispose and the redraw methods run their
 * work on the UI thread, marshalling through Invoke when called from another thread.
 * SimulationState bundles an activity flag, strategy, security and trade property lists, and a
 * completion callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;

namespace App.ForwardCurves
{
    internal sealed partial class SimulationPanel : AbstractPartControl
    {
        /// <summary>
        /// Disabling the chart keeps it from taking input until chart_GenerationFinished enables it
        /// again.
        /// </summary>
        private void chart_GenerationStarted(object sender, EventArgs e)
        {
            y.Chart.Enabled = false;
        }

        private void chart_GenerationFinished(object sender, EventArgs e)
        {
            y.Chart.Enabled = true;
            TryGenerate(null);
        }

        /// <summary>
        ///  Cleanup controls and resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Cleanup is wrapped in a delegate so it can run on the UI thread. Each member is
            // null-checked and then set to null, so a second Dispose call skips anything already
            // released.
            MethodInvoker release = delegate
            {
                // This runs before strategy is disposed and nulled further down, so it receives
                // the still-assigned strategy.
                ExtensionMethods.CloseVolatilitySurfaceForStrategy(strategy);

                if (ႠႤ != null)
                {
                    ႠႤ.Dispose();
                    ႠႤ = null;
                }

                if (y.Workflow != null)
                {
                    y.Workflow.Dispose();
                    y.Workflow = null;
                }

                if (y.Trades != null)
                {
                    y.Trades.Dispose();
                    y.Trades = null;
                }

                if (payoffControl != null)
                {
                    payoffControl.Dispose();
                    payoffControl = null;
                }

                if (y.MixedLegs != null)
                {
                    y.MixedLegs.Dispose();
                    y.MixedLegs = null;
                }

                if (strategyProperties != null)
                {
                    strategyProperties.Dispose();
                    strategyProperties = null;
                }

                if (y.Chart != null)
                {
                    y.Chart.Dispose();
                    y.Chart = null;
                }

                if (Ⴐ != null)
                {
                    Ⴐ.Dispose();
                    Ⴐ = null;
                }

                if (strategy != null)
                {
                    strategy.Dispose();
                    strategy = null;
                }

                if (ႠႼ != null)
                {
                    ႠႼ.Dispose();
                    ႠႼ = null;
                }

                // Base cleanup runs inside the same delegate, after every member above has been
                // released.
                base.Dispose(disposing);
            };

            // Invoke blocks until release has finished, so Dispose returns only after cleanup is
            // complete.
            if (InvokeRequired)
            {
                Invoke(release);
                return;
            }

            release();
        }

        private void OnForwardTestReady()
        {
            // After the updating flag is cleared, selection is moved up to the tester's initial
            // bar if it is earlier. For example, a selected index of 3 with an initial bar of 10
            // becomes 10.
            y.Workflow.IsUpdating = false;

            if (y.AutoStart)
            {
                Start();
            }

            if (GetSelectedIndex() < y.Tester.InitialBarIndex)
            {
                SetSelectedIndex(y.Tester.InitialBarIndex);
            }
        }

        private void ClearAndGenerate()
        {
            // Refresh repaints the chart synchronously before it is prepared for display and
            // generation is attempted.
            ClearPanel();
            y.Chart.Refresh();
            ExtensionMethods.PrepareControlForDisplay(y.Chart);
            TryGenerate(null);
        }

        private void ResetAndGenerate()
        {
            ClearPanel();
            y.Chart.Refresh();
            ExtensionMethods.PrepareControlForDisplay(y.Chart);
            TryGenerate(null);
        }

        private void NextBar()
        {
            // The index never passes the last bar. With BarIndex 4 and 5 bars, index 5 is not less
            // than 5, so the selection stays on the last bar.
            int index = y.BarIndex + 1;
            if (index < y.Tester.Bars.Count)
            {
                SetSelectedIndex(index);
            }
        }

        private void TouchBarIndex()
        {
            // The value is read and discarded, so the getter's own effects are the only result.
            _ = y.BarIndex;
        }

        private void RedrawAndSimulate()
        {
            // Returns early once disposal has started, because Dispose sets y.Chart to null.
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (InvokeRequired)
            {
                // From another thread, Refresh repaints synchronously inside Invoke. On the UI
                // thread, Invalidate only queues a repaint before the simulation runs.
                Invoke((MethodInvoker)delegate
                {
                    y.Chart.Refresh();
                    RunSimulation();
                });
                return;
            }

            y.Chart.Invalidate();
            RunSimulation();
        }

        private void UpdateAndSimulate()
        {
            // Follows the same disposal check and thread marshalling as RedrawAndSimulate.
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    y.Chart.Refresh();
                    RunSimulation();
                });
                return;
            }

            y.Chart.Invalidate();
            RunSimulation();
        }

        private sealed class SimulationState
        {
            public bool IsActive;

            public List<StrategyContext.Properties> StrategyProperties;

            public List<Security.Properties> SecurityProperties;

            public List<Trade.Properties> TradeProperties;

            public Action OnComplete;
        }
    }
}
