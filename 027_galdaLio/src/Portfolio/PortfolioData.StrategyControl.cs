/*
 * Static operations walk the shared instances collection of portfolios to rename, suspend or
 * resume one strategy file in every portfolio that holds it, while the instance methods add or
 * remove a file in this portfolio's hedge set. Each static operation skips null portfolios and
 * those in virtual clone mode, and after touching a portfolio it reschedules refreshTimer to fire
 * after 250 ms and then every DefaultRecalcInterval. Rename waits on each portfolio's IsSaving
 * flag before changing its Strategies, StrategyNames and FileWatchers, and clears the flag in a
 * finally block. Hedge changes reset the Scheduler and recompute the hedge weights.
 */
using galdaLio.Strategies;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using calneVo;
using galdaLio.Resources;
using galdaLio.Underlyings;
using Loader;
using zalneBex;
using System.Runtime.Serialization;
using System.IO;
using galdaLio.Hedging;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Renames a strategy's file in every portfolio that holds it, skipping portfolios in
        /// virtual clone mode. Returns false with a message if the strategy is null, the target
        /// file exists, the first save fails or a step of the rename throws.
        /// </summary>
        public static bool RenameStrategy(StrategyContext str, string newStrategyName, out string newFullFileName,
            out string errorMessage)
        {
            newFullFileName = string.Empty;
            errorMessage = string.Empty;
            try
            {
                if (str == null)
                {
                    errorMessage = galdaLio.Resources.PortfolioData.StrategyInstanceIsNull;
                    Logger.Iceberg.Warn("PortfolioData.RenameStrategy -> NULL");
                    return false;
                }

                bool result;

                var found = false;
                foreach (var d in instances)
                {
                    if (d == null)
                        continue;
                    if (d.state.InVirtualCloneMode)
                        continue;

                    // Matches by reference, not by key. When nothing matches, FirstOrDefault
                    // yields a default pair with a null Value, and since str is not null the check
                    // below skips that portfolio.
                    var kvp = d.Strategies.Where(x => x.Value == str).FirstOrDefault();
                    if (kvp.Value != str)
                        continue;

                    // Only the first matching portfolio builds the name from the new name and the
                    // old file's extension, e.g. key C:\s\a.str with new name b gives b.str, then
                    // C:\s\b.str. Later portfolios reuse this rooted path, which Path.Combine
                    // returns unchanged.
                    if (string.IsNullOrWhiteSpace(newFullFileName))
                        newFullFileName = newStrategyName + Path.GetExtension(kvp.Key);
                    newFullFileName = Path.Combine(Path.GetDirectoryName(kvp.Key), newFullFileName);

                    // The check runs only before the first save; later portfolios would see the
                    // file that save just wrote.
                    if (!found && File.Exists(newFullFileName))
                    {
                        errorMessage = galdaLio.Resources.PortfolioData.StrategyFileAlreadyExists;
                        Logger.Iceberg.ErrorFormat("PortfolioData.RenameStrategy -> {0}: {1}", errorMessage,
                            newFullFileName);
                        return false;
                    }

                    // Retries every 10 ms until TestAndSet(false, true) returns true. The finally
                    // block sets IsSaving back to false on every exit path past this point.
                    while (!d.IsSaving.TestAndSet(false, true))
                        Thread.Sleep(10);

                    try
                    {
                        StrategyContext ss;
                        var oldName = str.Name;
                        // SaveToFile runs with the new name set. If the save fails, oldName is
                        // restored before returning.
                        str.Name = newStrategyName;

                        // found means the new file has already been written, so the same instance
                        // found in later portfolios is not saved again.
                        if (!found)
                        {
                            if (!str.SaveToFile(newFullFileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                            {
                                str.Name = oldName;
                                errorMessage = galdaLio.Resources.PortfolioData.AutoSaveAsFailed;
                                Logger.Iceberg.ErrorFormat("PortfolioData.RenameStrategy -> {0}: {1}", errorMessage,
                                    newFullFileName);
                                return false;
                            }

                            found = true;
                        }

                        // The old watcher is dropped before the delete, so deleting the old file
                        // does not raise change events for the old key.
                        d.Strategies.TryRemove(kvp.Key, out ss);
                        if (d.state.FileWatchers.TryRemove(kvp.Key, out var w1))
                            w1?.Dispose();

                        // The old file is deleted only after the new one was saved, so a failed
                        // first save leaves it in place.
                        if (File.Exists(kvp.Key))
                            File.Delete(kvp.Key);

                        StrategiesManagement.RenameStrategyFile(kvp.Key, newFullFileName);
                        d.StrategyNames.Remove(kvp.Key);
                        if (!d.StrategyNames.Contains(newFullFileName))
                            d.StrategyNames.Add(newFullFileName);

                        // If the new key already exists, the update lambda keeps the existing
                        // context rather than str.
                        d.Strategies.AddOrUpdate(newFullFileName, str,
                            (s, context) => context);

                        // The new watcher covers only the new file name in its directory and uses
                        // the same change and rename handlers.
                        var watcher = new FileSystemWatcher(Path.GetDirectoryName(newFullFileName),
                            Path.GetFileName(newFullFileName));
                        watcher.Changed += d.OnFileChanged;
                        watcher.Renamed += d.OnFileRenamed;
                        watcher.EnableRaisingEvents = true;
                        d.state.FileWatchers.AddOrUpdate(newFullFileName, watcher, (s, fsw) => watcher);
                    }
                    catch (Exception e)
                    {
                        // An exception stops the whole loop. Portfolios handled before it keep the
                        // new name and file.
                        Logger.Iceberg.Error(e);
                        errorMessage = e.Message;
                        return false;
                    }
                    finally
                    {
                        d.IsSaving.Set(false);
                        d.refreshTimer?.Change(250, DefaultRecalcInterval);
                    }
                }

                // Also returns true when no portfolio held the strategy, and newFullFileName then
                // stays empty.
                result = true;
                return result;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                errorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Suspends the strategy stored under this file in every portfolio. A portfolio is skipped
        /// if the strategy was suspended before this call, has no suspended data, or cannot be
        /// saved. A strategy shared by several portfolios is saved once. Returns
        /// true only if at least one strategy file was closed.
        /// </summary>
        public static bool ShutdownStrategy(string fileName)
        {
            var found = false;
            // suspendedNow holds the instances suspended and saved during this call. A strategy
            // shared with a later portfolio therefore passes the Suspended check there and skips a
            // second save.
            var suspendedNow = new HashSet<StrategyContext>();
            foreach (var d in instances)
            {
                StrategyContext ss;
                if (d == null)
                    continue;

                if (d.state.InVirtualCloneMode)
                    continue;

                if (d.Strategies == null)
                    continue;

                if (!d.Strategies.TryGetValue(fileName, out var str))
                    continue;

                if (str == null)
                    continue;

                // A strategy that was already suspended before this call is not in suspendedNow,
                // so it is left alone.
                if (str.Suspended && !suspendedNow.Contains(str))
                    continue;

                var sd = str.GetSuspendedData();
                if (sd == null)
                    continue;

                // If the save below fails, Suspended stays true and str is not recorded. Later
                // portfolios holding it then skip it at the check above.
                str.Suspended = true;
                if (!suspendedNow.Contains(str) && !str.SaveToFile(fileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                    continue;
                suspendedNow.Add(str);

                // Replaces any suspended data already stored for this file.
                d.SuspendedStrategies.AddOrUpdate(fileName, sd, (x, y) => sd);

                d.Strategies.TryRemove(fileName, out ss);
                // Runs once for each portfolio that held the file. The |= operator evaluates every
                // call, and found becomes true if any call returns true.
                found |= StrategiesManagement.CloseStrategyFile(fileName);

                d.refreshTimer?.Change(250, DefaultRecalcInterval);
            }

            return found;
        }

        /// <summary>
        /// Resumes a strategy file in every portfolio by reloading it through AddStrategy where
        /// StrategyNames lists it, then clearing Suspended and dropping its suspended data. Returns
        /// false for a blank or missing file, or as soon as an AddStrategy call fails, leaving
        /// earlier portfolios resumed. Otherwise it returns true, even if no portfolio held the
        /// file.
        /// </summary>
        public static bool ResumeStrategy(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return false;
            if (!File.Exists(fileName))
                return false;

            foreach (var d in instances)
            {
                if (d == null)
                    continue;
                if (d.state.InVirtualCloneMode)
                    continue;
                if (d.StrategyNames == null)
                    continue;

                // A portfolio that does not list the file is not reloaded, but its Strategies are
                // still checked below.
                if (d.StrategyNames.Contains(fileName))
                {
                    if (!d.AddStrategy(fileName, true))
                        return false;
                }

                StrategyContext str;
                if (!d.Strategies.TryGetValue(fileName, out str))
                    str = null;
                // Without a loaded entry, the portfolio keeps its suspended data and timer
                // schedule.
                if (str == null)
                    continue;

                str.Suspended = false;
                SuspendedStrategyData sd;
                d.SuspendedStrategies.TryRemove(fileName, out sd);

                d.refreshTimer?.Change(250, DefaultRecalcInterval);
            }

            return true;
        }

        /// <summary>
        /// Adds a file to the hedge set only if it exists on disk, is one of this portfolio's
        /// strategies and is not yet a hedge. Otherwise it returns false and changes nothing. On
        /// success the scheduler is reset before the weights are recomputed.
        /// </summary>
        public bool SetHedgeStrategy(string fileName)
        {
            if (!File.Exists(fileName))
                return false;

            if (!StrategyNames.Contains(fileName))
                return false;

            if (HedgeStrategyNames.Contains(fileName))
                return false;

            HedgeStrategyNames.Add(fileName);
            Scheduler?.Reset();
            AutoSetHedgeWeights();
            return true;
        }

        /// <summary>
        /// Returns false and changes nothing for a file not in the hedge set. After a removal, the
        /// weights are recomputed before the scheduler reset, the opposite order to
        /// SetHedgeStrategy.
        /// </summary>
        public bool UnsetHedgeStrategy(string fileName)
        {
            var rc = HedgeStrategyNames.Remove(fileName);
            if (rc)
            {
                AutoSetHedgeWeights();
                Scheduler?.Reset();
            }
            return rc;
        }

    }
}
