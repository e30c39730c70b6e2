/*
 * Runs one recalculation pass for a strategy and schedules the next one. When the simulation is
 * running and the context is not disposed, the pass picks a full or normal mode, gathers
 * non-finalized trades, runs the queued pending actions, may record a snapshot, and raises the
 * before-recalc or refreshed event. Errors in this work are logged, not thrown, so the finally
 * block still works out the next delay and calls ScheduleExpiry. Passes that take more than five
 * seconds are counted, and a run of slow passes suspends the strategy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using calneVo;
using zalneBex;
using galdaLio.Trades;
using beeUI;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Member Functions

        /// <summary>
        ///     Recalculates the strategy.
        /// </summary>
        private void RecalculateAll(object state)
        {
            //  Local Declarations
            Stopwatch allCalcTimer;
            Stopwatch callbackTimer;
            long callBackTime;
            long postRecalcRedrawTime;
            long eventsTime;
            object trades;
            List<Action> postRecalcActions;
            bool calculateAtNow;
            DateTime now;
            string suggestedName;

            // Both early returns happen before the try block, so ScheduleExpiry is never reached
            // and this call schedules no further pass.
            if (!simulationParameters.isRunning.Value)
            {
                return;
            }

            allCalcTimer = new Stopwatch();
            allCalcTimer.Start();
            callbackTimer = new Stopwatch();
            callBackTime = 0;
            postRecalcRedrawTime = 0;
            eventsTime = 0;
            postRecalcActions = null;
            trades = null;

            if (IsDisposed)
            {
                return;
            }

            now = System.DateTime.UtcNow;

            try
            {
                callbackTimer.Start();

                try
                {
                    // A MinValue LastPriceUpdate means no price time has been recorded yet, so it
                    // is seeded with this pass's start time.
                    if (LastPriceUpdate == System.DateTime.MinValue)
                    {
                        LastPriceUpdate = now;
                    }

                    // The result picks both the redraw mode and the event raised below: true means
                    // a full redraw, a possible snapshot and beforeRecalc, while false means a
                    // normal redraw and onRefreshed.
                    calculateAtNow = CalculateAtNow();

                    // The trades are kept for the finally block, where a non-empty List<Trade>
                    // doubles the delay before the next pass.
                    trades = GetAllNonFinalizedTrades(false);

                    ImmediateRecalc = false;

                    if (calculateAtNow)
                    {
                        RedrawMode = StrategyRedrawMode.FULL;
                    }
                    else
                    {
                        RedrawMode = StrategyRedrawMode.NORMAL;
                    }

                    callbackTimer.Stop();
                    callBackTime = callbackTimer.ElapsedMilliseconds;

                    callbackTimer.Start();
                    // The actions are copied and the shared list is cleared before they run. Any
                    // action queued while they run goes into the emptied shared list and waits for
                    // the next pass, and the list being iterated is never changed.
                    postRecalcActions = new List<Action>(simulationParameters.pendingActions);
                    simulationParameters.pendingActions.Clear();

                    if (postRecalcActions != null)
                    {
                        foreach (Action action in postRecalcActions)
                        {
                            action();
                        }
                    }

                    callbackTimer.Stop();
                    postRecalcRedrawTime = callbackTimer.ElapsedMilliseconds;

                    callbackTimer.Start();
                    LastEquityUpdate = System.DateTime.UtcNow;

                    // The snapshot is taken only on a full pass. Because of the short-circuit &&,
                    // TestAndSet on isBusy is called only on full passes, and it must succeed for
                    // the snapshot to be taken.
                    if (calculateAtNow && simulationParameters.isBusy.TestAndSet(true, false))
                    {
                        RecordSnapshot();
                    }

                    // notify events subscribers
                    if (EventsEnabled)
                    {
                        if (calculateAtNow)
                        {
                            beforeRecalc?.Invoke(this, System.EventArgs.Empty);
                        }
                        else
                        {
                            simulationParameters.onRefreshed?.Invoke(this, System.EventArgs.Empty);
                        }
                    }
                }
                catch (Exception e)
                {
                    zalneBex.Logger.Iceberg.Error(e);
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Iceberg.Error(e);
            }
            finally
            {
                // The next delay starts from RecalcInterval in milliseconds and is scaled by the
                // checks below.
                int eventDelayTime = (int)RecalcInterval;
                int recalcTime = 0;

                try
                {
                    //  Notify others that a recalculation just ended.
                    afterCalculateHandler?.Invoke(this, System.EventArgs.Empty);

                    callbackTimer.Stop();
                    allCalcTimer.Stop();

                    eventsTime = callbackTimer.ElapsedMilliseconds;
                    recalcTime = (int)allCalcTimer.ElapsedMilliseconds;

                    // Each pass over five seconds increments retryCount, and any faster pass
                    // resets it, so only consecutive slow passes lead to suspension.
                    if (recalcTime > 5000)
                    {
                        suggestedName = this.GetSuggestedName();
                        zalneBex.Logger.Iceberg.Info(string.Format("Strategy {0} recalc tick counter {1}...",
                            suggestedName, recalcTime, callBackTime, postRecalcRedrawTime,
                            postRecalcActions.Count, eventsTime));

                        //  if we get too many issues in the recalc logic,
                        //  suspend the strategy until the user decides what to do about it.
                        if (++retryCount > 5)
                        {
                            zalneBex.Logger.Iceberg.Info(string.Format("Strategy {0} suspended due to several recalc errors...",
                                suggestedName));
                            Suspended = true;
                            beeUI.beeDialogs.ShowTaskMessage("Suspended", string.Format(
                                "{0} was suspended for misbehavior during recalculation. Check the log for details.",
                                suggestedName), true);
                            retryCount = 0;
                        }
                    }
                    else
                    {
                        retryCount = 0;
                    }

                    // Stores this pass's duration for this context, replacing any earlier value.
                    instanceViewCounts.AddOrUpdate(this, recalcTime, (x, o) => recalcTime);

                    if (!StrategyContext.StrategyViews.TryGetValue(this, out int count))
                    {
                        count = 0;
                    }

                    // A context with no entry in StrategyViews counts as zero views, and fewer
                    // than one view doubles the delay.
                    if (count < 1)
                    {
                        eventDelayTime *= 2;
                    }

                    if (trades is List<Trade> tradeList && tradeList.Count > 0)
                    {
                        eventDelayTime *= 2;
                    }

                    if (IsCalendar)
                    {
                        eventDelayTime *= 3;
                    }

                    // The delay is clamped between the pass duration and ten seconds. For example,
                    // an interval of 1000 with no views, open trades and a calendar gives
                    // 1000×2×2×3 = 12000, which is cut to 10000; a 300 ms pass with an interval of
                    // 100 and one view gives 300.
                    eventDelayTime = Math.Max(eventDelayTime, recalcTime);
                    eventDelayTime = Math.Min(eventDelayTime, 10000);
                }
                finally
                {
                    // This inner finally still schedules a next pass, at least MIN_RECALC_TIME
                    // away, if the after-calculate handler or the delay logic throws.
                    eventDelayTime = Math.Max(eventDelayTime, MIN_RECALC_TIME);
                    ScheduleExpiry(eventDelayTime);
                }
            }
        }
        #endregion Member Functions
    }
}
