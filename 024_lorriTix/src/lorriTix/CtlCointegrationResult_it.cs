/*
 * Tears down a cointegration scanner control, builds a new one from a symbol-selection dialog, and
 * captures its state for saving a workspace. Dispose cancels the running calculation and waits up
 * to about ten seconds for the Calculating flag to clear. It then aborts any calculation threads
 * still registered and releases pairs, caches, columns and temporary directories.
 * CreateNewInstance needs an OK dialog result and at least two chart selections, builds a title
 * from the first selection, and starts the calculation before it returns the control.
 * GetWorkspaceData copies settings, per-pair alert state and feeds, plus each open spread view
 * whose pair belongs to this control, and returns null if anything throws.
 */
using App.Charting;
using calneVo;
using beeHistoricalData;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelling first lets the running calculation stop on its own, so the wait loop
                // below can end before the timeout.
                if (cancellation != null)
                    cancellation.Cancel();

                // Environment.TickCount counts milliseconds, and the unchecked int subtraction
                // below still gives the right elapsed time when the counter wraps.
                int beginTime = Environment.TickCount;

                // Wait last calculation to finish
                while (Calculating.Value)
                {
                    // Pumping messages while waiting lets queued UI messages run on this thread
                    // instead of being blocked for the whole wait.
                    Application.DoEvents();
                    Thread.Sleep(10);

                    // Past the timeout, for example begin 5000 and now 15001, elapsed is 10001 ms,
                    // so the remaining threads are stopped.
                    if (Environment.TickCount - beginTime > 10000)
                    {
                        // The calculation didn't finish in time, so we stop all calculation threads
                        object threadsToStop = null;
                        // The list is copied and emptied under the same lock that guards
                        // m_calculationThreads, and the aborts run on the copy outside that lock.
                        lock (m_calculationThreads)
                        {
                            threadsToStop = new List<Thread>(m_calculationThreads);
                            m_calculationThreads.Clear();
                        }

                        foreach (Thread thread in threadsToStop as List<Thread>)
                        {
                            if (thread != null)
                                thread.Abort();
                        }

                        (threadsToStop as List<Thread>).Clear();

                        // The loop is left even though Calculating may still be true, so the
                        // cleanup below is always reached.
                        break; // Leaving the while loop
                    }
                }

                // Stop timer
                if (m_timerAutoSizeColumns != null)
                {
                    m_timerAutoSizeColumns.Dispose();
                    m_timerAutoSizeColumns = null;
                }

                if (_filteredResults != null)
                {
                    // _filteredResults can be the same list as Pairs, and clearing it would empty
                    // Pairs before the pairs are unsubscribed and disposed below.
                    if (!object.ReferenceEquals(_filteredResults, Pairs))
                        _filteredResults.Clear();
                    _filteredResults = null;
                }

                if (Pairs != null)
                {
                    foreach (CointegrationPair cp in Pairs)
                    {
                        if (cp == null)
                            continue;

                        // Handlers are detached before Stop and Dispose, so events raised while a
                        // pair shuts down no longer reach this control.
                        cp.OnGetCalculationType -= this.OnGetCalculationType;
                        cp.OnRedraw -= OnPairRedraw;
                        cp.Stop();
                        cp.Dispose();
                    }

                    Pairs.Clear();
                    Pairs = null;
                }

                if (PairCache != null)
                {
                    PairCache.Clear();
                    PairCache = null;
                }

                if (ColumnHelper != null)
                {
                    ColumnHelper.Close();
                    ColumnHelper.Dispose();
                    ColumnHelper = null;
                }

                if (_MyColumns != null)
                {
                    _MyColumns.Clear();
                    _MyColumns = null;
                }

                if (filesToImport != null)
                {
                    filesToImport.Clear();
                    filesToImport = null;
                }

                if (symbols != null)
                {
                    symbols.Clear();
                    symbols = null;
                }

                if (directoriesToRemove != null)
                {
                    foreach (string directory in directoriesToRemove)
                    {
                        // Deletes recursively. A directory that is gone or cannot be removed is
                        // skipped, so the cleanup after it is still reached.
                        try
                        {
                            System.IO.Directory.Delete(directory, true);
                        }
                        catch (IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                    // The list is cleared even when some deletions failed, so those directories
                    // are not retried on this instance.
                    directoriesToRemove.Clear();
                    directoriesToRemove = null;
                }

                // The shared chart feed subscribers are disposed only while CalculateCounter is
                // zero or below.
                if (CalculateCounter.Value <= 0)
                    ChartFeedSubscriber.DisposeAll();

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            // Clean up any resources being used.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns null if the dialog is cancelled, if the selections are not a list with at least
        /// two entries, or if any step throws.
        /// </summary>
        public static ctlCointegrationResult CreateNewInstance()
        {
            try
            {
                using (MainRibbonForm frmSymbols = new MainRibbonForm(brameDorFolders.symbolsFolder, brameDorFolders.exportedFolder))
                {
                    if (frmSymbols.ShowDialog() != DialogResult.OK)
                        return null;

                    object selData = frmSymbols.GetChartSelections();

                    if (!(selData is List<ChartSelection>))
                        return null;

                    // A single selection cannot form a pair, so the scanner needs at least two.
                    if ((selData as List<ChartSelection>).Count < 2)
                        return null;

                    // Arguable whether we should put the following 'bool' in the symbols form, but it's a matter of 1line pass param over
                    bool useSeries1BidAsk = frmSymbols.ShouldNotify();

                    ChartSelection firstSelection = (selData as List<ChartSelection>)[0];
                    // Trim makes a whitespace-only result empty, which sends the title to the
                    // error text below.
                    string description = string.Format(Resources.Forms.MainForm.Scanner.GetTitleText(), frmSymbols.Caption, Resources.Classes.AssetInternalPosition.GetPeriodicityName(firstSelection.Periodicity, firstSelection.Interval)).Trim();

                    string title = string.Empty;
                    if (!string.IsNullOrEmpty(description))
                    {
                        title = string.Format(Resources.Forms.MainForm.Scanner.GetLabelText(), description);
                    }
                    else
                    {
                        title = Resources.Forms.MainForm.Scanner.GetErrorText();
                    }

                    // filesToImport and Title are set on the new control before Calculate, so both
                    // are in place when the calculation starts.
                    ctlCointegrationResult newScanner = new ctlCointegrationResult(-1.0, AUTOSIZE_COLUMNS_DELAY, 400);
                    newScanner.Dock = DockStyle.Fill;
                    newScanner.filesToImport = frmSymbols.SymbolNames;
                    newScanner.Title = title;

                    newScanner.Calculate(selData as List<ChartSelection>, null, useSeries1BidAsk);

                    return newScanner;
                }
            }
            catch (Exception e)
            {
                // The exception is logged, and a message with one type name replaced by a resource
                // string is shown to the user instead of being rethrown.
                zalneBex.Logger.Overspread.Error(e);

                string message = frmSpreadGridView.GetExceptionMessage(e, -1);
                message = message.Replace(typeof(SpreadViewTemplate).ToString(), Resources.Classes.Filters.DecodeString(3, 'Ê', 1780461329, 12));

                beeUI.beeDialogs.ShowTaskMessage(Resources.Controls.ctlCointegrationResult.GetTextT(), message, true, null);

                return null;
            }
        }

        /// <summary>
        /// Errors are logged and give null, so callers must handle a missing snapshot.
        /// </summary>
        public virtual OverspreadScannerData GetWorkspaceData()
        {
            OverspreadScannerData ospdata = null;

            try
            {
                ospdata = new OverspreadScannerData()
                    {
                        ID = ID,
                        columnLayout = GetColumnLayout(),
                        MinCointegrationValue = MinCointegrationValue,
                        ScorePeriods = ScorePeriods,
                        StatisticalPeriods = StatisticalPeriods,
                        symbols = symbols,
                        Title = Title,
                        isMonitor = false,
                        filters = m_filters,
                        alertsEnabled = false
                    };

                // The lists are emptied after the initializer, so only entries added below are
                // saved.
                ospdata.pairsList.Clear();
                ospdata.activeAlerts.Clear();
                ospdata.alertsSettings.Clear();
                if (Pairs != null)
                {
                    foreach (var p in Pairs)
                    {
                        if (p == null)
                            continue;

                        // A pair without AssetsActions is skipped entirely, so it contributes no
                        // alert state and none of its data feeds.
                        if (p.AssetsActions == null)
                            continue;

                        var pairID = p.PairID;
                        if (p.AssetsActions.Active)
                        {
                            ospdata.activeAlerts.Add(pairID);
                        }

                        // Add the data for the alert actions even if not active since the panel might be opened
                        // (loading the saved ospdata)
                        ospdata.alertsSettings.Add(pairID, p.AssetsActions.Data);

                        // Each asset side that has a symbol adds its own data feed, so a pair can
                        // add none, one or two feeds.
                        if (p.AssetASymbol != null)
                            ospdata.DataFeeds.Add(p.AssetASymbol.DataFeed);

                        if (p.AssetBSymbol != null)
                            ospdata.DataFeeds.Add(p.AssetBSymbol.DataFeed);
                    }
                }

                //
                // Charts
                //
                foreach (ctlSpreadViewControl view in ctlSpreadViewControl.instances)
                {
                    if (view == null)
                        continue;

                    if (view.Pair == null)
                        continue;

                    // ctlSpreadViewControl.instances is static and holds views from every scanner,
                    // so only views whose pair's Parent is this control are saved.
                    if (view.Pair.Parent != this)
                        continue;

                    if (view.Pair.AssetA == null)
                        continue;

                    if (view.Pair.Actions == null)
                        continue;

                    if (view.Pair.AssetsActions == null)
                        continue;

                    // The view's own ID, title, template and type are saved with the scanner's
                    // shared thresholds and periods, plus the pair's two weights.
                    var viewdata = new OverspreadViewData()
                    {
                        ID = view.ID,
                        MinCointegrationValue = MinCointegrationValue,
                        ScorePeriods = ScorePeriods,
                        StatisticalPeriods = StatisticalPeriods,
                        symbol0 = view.Pair.AssetA.selection,
                        symbol1 = view.Pair.Actions.selection,
                        template = view.Template,
                        Title = view.Title,
                        type = view.ViewType,
                        Weight0 = view.Pair.Serie0Ratio,
                        Weight1 = view.Pair.Serie1Ratio,
                        assetActions = null,    // Null since we are saving assetActionsData in the pair, see below for pair.AssetsActions.Data
                        assetActionsData = view.Pair.AssetsActions.Data
                    };

                    ospdata.charts.Add(viewdata);
                }
            }
            catch (Exception e)
            {
                // Any failure drops the partly filled snapshot instead of returning incomplete
                // data.
                zalneBex.Logger.Overspread.Error(e);
                ospdata = null;
            }

            return ospdata;
        }
    }
}
