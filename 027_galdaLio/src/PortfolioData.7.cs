/*
 * Loads strategy files into the portfolio, removes them, and forwards their dividend events to the
 * portfolio's own handler. Loading opens the file, runs a first calculation and checks that every
 * data feed its securities use is connected. It then starts real-time updates and records the
 * strategy in StrategyNames and strategyContexts, with a FileSystemWatcher kept in
 * CurrencyState.FileWatchers. Removal undoes these steps under the same file-name key. Each path
 * ends by clearing CurrencyState.PendingParameters and calling Change(250, ActiveRunCount) on
 * CurrencyState.RefreshTimer.
 */
using calneVo;
using beeUI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        public bool AddStrategy(string fileName, bool overrideExistingFile = false)
        {
            StrategyContext strategy;

            // A name already in StrategyNames is refused unless overrideExistingFile is set, and
            // so is any name with invalid path characters; neither case touches the cursor.
            if ((!overrideExistingFile && StrategyNames.Contains(fileName)) || fileName.IndexOfAny(Path.GetInvalidPathChars()) != -1) return false;

            Application.UseWaitCursor = true;

            try
            {
                // A null result from opening ends the call with false, and the finally block still
                // restores the cursor.
                strategy = StrategiesManagement.OpenStrategyFile(fileName, false);

                if (strategy == null) return false;

                if (strategy.Settings != null)
                {
                    // The portfolio-wide confidence level and holding period replace the file's
                    // own values before the first calculation, so every strategy is computed on
                    // the same basis.
                    strategy.Settings.ConfidenceLevel = CurrencyState.ConfidenceLevel;
                    strategy.Settings.HoldingPeriod = CurrencyState.HoldingPeriod;
                }
                strategy.OnDividendPayment += HandleDividendPayment;

                strategy.Calculate(strategy.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

                if (strategy.Securities != null)
                {
                    // Each feed name is counted per security, but only the set of keys is used
                    // below; two securities on one feed give one key with count 2.
                    ConcurrentDictionary<string, int> dataFeedNames = new ConcurrentDictionary<string, int>();

                    foreach (var securityIstance in
                        strategy.Securities)
                    {

                        if (securityIstance is Security security &&
                            security.DataFeed != null) dataFeedNames.AddOrUpdate(security.DataFeed.DataFeedName, 1, (key, oldValue) => oldValue + 1);
                    }

                    if (!DataFeed.DataManager.CheckAllDataFeedsConnected(dataFeedNames.Keys.ToArray()))
                    {
                        // If closing by handle fails, the context is disposed here so it is not
                        // left subscribed and open.
                        if (!StrategiesManagement.CloseStrategyFile(strategy))
                        {
                            strategy.Dispose(); strategy = null;
                        }

                        Application.UseWaitCursor = false;

                        // The message lists the feeds that were checked, joined with commas.
                        string message = string.Format(global::galdaLio.Resources.PortfolioData.DataFeedsNotConnectedMessage,
                            global::calneVo.Extensions.StringListJoin(dataFeedNames.Keys.ToList(), ", "),
                            FXOptionEuropeanPutBarrierDoubleOut.GetUserEmail('\u0306', 876));

                        beeDialogs.ShowTaskError(global::galdaLio.Resources.PortfolioData.strategyListSpecialOtherErrorMessage, message, true, null);
                        return false;
                    }
                }

                strategy.StartRealTime();
                ScheduleDownload();

                // With overrideExistingFile the name may already be listed, and this check keeps
                // StrategyNames free of duplicates.
                if (!StrategyNames.Contains(fileName))
                {

                    StrategyNames.Add(fileName);
                }



                // AddOrUpdate replaces any context already stored under this file name.
                strategyContexts.AddOrUpdate(fileName, strategy, (key, oldValue) => strategy);

                // The watcher watches only this one file in its folder, so deleting or renaming it
                // raises OnFileChanged or OnFileRenamed.
                FileSystemWatcher fileWatcher = new FileSystemWatcher(Path.GetDirectoryName(fileName), Path.GetFileName(fileName));

                fileWatcher.Deleted += OnFileChanged;

                fileWatcher.Renamed += OnFileRenamed;


                fileWatcher.EnableRaisingEvents = true;

                CurrencyState.FileWatchers.AddOrUpdate(fileName, fileWatcher, (theKey, value) =>
                {
                    // A previous watcher for the same file is switched off and disposed before it
                    // is replaced, so two watchers never report on one file.
                    if (value != null && value != fileWatcher)
                    {
                        value.EnableRaisingEvents = false;
                        value.Dispose();
                    }
                    return fileWatcher;
                });
                CurrencyState.PendingParameters.Value = null;
                isLoaded = true;




                // StrategyAdded is raised only after the strategy is stored everywhere, so
                // handlers can look it up.
                CurrencyState.StrategyAdded?.Invoke(this, strategy);

                CurrencyState.RefreshTimer?.Change(250, ActiveRunCount);


            }
            catch (Exception ex)
            {
                // Any exception while loading is logged and reported as false, and it is not
                // rethrown.
                zalneBex.Logger.Iceberg.Error(ex);
                return false;

            }
            finally
            {
                Application.UseWaitCursor = false;
                // DoEvents lets the form repaint with the normal cursor once loading finishes.
                Application.DoEvents();
            }

            return true;
        }


        public bool AddMultipleStrategies(IList<string> fileNames, bool buildingPortfolioFile = false)
        {
            var loadScope = new StrategyLoadScope();
            loadScope.Owner = this;

            if (fileNames == null) return false;

            // While a portfolio file is being built, the names are only recorded and no strategy
            // is opened.
            if (buildingPortfolioFile) { StrategyNames.AddRange(fileNames); return true; }

            loadScope.FailureFlag = new ThreadSafeBool(false);
            loadScope.LoadedStrategyNames = new HashSet<string>();
            loadScope.LockObject = new object();

            Application.UseWaitCursor = true;

            // Each file is loaded through loadScope.LoadStrategy, which owns FailureFlag,
            // LoadedStrategyNames and LockObject.
            var addItemAction = new Action<string>(loadScope.LoadStrategy);

            ScheduleDownload();

            int allCount = 0;


            foreach (var item in fileNames)
            {

                try
                {

                    // An exception for one file is logged and the loop goes on with the next.
                    addItemAction(item);

                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }


                // The UI pumps messages after every fifth file: with 12 files, DoEvents runs after
                // the 5th and the 10th.
                if (++allCount % 5 == 0)
                    try
                    {

                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Iceberg.Error(ex);
                    }

            }

            Application.UseWaitCursor = false;


            if (loadScope.FailureFlag.Value)
            {
                // The dialog text joins the names gathered in LoadedStrategyNames; if that set is
                // empty, a generic message is shown instead.
                var failedFilesString = string.Join(",", loadScope.LoadedStrategyNames);

                if (string.IsNullOrEmpty(failedFilesString)) failedFilesString = global::galdaLio.Resources.PortfolioData.strategyListSpecialOtherErrorMessage;


                beeDialogs.ShowTaskError(global::galdaLio.Resources.PortfolioData.ProblemLoadingPortfolioFilesErrorTitle, failedFilesString, true, null);
            }
            else
            {
                CurrencyState.PendingParameters.Value = null;

                CurrencyState.RefreshTimer?.Change(250, ActiveRunCount);
            }


            // The result is true only when no load set FailureFlag.
            return !loadScope.FailureFlag.Value;
        }


        public void RemoveStrategy(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;

            FileSystemWatcher portfolioFileWatcher = null; StrategyContext portfolioFileStrategy = null; SuspendedStrategyData strategyData = null;

            try
            {
                // StrategyRemoving is raised before anything is torn down, so handlers still see
                // the strategy in place.
                StrategyRemoving?.Invoke(this, fileName);

                if (!CurrencyState.FileWatchers.TryRemove(fileName, out portfolioFileWatcher))
                    portfolioFileWatcher = null;

                if (portfolioFileWatcher != null)
                {
                    portfolioFileWatcher.Dispose();
                    portfolioFileWatcher = null;
                }

                ScheduleDownload();

                if (!strategyContexts.TryRemove(fileName, out portfolioFileStrategy))
                    portfolioFileStrategy = null;
            

                // The file is closed by name even if no context was stored for it.
                StrategiesManagement.CloseStrategyFile(fileName);

                if (portfolioFileStrategy != null)
                {
                    portfolioFileStrategy.OnDividendPayment -= HandleDividendPayment;
                }

                if (CurrencyState.SuspendedStrategies != null)
                {
                    CurrencyState.SuspendedStrategies.TryRemove(fileName, out strategyData);
                }

                StrategyNames.Remove(fileName);
                // There is no catch block, so an exception reaches the caller, but the finally
                // block still raises StrategyRemoved and restarts the timer.
                isLoaded = true;

                CurrencyState.PendingParameters.Value = null;
            }
            finally
            {
                StrategyRemoved?.Invoke(this, fileName);

                CurrencyState.RefreshTimer?.Change(250, ActiveRunCount);
            }

        }

        private void HandleDividendPayment(object sender, Underlying underlying, double dividend, double amount)
        {
            // The sender is passed on as a StrategyContext, or as null if it is another type.
            dividendPaymentHandler?.Invoke(this, sender as StrategyContext, underlying, dividend, amount);
        }

    }
}
