/*
 * Reacts to strategy file events from file system watchers, tracks which strategy contexts are
 * disabled, clamps the watcher event interval and drives a timer-based recalculation loop. When a
 * watched file still exists, reloading is handed to a WatcherActivation on the thread pool. When
 * the file is gone, its name, context and watcher are dropped. Disabled contexts are recorded in
 * contextRefCounts, which IsStrategyDisabled reads, and RunRecalcLoop pauses the shared recalc
 * timer around Calculate before re-arming it with an interval adapted to how long the pass took.
 */
namespace galdaLio
{
    using App.Trading;
    using zalneBex;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class PortfolioData : IDisposable
    {
        private void OnStrategyFileChanged(object sender, FileSystemEventArgs args)
        {
            WatcherActivation activation = new WatcherActivation();
            activation.Owner = this;
            if (args == null)
            {
                return;
            }
            // Events that arrive while the currency state is closing are ignored, so no reload or
            // removal begins during shutdown.
            if (CurrencyState.IsClosing)
            {
                return;
            }
            activation.FilePath = args.FullPath;
            // A file that still exists at the path is reloaded off the watcher's callback thread,
            // so the watcher is not blocked while activation runs.
            if (File.Exists(activation.FilePath))
            {
                Logger.Iceberg.Info(string.Format(FXOptionEuropeanCallBarrierUpOut.DecodeString(2, 2061786545, null, typeof(Resources.ColumnsHelper)), activation.FilePath));
                Task.Run(new Action(activation.Activate));
                return;
            }
            Logger.Iceberg.Info(string.Format(galdaLio.Portfolio.PortfolioViewBreakDownSettings.DecodeString(typeof(WarrantPut), 2001575237, 7), activation.FilePath));
            // Paths this portfolio never registered are only logged; nothing is removed for them.
            if (!StrategyNames.Contains(activation.FilePath))
            {
                Logger.Iceberg.Info(string.Format(ParameterBuilder.DecodeString(1550700391, 8, 12L), activation.FilePath, Name));
                return;
            }
            StrategyNames.Remove(activation.FilePath);
            if (HedgeStrategyNames.Contains(activation.FilePath))
            {
                HedgeStrategyNames.Remove(activation.FilePath);
            }
            StrategyContext value;
            // A missing context leaves value null, which skips the Dispose below and is what gets
            // passed to CloseStrategyFile.
            if (!strategyContexts.TryRemove(activation.FilePath, out value))
            {
                value = null;
            }
            // The context is disposed here only when CloseStrategyFile returns false.
            if (!StrategiesManagement.CloseStrategyFile(value) && value != null)
            {
                value.Dispose();
            }
            FileSystemWatcher removedWatcher;
            // The watcher is dropped from the shared map and the sender is disposed, so no more
            // events arrive for this removed path.
            CurrencyState.Watchers.TryRemove(activation.FilePath, out removedWatcher);
            FileSystemWatcher fileSystemWatcher = sender as FileSystemWatcher;
            if (fileSystemWatcher != null)
            {
                fileSystemWatcher.Dispose();
            }
            isLoaded = true;
        }

        /// <summary>
        /// Clamps the configured interval in milliseconds: a value below 1 becomes 500, and one
        /// above 300000 becomes 300000; for example 0 gives 500 and 400000 gives 300000.
        /// </summary>
        public static int GetFileSystemWatchersActionInterval()
        {
            int num = beeSettings.Iceberg.Portfolio.FileSystemEventsInterval;
            if (num < 1)
            {
                num = 500;
            }
            if (num > 300000)
            {
                num = 300000;
            }
            return num;
        }

        public static void SetFileSystemWatchersActionInterval(int interval)
        {
            if (interval < 1)
            {
                interval = 500;
            }
            if (interval > 300000)
            {
                interval = 300000;
            }
            // Applies the same clamp as the getter, then writes the result both to CurrentVersion
            // and to the persisted setting.
            CurrentVersion = interval;
            beeSettings.Iceberg.Portfolio.FileSystemEventsInterval = interval;
        }

        public void EnableStrategy(StrategyContext str)
        {
            if (str == null)
            {
                return;
            }
            if (!strategyContexts.Values.Contains(str))
            {
                return;
            }
            // Enabling removes the entry entirely, so IsStrategyDisabled then falls back to -1 and
            // reports false.
            contextRefCounts.TryRemove(str, out var _);
        }

        public void DisableStrategy(StrategyContext str)
        {
            if (str == null)
            {
                return;
            }
            if (strategyContexts.Values.Contains(str))
            {
                // Disabling sets the count to 1 rather than adding to it, so repeated calls keep
                // it at 1.
                contextRefCounts.AddOrUpdate(str, 1, (strategy, count) => 1);
            }
        }

        /// <summary>
        /// A null context counts as disabled; a context with no entry counts as enabled.
        /// </summary>
        public bool IsStrategyDisabled(StrategyContext str)
        {
            if (str == null)
            {
                return true;
            }
            if (!contextRefCounts.TryGetValue(str, out var value))
            {
                value = -1;
            }
            return value > 0;
        }

        private void RunRecalcLoop(object state)
        {
            // The loop does nothing unless busyFlag is set.
            if (!busyFlag.Value)
            {
                return;
            }
            Stopwatch sW = new Stopwatch();
            sW.Start();
            try
            {
                Interlocked.Increment(ref CurrencyState.PendingCalculations);
                if (!isPaused)
                {
                    if (CurrencyState.RecalcTimer != null)
                    {
                        // The timer is stopped before Calculate so that no further tick fires
                        // while this pass is running.
                        CurrencyState.RecalcTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                    Calculate();
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                try
                {
                    afterCalculateHandler?.Invoke(this, EventArgs.Empty);
                    sW.Start();
                    if (!isPaused)
                    {
                        // ActiveRunCount is the lowest interval allowed. If the pass took under a
                        // tenth of the interval, the interval drops back to that minimum.
                        // Otherwise it grows by 1000 ms and is never shorter than the elapsed
                        // time. With an interval of 2000, 150 ms elapsed gives a ratio of 0.075,
                        // which resets it; 500 ms gives 0.25, which raises it to 3000.
                        if (RecalcInterval < ActiveRunCount)
                        {
                            RecalcInterval = ActiveRunCount;
                        }
                        if (1d * sW.ElapsedMilliseconds / RecalcInterval < 0.1)
                        {
                            RecalcInterval = ActiveRunCount;
                        }
                        else
                        {
                            RecalcInterval += 1000;
                            RecalcInterval = Math.Max(RecalcInterval, (int)sW.ElapsedMilliseconds);
                        }
                        if (CurrencyState.RecalcTimer != null)
                        {
                            // The new interval is used as both the due time and the period.
                            CurrencyState.RecalcTimer.Change(RecalcInterval, RecalcInterval);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // The counter is decremented in the innermost finally, which keeps it balanced
                    // with the earlier increment even when the handler or the timer change throws.
                    Interlocked.Decrement(ref CurrencyState.PendingCalculations);
                }
            }
        }

        public void Calculate()
        {
            Calculate(galdaLio.Resources.PortfolioData.GetCalculateArgument('ˉ', 734));
        }
    }
}
