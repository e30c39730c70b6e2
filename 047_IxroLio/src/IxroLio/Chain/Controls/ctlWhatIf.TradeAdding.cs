/*
 * Handles the what-if control's working strategies, the up to four strategy contexts compared side
 * by side. After a reload they are suspended, hooked to trade events and rebuilt into rows and the
 * payoff view. Added or removed trades are debounced: the handler stores the latest security and
 * trade and rearms a one-shot 250 ms timer. The timer callback runs off the GUI thread, so the
 * pair is queued and a window message is posted for the GUI thread to take up.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.Payoff;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf : ctlComparison
    {
        protected override void AfterReloadWorkingStrategies()
        {
            // lockTaken records whether Monitor.Enter actually acquired the lock, so the finally
            // block releases it only in that case.
            bool lockTaken = false;
            if (m_locker != null) Monitor.Enter(m_locker, ref lockTaken);
            try
            {
                strategy.Suspended = true;
                foreach (var s in m_workingStrategies)
                {
                    if (s == null) continue;

                    s.Suspended = true;
                    s.OnAddTrade += OnWorkingStrategyAddTrade;
                    // Removals share the add handler, so either kind of trade change leads to the
                    // same delayed recalculation.
                    s.OnRemoveTrade += OnWorkingStrategyAddTrade;

                    if (s.Securities != null)
                    {
                        foreach (var sec in s.Securities)
                        {
                            if (!(sec is Security)) continue;
                            if (sec.IsExpired) continue;

                            // Expired securities and non-Security entries are skipped, so only
                            // live securities are put in what-if mode.
                            frmQuickComparison.SetWhatIfMode(sec, true, 'ȶ', 604); // keys as ctlWhatIf.OptionCalculation's call
                            var underlying = sec as Underlying;
                            if (underlying == null) continue;
                            // When the comparison strategy holds an underlying with the same ID,
                            // its put-call parity is copied onto the working strategy's
                            // underlying.
                            var strategyUnderlying = frmQuickComparison.GetRandomUnderlying(strategy, underlying.ID) as Underlying;
                            if (strategyUnderlying != null)
                                underlying.CopyPutCallParity(strategyUnderlying);
                        }
                    }
                }

                CreateStrategiesRows();
                WhatIfSettings.SetPartStrategy(payoff, strategy);

                payoff.WorkingStrategies = m_workingStrategies;

                // Assigning the stored index back through the property reapplies the
                // current-strategy selection to the rebuilt rows.
                CurrentStrategyIndex = m_currentStrategyIndex;
                m_needReload = false;

                // The price, date and volatility setters are called with true after the rows and
                // payoff exist; the volatility change starts again from 0.
                SetUnderlyingPrice(comparisonState.Settings.InitialPrice, true);
                SetAnalysisDate(AnalysisDate, true);
                SetVolatilityChange(0, true);
            }
            catch (Exception exp)
            {
                // Failures are only logged; the finally block still resets the cursor, hides the
                // wait panel and sets m_autoSize.
                Logger.Iceberg.Error(exp);
            }
            finally
            {
                if (m_locker != null && lockTaken)
                    Monitor.Exit(m_locker);


                Cursor = Cursors.Default;
                panelEx1.BringToFront();
                pnlWait.Visible = false;
                m_autoSize = true;
            }
        }

        protected override void ChangeWorkingStrategy(int index, StrategyContext newStrategy)
        {
            if (IsDisposed) return;
            if (Disposing) return;

            // Only slots 0 to 3 are valid, and the list must already hold four entries; otherwise
            // the call does nothing.
            if (index < 0 || index >= 4)
                return;

            if (m_workingStrategies == null || m_workingStrategies.Count < 4)
                return;

            // The old strategy is kept in its own object because the list slot is overwritten
            // next, and the deferred dispose lambda must still reach it.
            var prevStr = new
            {
                strategy = m_workingStrategies[index]
            };

            m_workingStrategies[index] = newStrategy;

            // Legs, chain and any detached chain are switched only when the replaced slot is the
            // one on show.
            if (CurrentStrategyIndex == index)
            {
                WhatIfSettings.SetPartStrategy(legs, newStrategy);

                SetChainStrategy(chain, newStrategy);

                if (m_detachedChain != null)
                    SetChainStrategy(m_detachedChain.chain, newStrategy);

                payoff.CurrentStrategyIndex = m_currentStrategyIndex;
            }

            if (prevStr.strategy != null)
            {
                prevStr.strategy.Suspended = true;
                prevStr.strategy.OnFullCalculate -= Str_OnFullCalculate;
                prevStr.strategy.OnFastCalculate -= Str_OnFastCalculate;
                prevStr.strategy.OnSecurityAdded -= HandleSecurityAdded;
                prevStr.strategy.OnAddTrade -= OnWorkingStrategyAddTrade;
                prevStr.strategy.OnRemoveTrade -= OnWorkingStrategyAddTrade;
                // Handlers are detached first so the old context raises no more events here;
                // disposal is then deferred through DelayedActions instead of running now.
                DelayedActions.AddAction(1, () => prevStr.strategy.Dispose());
            }
        }

        protected virtual void OnWorkingStrategyAddTrade(Security security, Trade trade)
        {
            try
            {
                if (m_disposed.Value) return;
                PushDebug($"QuickComparison.Anonymous.WS.1");
                selectedSecurity = security;
                this.trade = trade;
                // Each call rearms the timer for 250 ms with no period, so a burst of trade
                // changes is processed once, using the last security and trade stored.
                refreshTimer.Change(250, Timeout.Infinite);
            }
            finally
            {
                PopDebug();
            }
        }

        protected virtual void Delayed_OnWorkingStrategyAddTrade(Security security, Trade trade)
        {
            try
            {
                if (m_disposed.Value) return;
                PushDebug($"WhatIf.Delayed_OnWorkingStrategyAddTrade");
                if (IsDisposed) return;
                if (Disposing) return;
                // Off the GUI thread, the pair is queued in pendingTrades and message 1124 is
                // posted to this window. This happens before the null and option checks, so any
                // pair is queued.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    pendingTrades.Enqueue(new Tuple<Security, Trade>(security, trade));
                    beeUI.UIExtensions.PostMessage(HWND, 1124, IntPtr.Zero, IntPtr.Zero);
                    return;
                }

                if (security == null)
                    return;

                if (security.Strategy == null)
                    return;

                // Option securities return here; only other securities with a strategy start a
                // recalculation.
                if (security is Option)
                    return;

                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// this method is called by the timer threading function, do not use it in the GUI thread!
        /// </summary>
        protected virtual void OnTimerWorkingStrategyAddTrade(object state)
        {
            try
            {
                if (m_disposed.Value) return;
                PushDebug($"WhatIf.OnTimerWorkingStrategyAddTrade");

                // stop / disable timer
                if (refreshTimer != null)
                    refreshTimer.Change(-1, -1);

                // Because this runs on the timer thread, the call takes the queue-and-post path.
                Delayed_OnWorkingStrategyAddTrade(selectedSecurity, trade);
            }
            finally
            {
                PopDebug();
            }
        }

        private void HandleSecurityAdded(object sender, EventArgs e)
        {
            try
            {
                if (m_disposed.Value) return;
                PushDebug($"WhatIf.HandleSecurityAdded");
                var security = sender as Security;
                // The type test also rejects a null sender, since a null reference is not a
                // Security.
                if (!(security is Security)) return;

                security.StopRealTime(true);
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
