/*
 * Static methods rename, suspend and resume a strategy file across every PortfolioData in the
 * shared instances collection, and instance methods mark strategy files as hedges and split the
 * hedge weight evenly. Each static method skips null or closing portfolios, re-keys the
 * portfolio's strategyContexts map, which is keyed by full file path, and reschedules that
 * portfolio's refresh timer. Renaming spins on the portfolio's Busy flag before changing its maps
 * and file watchers, and its finally block clears the flag. Hedge changes call AutoSetHedgeWeights
 * so HedgeWeights stays in step with HedgeStrategyNames.
 */
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Concurrent;

namespace galdaLio
{
    using zalneBex;
    using calneVo;

    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Renames the strategy in every portfolio that holds this exact object, writing the file
        /// to disk once and then moving each portfolio's map entry, name list and watcher to the
        /// new path.
        /// </summary>
        public static bool RenameStrategy(StrategyContext str, string newStrategyName, out string newFullFileName, out string errorMessage)
        {
            newFullFileName = string.Empty; errorMessage = string.Empty;
            try
            {
                if (str == null)
                {
                    errorMessage = Resources.PortfolioData.StrategyNotFound(); Logger.Iceberg.Error(errorMessage); return false;
                }

                bool saved = false;
                // The saved flag makes only the first matching portfolio write the file, and later
                // portfolios just re-key their entries.
                foreach (PortfolioData portfolio in instances) { if (portfolio == null || portfolio.CurrencyState.IsClosing) { continue; }

                    // Values are matched by reference. If nothing matches, FirstOrDefault yields a
                    // pair whose Value is null, so the next check skips the portfolio.
                    var korean = portfolio.strategyContexts.Where((p) => { return p.Value == str; }).FirstOrDefault();
                    if (korean.Value != str) { continue; }

                    // The new path is built once and keeps the old directory and extension: key
                    // C:\s\Old.xml with name New gives C:\s\New.xml.
                    if (string.IsNullOrEmpty(newFullFileName))
                    {
                        newFullFileName = newStrategyName + Path.GetExtension(korean.Key);
                        newFullFileName = Path.Combine(Path.GetDirectoryName(korean.Key), newFullFileName);
                        // An existing target file ends the rename before any name, map or file has
                        // changed.
                        if (File.Exists(newFullFileName)) { errorMessage = Resources.PortfolioData.StrategyFileExists(); Logger.Iceberg.Error("{0} {1}", errorMessage, newFullFileName); return false; }
                    }

                    // Waits in 10 ms steps until this caller is the one that switches Busy from
                    // false to true.
                    while (!portfolio.CurrencyState.Busy.CompareAndSet(false, true)) { Thread.Sleep(10); }

                    try
                    {
                        var oldName = str.Name;
                        str.Name = newStrategyName;
                        if (!saved)
                        {
                            // A failed save restores the old name and returns false. Because only
                            // the first matching portfolio saves, no portfolio has been changed at
                            // that point.
                            if (!str.SaveToFile(newFullFileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                            {
                                str.Name = oldName; errorMessage = Resources.PortfolioData.StrategySaveFailed(); Logger.Iceberg.Error("{0} {1}", errorMessage, newFullFileName); return false;
                            }
                            saved = true;
                        }

                        portfolio.strategyContexts.TryRemove(korean.Key, out _);

                        FileSystemWatcher oldFileSystemWatcher;
                        // The watcher for the old path is taken out of the map and disposed so it
                        // stops reporting on that path.
                        if (!portfolio.CurrencyState.Watchers.TryRemove(korean.Key, out oldFileSystemWatcher)) oldFileSystemWatcher = null;
                        if (oldFileSystemWatcher != null) oldFileSystemWatcher.Dispose();

                        // The old file is deleted only after the new file has been written.
                        if (File.Exists(korean.Key)) File.Delete(korean.Key);

                        global::galdaLio.StrategiesManagement.RenameStrategyFile(korean.Key, newFullFileName);

                        // Remove old
                        portfolio.StrategyNames.Remove(korean.Key);

                        if (!portfolio.StrategyNames.Contains(newFullFileName)) portfolio.StrategyNames.Add(newFullFileName);

                        // Rename operation
                        portfolio.strategyContexts.AddOrUpdate(newFullFileName, str, (key, existingStrategy) => existingStrategy);

                        var newFileSystemWatcher = new FileSystemWatcher(Path.GetDirectoryName(newFullFileName), Path.GetFileName(newFullFileName));
                        newFileSystemWatcher.Changed += portfolio.OnFileChanged; newFileSystemWatcher.Renamed += portfolio.OnFileRenamed;

                        // Begin listening
                        newFileSystemWatcher.EnableRaisingEvents = true;

                        // Any watcher already registered for the new path is replaced by this one.
                        portfolio.CurrencyState.Watchers.AddOrUpdate(newFullFileName, newFileSystemWatcher, (key, oldWatcher) => newFileSystemWatcher);
                    }
                    catch (Exception e) { Logger.Iceberg.Error(e); errorMessage = e.Message; return false; }
                    finally
                    {
                        // Runs on success, on every early return and on exceptions, so Busy is
                        // always released. The timer is set to fire after 250 ms and then every
                        // ActiveRunCount milliseconds.
                        portfolio.CurrencyState.Busy.Set(false); var l = portfolio.CurrencyState.RefreshTimer; if (l != null) l.Change(250, ActiveRunCount);
                    }
                }
                // Also returns true when no portfolio held the strategy.
                return true;
            }
            catch (Exception err) { Logger.Iceberg.Error(err); errorMessage = err.Message; }
            return false;
        }

        /// <summary>
        /// Suspends the strategy loaded from fileName in each portfolio, stores its suspended data,
        /// and closes the file.
        /// </summary>
        public static bool ShutdownStrategy(string fileName)
        {
            // Lists the strategies suspended by this call, so a strategy shared by several
            // portfolios is saved only once and is not skipped as already suspended.
            var suspendedNow = new HashSet<StrategyContext>();
            bool closed = false; foreach (PortfolioData portfolio in instances) { if (portfolio == null || portfolio.CurrencyState.IsClosing || portfolio.strategyContexts == null) { continue; } StrategyContext strategy;

                if (!portfolio.strategyContexts.TryGetValue(fileName, out strategy)) { strategy = null; }
                // Skips strategies that were suspended before this call.
                if (strategy == null || (strategy.Suspended && !suspendedNow.Contains(strategy))) continue;

                var suspendedData = strategy.GetSuspendedData(); if (suspendedData == null) continue;

                strategy.Suspended = true; if (!suspendedNow.Contains(strategy) && !strategy.SaveToFile(fileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true)) continue;
                suspendedNow.Add(strategy);

                portfolio.CurrencyState.SuspendedStrategies.AddOrUpdate(fileName, suspendedData, (key, data) => suspendedData);

                portfolio.strategyContexts.TryRemove(fileName, out _);

                // The result is true if closing succeeded for at least one portfolio.
                closed |= StrategiesManagement.CloseStrategyFile(fileName);

                var timer = portfolio.CurrencyState.RefreshTimer; if (timer != null) timer.Change(250, ActiveRunCount);

                // Continue to close every PortfolioData instance of the file
            }
            return closed;
        }

        public static bool ResumeStrategy(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName)) return false;
            // Only portfolios that list the file in StrategyNames reload it through AddStrategy,
            // and a failed reload skips that portfolio.
            foreach (PortfolioData portfolio in instances) { if (portfolio == null || portfolio.CurrencyState.IsClosing || portfolio.StrategyNames == null || !portfolio.StrategyNames.Contains(fileName) || !portfolio.AddStrategy(fileName, true)) { continue; }

                if (!portfolio.strategyContexts.TryGetValue(fileName, out StrategyContext strategy)) strategy = null;

                if (strategy != null)
                {
                    strategy.Suspended = false;

                    portfolio.CurrencyState.SuspendedStrategies.TryRemove(fileName, out _);

                    var timer = portfolio.CurrencyState.RefreshTimer; if (timer != null) timer.Change(250, ActiveRunCount);
                }
            }
            // Returns true whenever the file exists, even if no portfolio reloaded it.
            return true;
        }

