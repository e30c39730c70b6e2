/*
 * Keeps the portfolio's strategy files in step with file system watcher events, manages which
 * strategy contexts are disabled, and runs the periodic recalculation. A rename moves the path in
 * StrategyNames, HedgeStrategyNames, the Strategies map, StrategiesManagement and
 * state.FileWatchers, then re-points the watcher. A change either schedules a recheck when the
 * file still exists, or removes, closes and disposes the strategy and its watcher. Both handlers
 * do nothing while state.IsClosing is set. The recalc timer callback pauses the timer around
 * Calculate, then rearms it with an interval adapted to how long the run took.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using zalneBex;
using galdaLio.Strategies;
using beeSettings;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        private void OnWatcherRenamed(object sender, RenamedEventArgs e)
        {
			switch (e)
			{
				case null:
					return;
			}

			// Skipping work during shutdown keeps the lists and watcher map from changing while
			// they are torn down.
			if (state.IsClosing)
				return;

            Logger.Iceberg.Info($"Renaming strategy file {e.OldFullPath} to {e.FullPath}");

			//  Update the stategy file lists
			if (!StrategyNames.Contains(e.OldFullPath))
			{
				// An unknown old path returns here, so the watcher is not re-pointed and
				// Initialized is left as it was.
				Logger.Iceberg.Info($"Strategy file {e.OldFullPath} is not part of portfolio {Name}");
				return;
			}

			// The new path is added only if absent, which avoids a duplicate entry when both names
			// are already listed.
			if (!StrategyNames.Contains(e.FullPath))
				StrategyNames.Add(e.FullPath);

			StrategyNames.Remove(e.OldFullPath);

			//  Update the hedge stategy file lists
			if (HedgeStrategyNames.Contains(e.OldFullPath) && !HedgeStrategyNames.Contains(e.FullPath))
				HedgeStrategyNames.Add(e.FullPath);

			HedgeStrategyNames.Remove(e.OldFullPath);

			StrategyContext oldStr;

			if (!Strategies.TryGetValue(e.OldFullPath, out oldStr))
			{
				oldStr = null;
			}

			if (oldStr != null)
			{
				// Adding under the new key before removing the old one keeps the context reachable
				// throughout; any context already stored at the new path is overwritten.
				Strategies.AddOrUpdate(e.FullPath, oldStr, (s, str) => oldStr);
				Strategies.TryRemove(e.OldFullPath, out var removedStrategy);
			}

			StrategiesManagement.RenameStrategyFile(e.OldFullPath, e.FullPath);

			var changeFile = sender as FileSystemWatcher;

			switch (changeFile)
			{
				case null:
					break;
				default:
				{
					// Narrowing the watcher to the new directory and file name lets later events
					// for the renamed file reach it again.
					changeFile.Path = Path.GetDirectoryName(e.FullPath);
					changeFile.Filter = Path.GetFileName(e.FullPath);

					state.FileWatchers.AddOrUpdate(e.FullPath, changeFile, (s, watcher) => changeFile);
					// The out argument reuses changeFile, so after this call it holds the entry
					// removed under the old key, or null if there was none.
					state.FileWatchers.TryRemove(e.OldFullPath, out changeFile);

					break;
				}
			}

			Initialized = true;
        }


        private void OnWatcherChanged(object sender, FileSystemEventArgs e)
        {
	        switch (e)
	        {
		        case null:
			        return;
	        }

	        if (state.IsClosing)
		        return;

	        var guard = new FileNameGuard { Owner = this, FileName = e.FullPath };

	        // The file is still there, check it again later
	        if (File.Exists(guard.FileName))
	        {
		        Logger.Iceberg.Info($"Strategy file {guard.FileName} changed");
		        // The guard carries this portfolio and the path to CheckFileExists on the thread
		        // pool, and the lists stay untouched for now.
		        Task.Run(new Action(guard.CheckFileExists));
		        return;
	        }

	        Logger.Iceberg.Info($"Strategy file {guard.FileName} removed");

	        StrategyContext str;

			// Update the stategy file lists
			if (!StrategyNames.Contains(guard.FileName))
			{
				Logger.Iceberg.Info($"Strategy file {guard.FileName} is not part of portfolio {Name}");
				return;
			}

			StrategyNames.Remove(guard.FileName);

			// Update the hedge stategy file lists
			if (HedgeStrategyNames.Contains(guard.FileName))
			{
				HedgeStrategyNames.Remove(guard.FileName);
			}

			if (Strategies.TryRemove(guard.FileName, out str))
			{
				// When closing fails, str is cleared so the context is not disposed below.
				if (!StrategiesManagement.CloseStrategyFile(str))
				{
					str = null;
				}
			}

			// If this variable is not null, a strategy went missing and it is closed
			if (str != null)
			{
				str.Dispose();
			}

			FileSystemWatcher createFile;

			// Remove the watcher
            state.FileWatchers.TryRemove(guard.FileName, out createFile);

			// Get reference to the FileSystemWatcher
			createFile = sender as FileSystemWatcher;

			// It is the sending watcher that gets disposed, not the entry just removed from the
			// map.
			if (createFile != null)
			{
				createFile.Dispose();
			}

			Initialized = true;
        }

        /// <summary>
        /// Clamps the configured value: below 1 gives 500, above 300000 gives 300000, and for
        /// example 400000 gives 300000.
        /// </summary>
        public static int GetFileSystemWatchersActionInterval()
		{
			int interval;

			switch (Iceberg.Portfolio.FileSystemEventsInterval)
			{
				case < 1:
					interval = 500;
					break;
				case > 300_000:
					interval = 300_000;
					break;
				default:
					interval = Iceberg.Portfolio.FileSystemEventsInterval;
					break;
			}

			return interval;
		}

		/// <summary>
		/// Applies the same clamp, then stores the result both in the static field and in the
		/// setting.
		/// </summary>
		public static void SetFileSystemWatchersActionInterval(int interval)
		{
			switch (interval)
			{
				case < 1:
					interval = 500;
					break;
				case > 300_000:
					interval = 300_000;
					break;
			}

			FileSystemWatchersInterval = interval;
			Iceberg.Portfolio.FileSystemEventsInterval = interval;
		}


        /// <summary>
        /// The entry is removed only when str is one of this portfolio's contexts. The check scans
        /// Strategies.Values linearly.
        /// </summary>
        public void EnableStrategy(StrategyContext str)
        {
            if (str == null) return;

            switch (Strategies.Values.Contains(str))
            {
                case true:
                    state.ContextRefCounts.TryRemove(str, out int foo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The count is set to 1 rather than incremented, so a single EnableStrategy clears any
        /// number of disable calls.
        /// </summary>
        public void DisableStrategy(StrategyContext str)
        {
            if (str == null) return;

            switch (Strategies.Values.Contains(str))
            {
                case false:
                    break;
                default:
                    state.ContextRefCounts.AddOrUpdate(str, 1, (s, i) => 1);
                    break;
            }
        }

        /// <summary>
        /// A null context counts as disabled. A missing entry becomes -1 and counts as enabled, so
        /// only a positive count disables.
        /// </summary>
        public bool IsStrategyDisabled(StrategyContext str)
        {
	        switch (str)
	        {
		        case null:
			        return true;
	        }

	        var foo = -1;

	        if (!state.ContextRefCounts.TryGetValue(str, out foo))
	        {
		        foo = -1;
	        }

	        switch (foo)
	        {
		        case > 0:
			        return true;

		        default:
			        return false;
	        }
        }

        private void OnRecalcTimer(object foo)
        {
            if (!state.IsRunning.Value)
                return;

            Stopwatch watch = new Stopwatch();
            watch.Start();

            try
            {
                // Incremented on entry and decremented in the inner finally, so the field counts
                // callbacks currently running.
                Interlocked.Increment(ref LastRunTicks);

                if (state.IsStopped)
                    return;

                if (refreshTimer != null)
                {
                    // The timer is halted while Calculate runs. The finally block rearms it even
                    // after the early IsStopped return.
                    refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }

                Calculate();
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                try
                {
                    afterCalculateHandlers?.Invoke(this, EventArgs.Empty);

                    watch.Stop();

                    if (!state.IsStopped)
                    {
                        if (RecalcInterval < DefaultRecalcInterval)
                        {
                            RecalcInterval = DefaultRecalcInterval;
                        }

                        // With RecalcInterval 2000, a 150 ms run gives 0.075, which resets to the
                        // default. A 500 ms run gives 0.25, which raises the interval to 3000.
                        if (1d*watch.ElapsedMilliseconds/RecalcInterval < 0.1)
                        {
                            RecalcInterval = DefaultRecalcInterval;
                        }
                        else
                        {
                            RecalcInterval += 1000;
                        }

                        // The interval never drops below the last run's duration, so a new tick
                        // never comes sooner than the last run took.
                        RecalcInterval = Math.Max(RecalcInterval, (int)watch.ElapsedMilliseconds);
                    }

                    if (refreshTimer != null)
                    {
                        refreshTimer.Change(RecalcInterval, RecalcInterval);
                    }
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                }
                finally
                {
                    Interlocked.Decrement(ref LastRunTicks);
                }
            }
        }

        /// <summary>
        /// Forwards to the overload with its parameter set to its default value.
        /// </summary>
        public void Calculate() =>
			this.Calculate(default);

    }
}
