/*
 * Loads strategy files into the portfolio, keeps them tracked, and unloads them again. AddStrategy
 * opens a file, gives it the portfolio's confidence level and holding period, calculates it, and
 * requires every data feed its securities use to be connected; it then starts real time, records
 * the context in StrategyNames and Strategies, and keeps a file watcher in shared state.
 * AddMultipleStrategies hands each file to a MultiAddState loader and reports failures in one
 * dialog. RemoveStrategy reverses those registrations, and dividend payments from loaded contexts
 * are re-raised with this portfolio as sender.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using Res = galdaLio.Resources.PortfolioData;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Returns false when the file is missing, already listed without override, fails to open,
        /// needs an unconnected feed, or throws; true only after full registration.
        /// </summary>
        public bool AddStrategy(string fileName, bool overrideExistingFile = false)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }

            // With overrideExistingFile set, a listed file is reopened and its Strategies and
            // watcher entries are replaced through AddOrUpdate.
            if (!overrideExistingFile && StrategyNames.Contains(fileName))
            {
                return false;
            }

            Application.UseWaitCursor = true;
            try
            {
                var holder = new StrategyHolder();
                holder.Context = StrategiesManagement.OpenStrategyFile(fileName, false);
                if (holder.Context == null)
                {
                    return false;
                }

                if (holder.Context.Settings != null)
                {
                    // Settings are written before the first Calculate so that calculation already
                    // uses the portfolio's values.
                    holder.Context.Settings.ConfidenceLevel = confidenceLevel;
                    holder.Context.Settings.HoldingPeriod = Revision;
                }

                holder.Context.OnDividendPayment += HandleDividendPayment;
                holder.Context.Calculate(holder.Context.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

                if (holder.Context.Securities != null)
                {
                    // Counts securities per feed name, though only the keys are used: three
                    // securities on two feeds give two names to check.
                    var dataFeeds = new ConcurrentDictionary<string, int>();
                    foreach (var security in holder.Context.Securities)
                    {
                        if (security?.DataFeed == null) continue;
                        dataFeeds.AddOrUpdate(security.DataFeed.DataFeedName, 1,
                            (s, count) => count + 1);
                    }

                    if (!DataManager.CheckAllDataFeedsConnected(dataFeeds.Keys.ToArray()))
                    {
                        // If CloseStrategyFile reports failure, the context is disposed directly
                        // so it is not left open.
                        if (!StrategiesManagement.CloseStrategyFile(holder.Context))
                        {
                            holder.Context.Dispose();
                            holder.Context = null;
                        }

                        // The cursor is cleared before the modal error dialog; the finally block
                        // clears it again.
                        Application.UseWaitCursor = false;
                        var message = string.Format(Res.PortfolioData4,
                            dataFeeds.Keys.ToList().StringListJoin(", "), Environment.NewLine);
                        beeDialogs.ShowTaskError(Res.PortfolioData5, message, true, null);
                        return false;
                    }
                }

                holder.Context.StartRealTime();
                RunGuardedUpdate();
                // Prevents a duplicate name when an already listed file is reloaded with override.
                if (!StrategyNames.Contains(fileName))
                {
                    StrategyNames.Add(fileName);
                }

                Strategies.AddOrUpdate(fileName, holder.Context, holder.CloseContext);

                // The watcher filters on this file's name in its directory, so only its own change
                // and rename events reach the handlers.
                holder.Watcher = new FileSystemWatcher(Path.GetDirectoryName(fileName),
                    Path.GetFileName(fileName));
                holder.Watcher.Changed += OnFileChanged;
                holder.Watcher.Renamed += OnFileRenamed;
                holder.Watcher.EnableRaisingEvents = true;
                state.FileWatchers.AddOrUpdate(fileName, holder.Watcher, holder.GetWatcher);

                state.SyncState.Value = null;
                Initialized = true;
                state.ContextChanged?.Invoke(this, holder.Context);
                // Schedules the next refresh after 250 ms, then repeats every
                // DefaultRecalcInterval.
                refreshTimer?.Change(250, DefaultRecalcInterval);
                return true;
            }
            catch (Exception msg)
            {
                Logger.Iceberg.Error(msg);
                return false;
            }
            finally
            {
                Application.UseWaitCursor = false;
                // Lets the UI process pending messages once loading ends, on every exit path.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// When buildingPortfolioFile is true the names are only recorded, with nothing opened;
        /// otherwise returns true unless the loader flagged IsLoaded.
        /// </summary>
        public bool AddMultipleStrategies(IList<string> fileNames, bool buildingPortfolioFile = false)
        {
            // Owner is set before the null check, so the state object exists even for a null list.
            var loadState = new MultiAddState();
            loadState.Owner = this;
            if (fileNames == null)
            {
                return false;
            }

            if (buildingPortfolioFile)
            {
                StrategyNames.AddRange(fileNames);
                return true;
            }

            loadState.IsLoaded = new ThreadSafeBool(false);
            loadState.LoadedNames = new HashSet<string>();
            loadState.Target = new object();

            Application.UseWaitCursor = true;
            var loadStrategy = new Action<string>(loadState.LoadStrategy);
            RunGuardedUpdate();

            int count = 0;
            foreach (var fileName in fileNames)
            {
                try
                {
                    loadStrategy(fileName);
                }
                catch (Exception msg)
                {
                    Logger.Iceberg.Error(msg);
                }

                count++;
                // Pumps UI messages after every fifth file, such as after files 5, 10 and 15;
                // errors from loading or pumping are logged and the loop moves on.
                if (count % 5 != 0) continue;
                try
                {
                    Application.DoEvents();
                }
                catch (Exception msg)
                {
                    Logger.Iceberg.Error(msg);
                }
            }

            Application.UseWaitCursor = false;
            // A true IsLoaded shows the error dialog and makes the method return false.
            if (loadState.IsLoaded.Value)
            {
                var name = string.Join(Environment.NewLine, loadState.LoadedNames);
                // An empty LoadedNames set falls back to the generic resource text.
                if (string.IsNullOrEmpty(name))
                {
                    name = Res.PortfolioData5;
                }

                beeDialogs.ShowTaskError(Res.PortfolioData6, name, true, null);
            }

            state.SyncState.Value = null;
            refreshTimer?.Change(250, DefaultRecalcInterval);
            return !loadState.IsLoaded.Value;
        }

        public void RemoveStrategy(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            try
            {
                // Listeners are notified before any teardown, while the strategy is still
                // registered.
                state.ErrorRaised?.Invoke(this, fileName);

                FileSystemWatcher watcher;
                if (!state.FileWatchers.TryRemove(fileName, out watcher))
                {
                    watcher = null;
                }

                if (watcher != null)
                {
                    watcher.Dispose();
                    watcher = null;
                }

                RunGuardedUpdate();
                StrategyContext strategy;
                if (!Strategies.TryRemove(fileName, out strategy))
                {
                    strategy = null;
                }

                // Closing by name runs even if the context was not found in Strategies.
                StrategiesManagement.CloseStrategyFile(fileName);
                if (strategy != null)
                {
                    strategy.OnDividendPayment -= HandleDividendPayment;
                }

                if (SuspendedStrategies != null)
                {
                    // SuspendedStrategies may be null, so removal from it is conditional.
                    SuspendedStrategies.TryRemove(fileName, out _);
                }

                StrategyNames.Remove(fileName);
                Initialized = true;
                state.SyncState.Value = null;
            }
            finally
            {
                // The removal notice and timer restart run even if teardown throws; the exception
                // still propagates because there is no catch.
                strategyRemovedHandler?.Invoke(this, fileName);
                refreshTimer?.Change(250, DefaultRecalcInterval);
            }
        }

        private void HandleDividendPayment(object sender, Underlying underlying, double currentValue, double paymentValue)
        {
            // The sender is cast with as, so a sender that is not a StrategyContext arrives as
            // null.
            dividendPaymentHandler?.Invoke(this, sender as StrategyContext, underlying, currentValue, paymentValue);
        }
    }
}