        #region HedgeStrategies

        /// <summary>
        /// Marks a file as a hedge only if it exists on disk, is already a strategy of this
        /// portfolio and is not already a hedge.
        /// </summary>
        public bool SetHedgeStrategy(string fileName)
        {
            if (!File.Exists(fileName)) return false;

            if (StrategyNames.Contains(fileName))// The file should first exist in the portfolio
            {
                if (HedgeStrategyNames.Contains(fileName)) return false; // and should not be a hedge strategy already.

                HedgeStrategyNames.Add(fileName); 

                if (UnderlyingWeights != null) { UnderlyingWeights.Refresh(); }

                AutoSetHedgeWeights();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Removing a name that is not a hedge returns false and leaves the weights unchanged.
        /// </summary>
        public bool UnsetHedgeStrategy(string fileName)
        {
            bool result = HedgeStrategyNames.Remove(fileName); if (result)
            {
                AutoSetHedgeWeights();

                if (UnderlyingWeights != null) { UnderlyingWeights.Refresh(); }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds HedgeWeights so each hedge gets an equal share of 100. With 3 hedges, each gets
        /// 33.33.
        /// </summary>
        public void AutoSetHedgeWeights()
        {
            double _oneHundredPercent;
            HedgeWeights.Clear();
            int NoOfHedgeStrategies = HedgeStrategyNames.Count;
            // With no hedges, the weights stay cleared, and the early return avoids dividing by
            // zero.
            if (NoOfHedgeStrategies > 0) _oneHundredPercent = 100.0d / HedgeStrategyNames.Count; else return;
            foreach (string filePath in HedgeStrategyNames) { HedgeWeights.Add(filePath, _oneHundredPercent); }
        }

        #endregion 
    }
}
