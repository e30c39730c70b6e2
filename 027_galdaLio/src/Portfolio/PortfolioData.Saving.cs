/*
 * Builds an in-memory portfolio snapshot that holds the file bytes of each strategy, keyed by file
 * path, then writes it to a file, returns its bytes, or, in the static helper, replays its entries
 * through a StrategyFileLoader. SaveToFile and SaveToStream both go through BuildArchive, either
 * directly on the calling thread or on a pool task that LoadArchiveWithTimeout waits on.
 * BuildArchive raises BeforePortfolioSaveHandler, holds the IsSaving flag while strategies are
 * saved, and always raises AfterPortfolioSaveHandler on exit. A shared savedFileNames set lets
 * repeated calls skip saving a strategy file again.
 */
using calneVo;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using Loader;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ParityHelper = galdaLio.Options.PutCallParity.PutCallParity;
using PortfolioResources = galdaLio.Resources.PortfolioData;
using SecurityResources = galdaLio.Resources.Security;
using StrategyResources = galdaLio.Resources.Strategy;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Hands each entry of the snapshot to the loader, stopping early if the snapshot, its
        /// entries, its data, the data's Strategies or its file watchers are null. Each entry and
        /// each later PumpMessages call has its own try block, so one failing entry does not stop
        /// the rest.
        /// </summary>
        private static void ExportEntries(PortfolioSnapshot snapshot, DateTime timestamp)
        {
            StrategyFileLoader loader = new StrategyFileLoader();
            loader.Timestamp = timestamp;
            loader.Services = snapshot;
            if (loader.Services == null || loader.Services.GetEntries() == null)
                return;

            PortfolioData data = loader.Services.GetData();
            if (data == null || data.Strategies == null || data.state.FileWatchers == null)
                return;

            Action<KeyValuePair<string, List<byte>>> processEntry = loader.ProcessEntry;
            foreach (KeyValuePair<string, List<byte>> entry in loader.Services.GetEntries())
            {
                try
                {
                    processEntry(entry);
                }
                catch (Exception ex)
                {
                    UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('Ϗ', 926), ex, 'Ϧ', 914);
                }

                try
                {
                    WarrantPut.PumpMessages(785, '͇');
                }
                catch (Exception ex)
                {
                    OptionFutureBinomialCall.ResolveLogger('̢', 883).Error(ex);
                }
            }
        }

        /// <summary>
        /// PortfolioFileName is set before the build, so it changes even when the save then fails.
        /// </summary>
        public void SaveToFile(string fileName, bool waitForCompletion = false)
        {
            PortfolioFileName = fileName;
            Exception error = null;
            string message;

            PortfolioSnapshot snapshot;
            // With waitForCompletion the build runs on this thread with no time limit; otherwise
            // it goes through the timed wait, where a timeout gives a null snapshot and a null
            // error.
            if (waitForCompletion)
                snapshot = BuildArchive(new HashSet<string>(), out error);
            else
                snapshot = LoadArchiveWithTimeout(new HashSet<string>(), out error);

            if (snapshot == null)
            {
                message = PortfolioResources.GetSaveErrorMessage();
                // Exception text is added only when the build itself failed. After a timeout,
                // error is still null, so only the plain save message is shown.
                if (error != null)
                    message = ChainDownloadStatus.JoinStrings<string, string, string>(message,
                        AssemblyResolver.DecodeString(8, 8, 330496449, null),
                        PaperTrade3.ExtractExceptionMessage<Exception>(error, 'Ʌ', 512), 792, 844);

                FXOptionBinaryCallWindow.ShowErrorForm<IWin32Window, string, string>(
                    PortfolioResources.GetSaveCaption(), message, false, null, 765, '˱');
                return;
            }

            // The second failure path, where the snapshot exists but writing it fails, has no
            // exception to show and uses a different dialog call.
            if (!snapshot.SaveToFile(fileName))
            {
                message = PortfolioResources.GetSaveErrorMessage();
                beeDialogs.ShowTaskError(PortfolioResources.GetSaveCaption(), message, false, null);
            }
        }

        /// <summary>
        /// Returns null when the build fails or the wait gives up. The error is discarded, and
        /// savedFileNames is passed on so strategies already saved by the caller are read, not
        /// saved again.
        /// </summary>
        public List<byte> SaveToStream(HashSet<string> savedFileNames)
        {
            PortfolioSnapshot snapshot = LoadArchiveWithTimeout(savedFileNames, out _);
            if (snapshot == null)
                return null;
            return snapshot.ReadFileBytes();
        }

        private PortfolioSnapshot LoadArchiveWithTimeout(HashSet<string> savedFileNames, out Exception error)
        {
            error = null;
            Exception loadError = null;
            // No cancellation token is passed, so if the wait gives up, the task keeps running and
            // may still save strategy files and add to savedFileNames.
            Task<PortfolioSnapshot> task = Task.Run<PortfolioSnapshot>(() => BuildArchive(savedFileNames, out loadError));
            if (!FXOptionTouchCall.WaitTask<Task>(task, 30000, '̮', 878))
                return null;
            // loadError is read only after the wait reports success, when the lambda has finished
            // writing it.
            error = loadError;
            // BuildArchive catches its own exceptions and returns null, so a failed build gives a
            // null Result here rather than throwing.
            return task.Result;
        }

        private PortfolioSnapshot BuildArchive(HashSet<string> savedFileNames, out Exception error)
        {
            error = null;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                // LastRunTicks is passed by reference here and is always lowered again with
                // Interlocked.Decrement in the outer finally block, on success or failure.
                OptionBinomialEuropeanPut.IncrementCounter(ref LastRunTicks, 312, 381);
                EventHandler beforeSaveEvent = BeforePortfolioSaveHandler;
                if (beforeSaveEvent != null)
                    beforeSaveEvent(this, EventArgs.Empty);
                RebuildExtensionData();
                // Title is assigned before SetData(this) is called on the new snapshot.
                Title = PortfolioViewHistoryDataSettings.ResolveTitle('Å', 248);

                PortfolioSnapshot output = new PortfolioSnapshot();
                output.SetData(this);
                output.SetEntries(new Dictionary<string, List<byte>>());
                output.SetViewSettings(ChartsViewSettings);
                output.SetNames(GetDataFeeds());

                if (Strategies != null)
                {
                    // IsSaving is set only around the strategy loop and cleared in its finally
                    // block, even when the loop rethrows.
                    ColorFactory.SetFlag<ThreadSafeBool>(IsSaving, true, 489, 404);
                    try
                    {
                        // The loop runs over a copy of Strategies, so changes to the dictionary
                        // while strategies save do not break the enumeration. Entries with a null
                        // context are skipped here but may still be picked up in the StrategyNames
                        // pass below.
                        foreach (KeyValuePair<string, StrategyContext> strategy in new Dictionary<string, StrategyContext>(Strategies))
                        {
                            if (strategy.Value == null)
                                continue;

                            string strategyFile = strategy.Key;
                            WarrantPut.EnsureDirectory<string>(
                                FXOptionEuropeanCallBarrierUpOut.GetDirectoryPath<string>(strategyFile, 520, 638), 'Å', 202);

                            // A path already in savedFileNames is archived from disk without
                            // saving. For example, when two calls share one set, a strategy saved
                            // in the first is only read in the second.
                            if (savedFileNames != null && savedFileNames.Contains(strategyFile) &&
                                OptionVolatilitySnapshot.PathExists<string>(strategyFile, 'ͣ', 786))
                            {
                                output.GetEntries().Add(strategyFile,
                                    UnderlyingFutureFendetix.ReadFileBytes<string>(strategyFile, 425, 'Ƅ').ToList<byte>());
                                PortfolioResources.LogDebugFormat<string, Logger, object>(UnderlyingBond.GetDebugLogger('Ϥ', 'Θ'),
                                    StrategyResources.DecodeString(7, typeof(OptionBAWPut), 1625825999), strategyFile, 'ʔ', 737);
                                continue;
                            }

                            // Strategies without unsaved changes are archived from their current
                            // file as is. This assumes the file exists, and a missing file makes
                            // the read throw, which the catch below logs and rethrows, so the
                            // whole build fails.
                            if (!strategy.Value.NeedToSaveFile)
                            {
                                output.GetEntries().Add(strategyFile,
                                    UnderlyingFutureFendetix.ReadFileBytes<string>(strategyFile, 320, 'ŭ').ToList<byte>());
                                PortfolioResources.LogDebugFormat<string, Logger, object>(UnderlyingBond.GetDebugLogger('Ȼ', 'ɇ'),
                                    AssemblyResolver.DecodeString(2, 1, 330496451, null), strategyFile, '~', 11);
                                continue;
                            }

                            bool saved = false;
                            try
                            {
                                // The path is recorded in savedFileNames once SaveToFile returns,
                                // whether it returned true or false. It is left out only when the
                                // call throws.
                                saved = strategy.Value.SaveToFile(strategyFile, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                                if (savedFileNames != null)
                                    savedFileNames.Add(strategyFile);
                            }
                            catch (Exception ex)
                            {
                                UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('ǒ', 387), ex, 'ʼ', 712);
                            }

                            if (!saved)
                            {
                                // For a failed save, the exception from
                                // PayoffData.GetLastLoadException is logged if one is returned;
                                // otherwise a message built with the strategy key is logged.
                                Exception saveError = PayoffData.GetLastLoadException(686, 755);
                                if (saveError != null)
                                    UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('Ƹ', 489), saveError, 'ͱ', 773);
                                else
                                    SecurityResources.LogMessage<object, Logger>(OptionFutureBinomialCall.ResolveLogger('˕', 644),
                                        ParityHelper.BuildKey<string, string>(OptionBAWCall.DecodeString(8, 5, 1462269655), strategy.Key, 'n', 100),
                                        534, 'ȷ');
                            }

                            // The file is archived after a save attempt, even a failed one, as
                            // long as it exists. Dictionary.Add throws on a duplicate key, which
                            // the catch below logs and rethrows, so the whole build fails.
                            if (OptionVolatilitySnapshot.PathExists<string>(strategyFile, 'ͷ', 774))
                                output.GetEntries().Add(strategyFile,
                                    UnderlyingFutureFendetix.ReadFileBytes<string>(strategyFile, 120, 'U').ToList<byte>());
                        }
                    }
                    catch (Exception ex)
                    {
                        UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('×', 134), ex, 'ʤ', 720);
                        // Rethrowing sends the failure to the outer catch, which makes the whole
                        // build return null.
                        throw;
                    }
                    finally
                    {
                        ColorFactory.SetFlag<ThreadSafeBool>(IsSaving, false, 330, 311);
                    }
                }

                // Adds any listed file not yet archived, if it exists on disk. Existing keys are
                // checked first, so this pass never hits the duplicate-key exception.
                if (StrategyNames != null)
                {
                    foreach (string strategyName in StrategyNames)
                    {
                        if (!output.GetEntries().ContainsKey(strategyName))
                        {
                            if (File.Exists(strategyName))
                                output.GetEntries().Add(strategyName, File.ReadAllBytes(strategyName).ToList<byte>());
                        }
                    }
                }

                stopwatch.Stop();
                Logger.Iceberg.DebugFormat(WarrantPut.DecodeString(1, 35492110, null), Name,
                    stopwatch.ElapsedMilliseconds.ToString());
                return output;
            }
            catch (Exception ex)
            {
                // Any failure, including a rethrow from the strategy loop, is reported through
                // error, and the method returns null instead of a partial snapshot.
                error = ex;
                Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                Interlocked.Decrement(ref LastRunTicks);
                // The after-save event fires on every exit, including failures, pairing with the
                // before-save event raised near the start.
                EventHandler afterSaveEvent = AfterPortfolioSaveHandler;
                if (afterSaveEvent != null)
                    afterSaveEvent(this, EventArgs.Empty);
            }
        }
    }
}
