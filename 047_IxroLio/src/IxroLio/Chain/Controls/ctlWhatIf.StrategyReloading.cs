/*
 * ctlWhatIf keeps four working copies of one strategy and rebuilds them from it.
 * ReloadWorkingStrategies picks up the snapshots from the shared comparison state, calls the base
 * reload and then raises that state's completion handler. INT_ReloadWorkingStrategies saves the
 * strategy to a temporary file under m_locker and loads all four slots from it in parallel.
 * ReloadSelectedStrategy rebuilds only the current slot, from an in-memory save taken under the
 * same lock, and then resets the what-if inputs. Both lock paths give up and log an error when
 * m_locker is null, because the acquired flag then stays false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using OptionChainGrid;
using beeUI;


namespace IxroLio.Chain.Controls {
    public partial class ctlWhatIf : ctlComparison
    {
        public override void ReloadWorkingStrategies()
        {
            try
            {
                PushDebug("ctlWhatIf.ReloadWorkingStrategies");

                if (!IsDisposed)
                {
                    // The snapshots must be copied before the base reload runs, so that the reload
                    // sees the current comparison state.
                    planSnapshots = comparisonState.Snapshots;
                    base.ReloadWorkingStrategies();
                }
                // The handler is raised even when the control is disposed and no reload happened,
                // so listeners always receive a completion signal.
                EventHandler workComplete = comparisonState.Handler;
                if (workComplete != null)
                {
                    workComplete(this, EventArgs.Empty);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        public override void ReloadSelectedStrategy()
        {
            try
            {
                PushDebug("ctlWhatIf.ReloadSelectedStrategy");

                // Only slots 0 to 3 exist, so an index outside that range or a missing source
                // strategy leaves everything unchanged.
                if (m_currentStrategyIndex < 0)
                {
                    // skip
                }
                else if (m_currentStrategyIndex >= 4)
                {
                    // skip
                }
                else if (strategy == null)
                {
                    // skip
                }
                else
                {
                    // Invalidate followed by Refresh repaints at once, so the wait cursor shows
                    // before the blocking work starts.
                    this.Cursor = Cursors.WaitCursor;
                    Invalidate();
                    Refresh();

                    Boolean validOptionChain = false;
                    try
                    {
                        if (m_locker != null)
                        {
                            // Monitor.Enter with a ref flag sets validOptionChain only when the
                            // lock is actually taken. The finally block relies on that flag to
                            // decide whether to call Exit.
                            Monitor.Enter(m_locker, ref validOptionChain);
                        }

                        if (!validOptionChain)
                        {
                            Logger.Iceberg.Error("ctlWhatIf.ReloadSelectedStrategy: lock not acquired");
                            return;
                        }

                        // Load current strategy
                        Object clipboardData = strategy.SaveToStream(StrategyContext.DEFAULT_SAVE_VERIFY);

                        // Any result other than a byte list ends the reload silently, without
                        // touching the working slots.
                        if (!(clipboardData is List<byte>))
                        {
                            return;
                        }

                        if (m_workingStrategies == null || m_workingStrategies.Count < 4)
                        {
                            return;
                        }

                        comparisonState.IsEnabled = true;
                        // This replaces the working strategy at the current slot with a fresh copy
                        // built from the serialized bytes.
                        InitWorkingStrategy(clipboardData as List<byte>, m_currentStrategyIndex, false, null);

                        Object temp = CurrentWorkingStrategy;

                        // The fresh copy is stopped and suspended, so it does not run on its own.
                        // Add and remove trade events both go to the same handler.
                        if (temp is StrategyContext sc)
                        {
                            PropertyGridCell.StopAndDisposeContext(sc);
                            sc.Suspended = true;

                            sc.OnAddTrade += OnWorkingStrategyAddTrade;
                            sc.OnRemoveTrade += OnWorkingStrategyAddTrade;

                            // Put-call parity is copied from the matching underlying in the source
                            // strategy, found by ID. Underlyings that have no match keep their own
                            // values.
                            foreach (Security security in sc.Securities)
                            {
                                Underlying u1 = security as Underlying;
                                if (u1 != null)
                                {
                                    Underlying u2 = strategy.FindSecurity(u1.ID) as Underlying;
                                    if (u2 != null)
                                    {
                                        u1.CopyPutCallParity(u2);
                                    }
                                }
                            }
                        }

                        // Grid rows are offset by one from slot indexes, so slot 2 is stored in
                        // row 3.
                        grdStrategies.PrimaryGrid.Rows[m_currentStrategyIndex + 1].Tag = CurrentWorkingStrategy;

                        CurrentStrategyIndex = m_currentStrategyIndex;

                        if (payoff != null)
                        {
                            // Focus moves to the payoff control while the inputs are reset. It
                            // then returns to whatever control had focus before, if there was one.
                            var focusedControl = GetFocusedControl();
                            payoff.Focus();

                            UnderlyingPriceChange = 0;
                            VolatilityChange = 0;
                            DateTime now = DateTime.Now;
                            // The analysis date is set to now with seconds dropped. For example,
                            // 14:37:52 becomes 14:37:00 on today's date.
                            AnalysisDate = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);

                            if (focusedControl != null)
                            {
                                focusedControl.Focus();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and swallowed, so a failed reload leaves the slot
                        // as it was at the point of failure.
                        Logger.Iceberg.Error(ex);
                    }
                    finally
                    {
                        if (m_locker != null && validOptionChain)
                        {
                            Monitor.Exit(m_locker);
                        }
                        // The cursor is restored on every exit path, including the early returns.
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }

        protected override void INT_ReloadWorkingStrategies()
        {
            var closure = new InitWorkingStrategyClosure();
            closure.Owner = this;
            try
            {
                PushDebug("ctlWhatIf.INT_ReloadWorkingStrategies");

                // The existing working strategies are cleared first, so a failed or skipped reload
                // leaves the slots empty rather than stale.
                ClearWorkingStrategies(true);

                if (strategy == null)
                {
                    // skip
                }
                else
                {
                    closure.Parameter = new Object();
                    Boolean validOptionChain = false;
                    try
                    {
                        PushDebug("ctlWhatIf.INT_ReloadWorkingStrategies.LOCK");

                        if (m_locker != null)
                        {
                            Monitor.Enter(m_locker, ref validOptionChain);
                        }

                        if (!validOptionChain)
                        {
                            Logger.Iceberg.Error("ctlWhatIf.INT_ReloadWorkingStrategies: lock not acquired");
                            return;
                        }

                        // IsComparison is true only while the file is written, and it is false
                        // again before the parallel loads begin.
                        strategy.IsComparison = true;
                        PropertyGridCell.StopAndDisposeContext(strategy);

                        // The name starts empty, so the finally block has nothing to delete if
                        // GetTempFileName throws.
                        closure.StrategyName = string.Empty;
                        try
                        {
                            closure.StrategyName = Path.GetTempFileName();
                            // All four slots are loaded from this one saved file through the
                            // closure.
                            strategy.SaveToFile(closure.StrategyName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);

                            strategy.IsComparison = false;
                            // Compute
                            Parallel.For(0, 4, closure.Apply);
                        }
                        finally
                        {
                            // The temporary file is deleted only after Parallel.For has finished
                            // all four loads, and it is deleted whether or not they succeed.
                            string s1 = closure.StrategyName;
                            if (!string.IsNullOrEmpty(s1) && File.Exists(s1))
                            {
                                File.Delete(s1);
                            }
                        }
                    }
                    finally
                    {
                        if (m_locker != null && validOptionChain)
                        {
                            Monitor.Exit(m_locker);
                        }
                        PopDebug();
                    }

                    // Notify parent control.
                    try
                    {
                        PushDebug("ctlWhatIf.INT_ReloadWorkingStrategies.WM_AFTER_RELOAD_WORKING_STRATEGIES");

                        // The parent is notified only after the lock has been released, so its
                        // handling does not run while m_locker is held.
                        if (validOptionChain && !IsDisposed)
                        {
                            beeUI.UIExtensions.SendMessage(HWND, WM_AFTER_RELOAD_WORKING_STRATEGIES, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                    finally
                    {
                        PopDebug();
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
