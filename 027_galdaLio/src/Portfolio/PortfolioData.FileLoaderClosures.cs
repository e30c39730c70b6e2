/*
 * Loads strategy files into the portfolio and keeps each loaded file watched for deletion and
 * renaming. CallbackContext.LoadPortfolio and StrategyFileLoader.ProcessEntry follow the same
 * path: open the file, copy portfolio settings into it, attach the dividend handler, calculate,
 * then store the context and a FileSystemWatcher under the file path. The small holder classes
 * supply the update callbacks for ConcurrentDictionary.AddOrUpdate, so a context or watcher
 * already stored under the same path is shut down or disposed when it is replaced. The remaining
 * classes carry state for a load run, a single-file load and a profit/loss alert check.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFeed;
using zalneBex;
using galdaLio.Strategies;
using Loader;

namespace galdaLio.Portfolio {

    public partial class PortfolioData : IDisposable {

        private sealed partial class CallbackContext {

            internal void LoadPortfolio(string path) {

                try {

                    // The directory is created before the existence check, so it exists even when
                    // there is no file to load yet.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));

                    if (!File.Exists(path)) {

                        return;
                    }

                    var holder = new StrategyHolder2();
                    holder.Context = StrategiesManagement.OpenStrategyFile(path, false);

                    if (holder.Context == null) {

                        return;
                    }

                    var watcherHolder = new WatcherHolder();

                    if (holder.Context.Settings != null) {

                        // These settings are copied before Calculate below, so the first
                        // calculation already uses the portfolio's confidence level and holding
                        // period.
                        holder.Context.Settings.ConfidenceLevel = Owner.confidenceLevel;
                        holder.Context.Settings.HoldingPeriod = Owner.Revision;
                    }

                    // The handler is attached before calculating, so every context stored in
                    // Strategies reports dividend payments to the owner.
                    holder.Context.OnDividendPayment += new StrategyContext.OnDividendPaymentDelegate(Owner.HandleDividendPayment);
                    holder.Context.Calculate(holder.Context.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

                    if (holder.Context.Securities != null) {

                        // Data feed names are gathered without duplicates, and null securities and
                        // feeds are skipped; if DataFeedNames is null, none are recorded.
                        foreach (Security security in holder.Context.Securities) {

                            if (security != null) {

                                if (security.DataFeed != null) {

                                    if (DataFeedNames != null) {

                                        if (!DataFeedNames.Contains(security.DataFeed.DataFeedName)) {

                                            DataFeedNames.Add(security.DataFeed.DataFeedName);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // If the path is already loaded, ReleaseStrategy suspends, stops and disposes
                    // the old context and the new one takes its slot.
                    Owner.Strategies.AddOrUpdate(path, holder.Context, holder.ReleaseStrategy);

                    // The watcher is filtered to this one file name and handles only Deleted and
                    // Renamed, so edits to the file do not trigger a reload.
                    watcherHolder.Watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
                    watcherHolder.Watcher.Deleted += new FileSystemEventHandler(Owner.OnFileChanged);
                    watcherHolder.Watcher.Renamed += new RenamedEventHandler(Owner.OnFileRenamed);
                    watcherHolder.Watcher.EnableRaisingEvents = true;
                    // The new watcher replaces any earlier one for this path in the map; the
                    // earlier watcher is disposed by the update callback.
                    Owner.state.FileWatchers.AddOrUpdate(path, watcherHolder.Watcher, watcherHolder.GetWatcher);

                } catch (Exception ex) {

                    // Failures are logged and not rethrown, so a failure after the context is
                    // stored can leave it without a watcher.
                    Logger.Iceberg.Error(ex);
                }
            }
        }

        private sealed class StrategyHolder2 {

            public StrategyContext Context;

            /// <summary>
            /// Used as the AddOrUpdate update callback: it shuts down the context being replaced
            /// and returns the new one. Errors during shutdown are swallowed so the replacement
            /// still happens.
            /// </summary>
            internal StrategyContext ReleaseStrategy(string key, StrategyContext existing) {

                try {

                    if (existing != null) {

                        existing.Suspended = true;
                        existing.StopRealTime();
                        existing.Dispose();
                    }

                } catch {
                }

                return Context;
            }
        }

        private sealed class WatcherHolder {

            public FileSystemWatcher Watcher;

            /// <summary>
            /// The old watcher is only disposed when it is a different object from the new one, so
            /// a repeated update with the same watcher does not dispose the live instance.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string key, FileSystemWatcher existing) {

                if (existing != null && !ReferenceEquals(existing, Watcher)) {

                    existing.EnableRaisingEvents = false;
                    existing.Dispose();
                }

                return Watcher;
            }
        }

        private sealed class StrategyFileLoader {

            /// <summary>
            /// Reference time used to decide whether the incoming bytes should overwrite a file
            /// already on disk.
            /// </summary>
            public DateTime Timestamp;
            public PortfolioSnapshot Services;

            /// <summary>
            /// Takes a path and its file bytes, writes the bytes unless the disk copy is clearly
            /// newer, and opens the result. A suspended strategy goes to SuspendedStrategies; an
            /// active one goes to Strategies and gets a watcher.
            /// </summary>
            internal void ProcessEntry(KeyValuePair<string, List<byte>> entry) {

                try {

                    if (entry.Value == null) {

                        return;
                    }

                    // Empty content is skipped entirely, so a zero-length entry never replaces or
                    // opens a file.
                    if (entry.Value.Count <= 0) {

                        return;
                    }

                    var releaser = new StrategyReleaser();
                    Directory.CreateDirectory(Path.GetDirectoryName(entry.Key));

                    bool overwrite = true;

                    if (File.Exists(entry.Key)) {

                        DateTime lastWrite = File.GetLastWriteTime(entry.Key);
                        TimeSpan difference = lastWrite - Timestamp;

                        // Times within 60 seconds count as the same, so the bytes are written.
                        // Example: a disk file written 120 s after Timestamp is kept; one written
                        // 120 s before it, or 30 s after it, is overwritten.
                        if (Math.Abs(difference.TotalSeconds) > 60d) {

                            if (lastWrite > Timestamp) {

                                overwrite = false;

                            } else {

                                overwrite = true;
                            }
                        }
                    }

                    if (overwrite) {

                        File.WriteAllBytes(entry.Key, entry.Value.ToArray());
                    }

                    releaser.Context = null;

                    try {

                        // An open failure is logged here and treated like a null result, so the
                        // entry is skipped and not aborted by the outer handler.
                        releaser.Context = StrategiesManagement.OpenStrategyFile(entry.Key, false);

                    } catch (Exception ex) {

                        releaser.Context = null;
                        Logger.Iceberg.Error(ex);
                    }

                    if (releaser.Context == null) {

                        return;
                    }

                    if (releaser.Context.Settings != null) {

                        releaser.Context.Settings.ConfidenceLevel = Services.GetData().confidenceLevel;
                        releaser.Context.Settings.HoldingPeriod = Services.GetData().Revision;
                    }

                    releaser.Context.OnDividendPayment += new StrategyContext.OnDividendPaymentDelegate(Services.GetData().HandleDividendPayment);
                    releaser.Context.Calculate(releaser.Context.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

                    // The calculated context is saved back only when no file exists at this point,
                    // which recreates it on disk.
                    if (!File.Exists(entry.Key)) {

                        Directory.CreateDirectory(Path.GetDirectoryName(entry.Key));
                        releaser.Context.SaveToFile(entry.Key, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                    }

                    // Suspended strategies are not added to Strategies and get no watcher; only
                    // their suspended data is kept, and the file is closed.
                    if (releaser.Context.Suspended) {

                        var suspendedHolder = new SuspendedStrategyHolder();
                        suspendedHolder.SuspendedData = releaser.Context.GetSuspendedData();

                        if (suspendedHolder.SuspendedData != null) {

                            Services.GetData().SuspendedStrategies.AddOrUpdate(entry.Key, suspendedHolder.SuspendedData, suspendedHolder.SelectSuspendedData);
                        }

                        StrategiesManagement.CloseStrategyFile(releaser.Context);
                        return;
                    }

                    Services.GetData().Strategies.AddOrUpdate(entry.Key, releaser.Context, releaser.ReleaseStrategy);

                    // A watcher is only created for a file that exists, because it is bound to
                    // that file's directory and name.
                    if (!File.Exists(entry.Key)) {

                        return;
                    }

                    var subscriber = new WatcherSubscriber();
                    subscriber.Watcher = new FileSystemWatcher(Path.GetDirectoryName(entry.Key), Path.GetFileName(entry.Key));
                    subscriber.Watcher.Deleted += new FileSystemEventHandler(Services.GetData().OnFileChanged);
                    subscriber.Watcher.Renamed += new RenamedEventHandler(Services.GetData().OnFileRenamed);
                    subscriber.Watcher.EnableRaisingEvents = true;
                    Services.GetData().state.FileWatchers.AddOrUpdate(entry.Key, subscriber.Watcher, subscriber.GetWatcher);

                } catch (Exception ex) {

                    Logger.Iceberg.Error(ex);
                }
            }
        }

        private sealed class StrategyReleaser {

            public StrategyContext Context;

            /// <summary>
            /// Same replacement rule as StrategyHolder2: the stored context is suspended, stopped
            /// and disposed, and errors are ignored.
            /// </summary>
            internal StrategyContext ReleaseStrategy(string key, StrategyContext existing) {

                try {

                    if (existing != null) {

                        existing.Suspended = true;
                        existing.StopRealTime();
                        existing.Dispose();
                    }

                } catch {
                }

                return Context;
            }
        }

        private sealed class SuspendedStrategyHolder {

            public SuspendedStrategyData SuspendedData;

            /// <summary>
            /// The existing suspended data is simply replaced with no cleanup.
            /// </summary>
            internal SuspendedStrategyData SelectSuspendedData(string key, SuspendedStrategyData existing) {

                return SuspendedData;
            }
        }

        private sealed class WatcherSubscriber {

            public FileSystemWatcher Watcher;

            /// <summary>
            /// Disposes a replaced watcher only when it is a different instance, then returns the
            /// new watcher.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string key, FileSystemWatcher existing) {

                if (existing != null && !ReferenceEquals(existing, Watcher)) {

                    existing.EnableRaisingEvents = false;
                    existing.Dispose();
                }

                return Watcher;
            }
        }

        private sealed class ReadCapture {

            public PortfolioData Owner;
            public HashSet<string> ActiveNames;
            public Exception LoadError;

            /// <summary>
            /// BuildArchive writes its error to the LoadError field, so callers read LoadError
            /// after RunLoad returns.
            /// </summary>
            internal PortfolioSnapshot RunLoad() {

                return Owner.BuildArchive(ActiveNames, out LoadError);
            }
        }

        private sealed class StrategyWatcherPair {

            public StrategyContext Context;
            public FileSystemWatcher Watcher;

            /// <summary>
            /// Stops and disposes the replaced context without setting Suspended first, unlike the
            /// other release callbacks, and ignores errors.
            /// </summary>
            internal StrategyContext StopStrategy(string key, StrategyContext existing) {

                try {

                    if (existing != null) {

                        existing.StopRealTime();
                        existing.Dispose();
                    }

                } catch {
                }

                return Context;
            }

            /// <summary>
            /// Returns the new watcher and does nothing with the existing one.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string key, FileSystemWatcher existing) {

                return Watcher;
            }
        }

        private sealed class FileNameGuard {

            public PortfolioData Owner;
            public string FileName;

            /// <summary>
            /// A failed LoadStrategy call is logged with the file name, but the flag below is set
            /// either way, so it marks that the attempt finished, not that it succeeded.
            /// </summary>
            internal void CheckFileExists() {

                if (!Owner.LoadStrategy(FileName)) {

                    galdaLio.Resources.Security.Error<object, Logger>(
                        Logger.Iceberg,
                        string.Format(galdaLio.Options.WarrantPut.DecodeString(0, 35492198, null), FileName),
                        387,
                        'Ƣ');
                }

                Owner.state.Ⴈ.Value = true;
            }
        }

        private sealed class HistoricalAlertHandler {

            public PortfolioData Owner;
            public double Threshold;
            public int Window;

            /// <summary>
            /// Evaluates the crossover signal over the history with this threshold and window; the
            /// dialog is shown only when the signal triggers and the pair is still registered.
            /// </summary>
            internal void HandleAlert(PeriodicityPair pair, ConcurrentDictionary<DateTime, PortfolioHistoryData> history) {

                bool triggered;
                StrategyContext.EvaluateCrossoverSignal(history, Threshold, Window, false, out triggered);

                if (!triggered) {

                    return;
                }

                if (!Owner.HistoricalDataProfitLossAlerts.Contains(pair)) {

                    return;
                }

                // The pair is removed before the dialog is shown, so each registered alert fires
                // only once until it is added again.
                Owner.HistoricalDataProfitLossAlerts.Remove(pair);

                beeUI.beeDialogs.ShowTaskMessage(
                    galdaLio.Resources.Strategy.ႨႤ(),
                    string.Format(galdaLio.Resources.Strategy.ႨႠ(), Owner.Name, pair),
                    false,
                    null);
            }
        }

        private sealed partial class MarginAdjuster {

            /// <summary>
            /// Strategy context this adjuster works on.
            /// </summary>
            public StrategyContext Context;
        }
    }
}
