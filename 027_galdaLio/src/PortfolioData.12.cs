/*
 * Builds a snapshot of the portfolio and serialises it to a file or a byte list, and restores a
 * portfolio from such a snapshot. CreateSnapshot gathers the portfolio, its view settings, data
 * feeds and the bytes of every strategy file into an ItemSnapshot, writing changed strategy
 * contexts to disk first. SaveInBackground runs that on a worker task with a 30-second limit, and
 * SaveToFile and SaveToStream sit on top of either path. While a save runs,
 * CurrencyState.ActiveSaves counts it and IsSaving is raised during the strategy loop.
 * RestoreFromSnapshot checks the snapshot, requires all data feeds to be connected, and reattaches
 * extension data before applying context updates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Trading;
using zalneBex;
using galdaLio.Portfolio;
using beeUI;
using DataFeed;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        public void SaveToFile(
          string fileName,
          bool waitForCompletion = false)
        {
            // The file name is recorded before the snapshot is taken, so it stays set even when
            // the save fails.
            PortfolioFileName = fileName;
            Exception error = null;
            ItemSnapshot snapshot;
            // A blocking save runs on the calling thread with no time limit; otherwise the
            // 30-second cap in SaveInBackground applies.
            if (waitForCompletion)
                snapshot = CreateSnapshot(new HashSet<string>(), out error);
            else
                snapshot = SaveInBackground(new HashSet<string>(), out error);
            if (snapshot == null)
            {
                string data = galdaLio.Resources.PortfolioData.AnError;
                // After a timeout in SaveInBackground, error is still null, so only the generic
                // message is shown.
                if (error != null)
                    data = string.Concat(data, ": ", error.Message);
                beeDialogs.ShowTaskError(galdaLio.Resources.PortfolioData.Error, data, false, (IWin32Window)null);
            }
            else
            {
                // A failed write has no exception to report, so this dialog never carries details.
                if (!snapshot.SaveToFile(fileName))
                {
                    string data = galdaLio.Resources.PortfolioData.AnError;
                    beeDialogs.ShowTaskError(galdaLio.Resources.PortfolioData.Error, data, false, (IWin32Window)null);
                }
            }
        }

        /// <summary>
        /// savedFileNames can be shared across calls: a strategy file already listed there and
        /// present on disk is embedded from disk instead of being saved again.
        /// </summary>
        public List<byte> SaveToStream(HashSet<string> savedFileNames)
        {
            // The failure is discarded, so callers see only null on error or timeout.
            ItemSnapshot snapshot = SaveInBackground(savedFileNames, out Exception _);
            return snapshot == null ? null : snapshot.ToByteList();
        }

        private ItemSnapshot SaveInBackground(HashSet<string> savedFileNames, out Exception failure)
        {
            failure = null;
            Exception taskFailure = null;
            Task<ItemSnapshot> task = Task.Run(() => CreateSnapshot(savedFileNames, out taskFailure));
            // On timeout the task is not cancelled and keeps running. This method returns null
            // with failure left null.
            if (!task.Wait(30000))
                return null;
            // taskFailure is read only after the wait succeeds, when the lambda has finished
            // assigning it.
            failure = taskFailure;
            return task.Result;
        }

        private ItemSnapshot CreateSnapshot(HashSet<string> savedFileNames, out Exception failure)
        {
            failure = null;
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                Interlocked.Increment(ref CurrencyState.ActiveSaves);
                // The handler is copied to a local before the null check, so an unsubscribe on
                // another thread cannot clear it between the check and the call.
                EventHandler beforeSaveEvent = changedHandler;
                if (beforeSaveEvent != null)
                    beforeSaveEvent(this, EventArgs.Empty);
                LoadExtensionData();
                defaultStrategyName = "u2.10";
                var snapshot = new ItemSnapshot();
                snapshot.SetPortfolio(this);
                // This maps each strategy file path to its raw bytes and is filled by both loops
                // below.
                snapshot.SetDictionary(new Dictionary<string, List<byte>>());
                snapshot.SetViewSettings(ChartsViewSettings);
                snapshot.SetDataFeeds(GetDataFeeds());
                if (strategyContexts != null)
                {
                    CurrencyState.IsSaving.Value = true;
                    try
                    {
                        try
                        {
                            // The loop iterates over a copy, so changes to strategyContexts during
                            // the save cannot break the enumeration.
                            foreach (KeyValuePair<string, StrategyContext> keyValuePair in new Dictionary<string, StrategyContext>(strategyContexts))
                            {
                                if (keyValuePair.Value == null)
                                    continue;
                                string key = keyValuePair.Key;
                                // The key is used as a file path, and its folder is created so
                                // that SaveToFile can write there.
                                Directory.CreateDirectory(Path.GetDirectoryName(key));
                                if (savedFileNames.Contains(key) && File.Exists(key))
                                {
                                    snapshot.GetDictionary().Add(key, File.ReadAllBytes(key).ToList());
                                    Logger.Iceberg.DebugFormat("Portfolio save: strategy {0} already saved", key);
                                    continue;
                                }
                                if (!keyValuePair.Value.NeedToSaveFile)
                                {
                                    // The context is unchanged, so the existing file is embedded
                                    // as is. If that file is missing, ReadAllBytes throws, the
                                    // catch below rethrows, and the whole snapshot fails.
                                    snapshot.GetDictionary().Add(key, File.ReadAllBytes(key).ToList());
                                    Logger.Iceberg.DebugFormat("Portfolio save: strategy {0} embedded unchanged", key);
                                    continue;
                                }
                                bool flag = false;
                                // An exception from one context's save is logged here and does not
                                // stop the loop. flag stays false and is handled below.
                                try
                                {
                                    flag = keyValuePair.Value.SaveToFile(key, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                                    if (savedFileNames != null)
                                        savedFileNames.Add(key);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Iceberg.Error(ex);
                                }
                                // If the save threw or returned false, the last recorded error is
                                // logged when it is an Exception. Otherwise a message naming the
                                // key is logged.
                                if (!flag)
                                {
                                    object lastError = FXOptionEuropeanPutBarrierDoubleOut.GetLastException('J', 127);
                                    if (lastError is Exception)
                                        Logger.Iceberg.Error((Exception)lastError);
                                    else
                                        Logger.Iceberg.Error("Error saving strategy context " + keyValuePair.Key);
                                }
                                // Whatever is on disk is still embedded after a failed save. A
                                // file that does not exist is left out.
                                if (File.Exists(key))
                                    snapshot.GetDictionary().Add(key, File.ReadAllBytes(key).ToList());
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Iceberg.Error(ex);
                            throw;
                        }
                    }
                    finally
                    {
                        // IsSaving is cleared even when the loop rethrows.
                        CurrencyState.IsSaving.Value = false;
                    }
                }
                // These are strategy files not covered by a context. Entries already embedded are
                // skipped to avoid a duplicate-key Add, and missing files are skipped silently.
                if (StrategyNames != null)
                {
                    foreach (string strategyName in StrategyNames)
                    {
                        if (snapshot.GetDictionary().ContainsKey(strategyName))
                            continue;
                        if (File.Exists(strategyName))
                            snapshot.GetDictionary().Add(strategyName, File.ReadAllBytes(strategyName).ToList());
                    }
                }
                stopwatch.Stop();
                Logger.Iceberg.DebugFormat("Portfolio {0} saved in {1} ms", Name, stopwatch.ElapsedMilliseconds.ToString());
                return snapshot;
            }
            catch (Exception ex)
            {
                // Any failure returns null and hands the exception to the caller through failure.
                failure = ex;
                Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                // This runs on success and on failure alike, so the count raised in the try is
                // always lowered and the after-save handler always fires.
                Interlocked.Decrement(ref CurrencyState.ActiveSaves);
                EventHandler afterSaveEvent = closedHandler;
                if (afterSaveEvent != null)
                    afterSaveEvent(this, EventArgs.Empty);
            }
        }

        private static PortfolioData RestoreFromSnapshot(
          ItemSnapshot snapshot,
          bool showErrors,
          DateTime analysisDate)
        {
            if (snapshot == null)
                return null;
            if (snapshot.GetPortfolio() == null)
                return null;
            // A snapshot without a data feed list is unusable, so the portfolio it created is
            // disposed rather than leaked.
            if (snapshot.GetDataFeeds() == null)
            {
                snapshot.GetPortfolio().Dispose();
                return null;
            }
            if (snapshot.GetViewSettings() == null)
                snapshot.SetViewSettings(new PortfolioViewSettings());
            snapshot.GetPortfolio().ChartsViewSettings = snapshot.GetViewSettings();
            RenameStrategyReferences(snapshot);
            // The feed list is sorted in place before the connectivity check and stays sorted in
            // the snapshot.
            snapshot.GetDataFeeds().Sort();
            if (!DataManager.CheckAllDataFeedsConnected((IList<string>)snapshot.GetDataFeeds()))
            {
                snapshot.GetPortfolio().Dispose();
                if (showErrors)
                {
                    FXOptionEuropeanPutBarrierDownIn.ResolveRequestingAssembly(false, 965, 932);
                    // The message lists every feed of the portfolio in alphabetical order, not
                    // only the disconnected ones.
                    string data = string.Format(galdaLio.Resources.PortfolioData.SymbolsMissingInSM, string.Join(", ", snapshot.GetDataFeeds().OrderBy(feed => feed)), FXOptionEuropeanPutBarrierDoubleOut.GetUserEmail('ĕ', 383));
                    beeDialogs.ShowTaskError(galdaLio.Resources.PortfolioData.Warning, data, true, (IWin32Window)null);
                }
                else
                    Logger.Iceberg.Error("Not all data feeds of the portfolio are connected");
                return null;
            }
            PortfolioData portfolio = snapshot.GetPortfolio();
            if (portfolio.blobsByName == null)
                portfolio.blobsByName = new Dictionary<string, List<byte>>();
            // Extension types are re-registered when the list is absent or its size differs from
            // the stored blobs. For example, 2 extensions and 3 blobs trigger registration.
            if (portfolio.extensions == null || portfolio.extensions.Count != portfolio.blobsByName.Count)
                portfolio.RegisterExtensionTypes();
            foreach (PortfolioExtension extension in portfolio.extensions)
            {
                if (extension == null)
                    continue;
                List<byte> source;
                // Blobs are keyed by the extension's full type name. An extension with no stored
                // blob keeps its current data but still gets the portfolio reference.
                if (!portfolio.blobsByName.TryGetValue(extension.GetType().FullName, out source))
                    source = null;
                if (source != null)
                    extension.SetExtensionData(source);
                extension.Portfolio = portfolio;
            }
            ApplyContextUpdates(snapshot, analysisDate);
            // The restore time is reset to DateTime.MinValue on every successful restore.
            portfolio.CurrencyState.LastRestoreTime = DateTime.MinValue;
            return portfolio;
        }
    }

}
