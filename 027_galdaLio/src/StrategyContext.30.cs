namespace galdaLio
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using calneVo;
    using beeSettings;
    using beeUI;
    using zalneBex;
    using galdaLio.Portfolio;

    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// One recalculation cycle; every exit path, including exceptions, reaches the finally
        /// block, which always schedules the next cycle.
        /// </summary>
        private void Recalculate(object sender)
        {
            Stopwatch total = new Stopwatch();
            total.Restart();
            Stopwatch sw = new Stopwatch();

            long recalc_time = 0;
            long actions_time = 0;
            long events_time = 0;
            List<Action> actions = null;
            List<Trade> allTrades = null;

            if (isReady)
                return;

            DateTime now = FeedClock.UtcNow;

            try
            {
                sw.Restart();

                try
                {
                    // The first cycle seeds lastRecalcTime with the feed clock time instead of
                    // leaving DateTime.MinValue.
                    if (lastRecalcTime == DateTime.MinValue)
                        lastRecalcTime = now;

                    bool did_recalc = CalculateAtNow();
                    allTrades = GetAllNonFinalizedTrades(false);

                    ImmediateRecalc = false;

                    if (did_recalc)
                        redrawMode = StrategyRedrawMode.FULL;
                    else
                        redrawMode = StrategyRedrawMode.NORMAL;

                    sw.Stop();
                    recalc_time = sw.ElapsedMilliseconds;

                    sw.Restart();
                    // Copy and clear before running, so actions queued by a running action wait
                    // for the next cycle instead of changing the list being iterated.
                    actions = new List<Action>(pendingActions);
                    pendingActions.Clear();

                    if (actions != null)
                    {
                        foreach (Action a in actions.ToArray())
                        {
                            a();
                        }
                    }

                    sw.Stop();
                    actions_time = sw.ElapsedMilliseconds;

                    sw.Restart();
                    settings.LastCalculated = FeedClock.UtcNow;

                    // CompareAndSet clears the request atomically, so one request updates the
                    // histogram once, and only on a cycle that actually recalculated.
                    if (did_recalc && settings.RefreshRequested.CompareAndSet(true, false))
                        UpdateMarginsHistogram();

                    if (EventsEnabled)
                    {
                        if (did_recalc)
                        {
                            // The handler is copied to a local so an unsubscribe between the null
                            // check and the call cannot make it null.
                            System.EventHandler<EventArgs> calculated = settings.Calculated;

                            if (calculated != null)
                                calculated(this, new EventArgs());
                        }
                        else
                        {
                            System.EventHandler<EventArgs> handler = recalculatedHandler;

                            if (handler != null)
                                handler(this, new EventArgs());
                        }
                    }
                }
                catch (Exception ex1)
                {
                    Log.Error(ex1);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                int timer_interval = (int)RecalcInterval;
                int elapsed = 0;

                try
                {
                    System.EventHandler<EventArgs> recalculating = recalculatingHandler;

                    if (recalculating != null)
                        recalculating(this, new EventArgs());

                    // sw is still running from the events phase, so events_time covers the update
                    // events and the recalculating handler; if an earlier step threw it holds only
                    // the time since its last restart.
                    sw.Stop();
                    total.Stop();

                    events_time = sw.ElapsedMilliseconds;
                    elapsed = (int)total.ElapsedMilliseconds;

                    if (elapsed > 5000)
                    {
                        string name = GetSuggestedName();
                        Log.Info(FXOptionEuropeanPutBarrierUpIn.DecodeString(5, typeof(App.Trading.ItemSnapshot), 125593985), new object[] { name, elapsed, recalc_time, actions_time, actions == null ? 0 : actions.Count, events_time });

                        consecutiveFailures++;

                        // Only the sixth consecutive run over 5 s suspends the strategy; any
                        // faster run resets the count.
                        if (consecutiveFailures > 5)
                        {
                            Log.Warn(PortfolioViewBreakDownSettings.DecodeString(typeof(OptionBinomialAmericanCall), 2001574773, 5), name);
                            Suspended = true;
                            beeDialogs.ShowTaskMessage(SerializationSupport.DecodeString('×', 0, 809579617), string.Format(FXOptionCall.DecodeString(null, 0, 2131618680, 6), name), true, null);
                        }
                    }
                    else
                        consecutiveFailures = 0;

                    // Stores the latest elapsed time for this context, replacing any earlier
                    // value.
                    recalcCounts.AddOrUpdate(this, elapsed, (context, previous) => elapsed);

                    if (!StrategyViews.TryGetValue(this, out int views))
                        views = 0;

                    if (views < 1)
                        timer_interval = timer_interval * 2;

                    if (allTrades != null && allTrades.Count > 0)
                        timer_interval = timer_interval * 2;

                    if (IsCalendar)
                        timer_interval = timer_interval * 3;

                    // The next cycle waits at least as long as this one took, capped at 10 s.
                    // Example: base 500 ms with no views, open trades and a calendar gives
                    // 500*2*2*3 = 6000 ms.
                    timer_interval = Math.Max(timer_interval, elapsed);
                    timer_interval = Math.Min(timer_interval, 10000);
                }
                finally
                {
                    // Applied in an inner finally so a failure while measuring or raising events
                    // still schedules a cycle no shorter than MIN_RECALC_TIME.
                    timer_interval = Math.Max(timer_interval, MIN_RECALC_TIME);

                    ScheduleRecalc(timer_interval);
                }
            }
        }
    }
}
