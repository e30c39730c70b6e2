/*
 * Loads a scanner file the user picks, checks that its data feeds are connected, rebuilds a
 * monitor or a result control from it and starts a calculation; a monitor can also be written to a
 * file and given a new caption. ResolveResultControl is the shared step: monitor data goes to a
 * monitor found or created by periodicity and interval, and other data becomes a new result docked
 * into the container whose id matches SessionId, or into a new dock container. Every rebuilt
 * control gets RefreshAlertBindings as its calculate-complete handler, which applies the stored
 * alert settings once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using calneVo;
using lorriTix;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region Cointegration scanner

        private void InitializeScannerData()
        {
            string fileName = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(
                RibbonStockScanner.CombineText<object, string>(PowerSavingsPanel.DecodeString(25443557, 12, 11, 7), RibbonOverSpreadWatchlist.GetScannerFilesText(), 'Ʈ', 417),
                brameDorFolders.overspreadFolder,
                brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014589, null, 6, 8), 832, '͒');
            // An empty name means the open dialog was cancelled, so nothing is loaded.
            if (RibbonIcebergStrategyPlanning.IsEmpty<string>(fileName, 'ɽ', 'ȫ')) return;

            object data;
            Exception error = null;
            // Any exception while loading leaves data null, so a broken file takes the same error
            // path as a file that is not OverspreadScannerData.
            try
            {
                data = WatchlistSettingsPanel.LoadOverspreadData<string>(fileName, true, ref error, 435, 453);
            }
            catch
            {
                data = null;
            }

            OverspreadScannerData od = data as OverspreadScannerData;
            if (od == null || od.DataFeeds == null)
            {
                ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(RibbonOverSpreadWatchlist.GetLoadErrorTitle(), RibbonOverSpreadWatchlist.GetLoadErrorMessage(), false, null, 691, 711);
                return;
            }

            // Every feed named in the file must be connected; otherwise the error lists those
            // feeds joined into one string and nothing is built.
            if (!DataFeed.DataManager.CheckAllDataFeedsConnected(od.DataFeeds))
            {
                object message = RibbonIcebergStrategyHedgingSettings.FormatMessage<string, object, object>(
                    brameDor.Resources.Forms.Common.GetFeedsNotConnectedFormat(),
                    string.Join(PowerSavingsPanel.DecodeString(25442658, 13, 10, 5), od.DataFeeds),
                    RibbonIcebergStrategy3DAnalysis.GetStatusText('B', 'P'), 'σ', 950);
                ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(brameDor.Resources.Forms.Common.GetConnectionErrorTitle(), message as string, true, null, 964, 944);
                return;
            }

            // A null result means monitor data with no usable first pair, or no monitor could be
            // obtained; no calculation is started then.
            ctlCointegrationResult result = ResolveResultControl(od);
            if (result == null) return;

            // The symbols passed here were set by ResolveResultControl, through LoadSymbols for a
            // monitor or by direct assignment for a plain result.
            result.Calculate(result.symbols, od, false);
            // The monitor refresh is queued with a 500 delay on DelayedActions rather than run
            // now, after the calculation has been started.
            DelayedActions.AddAction(500, new Action(RefreshMonitorOnUiThread));
        }

        /// <summary>
        /// Despite its name, this asks for a save path, writes the monitor's scanner data to that
        /// file and then recaptions the monitor; a null monitor or a cancelled dialog does nothing.
        /// </summary>
        private static void RestoreMonitorState(ctlCointegrationMonitor p)
        {
            if (p == null) return;

            string fileName = RibbonIcebergStrategyFinderResults.ShowSaveDialog<string, string, string>(
                RibbonStockScanner.CombineText<object, string>(PowerSavingsPanel.DecodeString(25443554, 9, 1, 0), RibbonOverSpreadWatchlist.GetScannerFilesText(), 'ê', 229),
                brameDorFolders.overspreadFolder,
                brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014590, null, 5, 12), 330, 264);
            if (RibbonIcebergStrategyPlanning.IsEmpty<string>(fileName, 'ĸ', 'Ů')) return;

            OverspreadScannerData data = RibbonHelp.GetScannerData<ctlCointegrationResult>(p, 100, 32) as OverspreadScannerData;
            if (data == null) return;

            // Charts are removed from the data before writing, so the saved file carries none, and
            // the title is taken from the chosen file name.
            data.charts.Clear();
            data.Title = frmOldFileFormatNotification.GetFileTitle<string>(fileName, 874, 850);
            // If saving fails the method stops, so the caption is only changed after a successful
            // write.
            if (!IcebergSettingsPanel.SaveScannerToFile<OverspreadScannerData, string>(data, fileName, 857, '͗')) return;

            // With no pairs the file is still saved, but there is no periodicity to build a
            // caption from.
            if (data.pairsList == null || data.pairsList.Count < 1) return;

            ChartSelection selection = data.pairsList[0].Item1;
            if (ctlSidebarAlerts.AreEqual<ChartSelection, ChartSelection>(selection, null, 473, 488)) return;

            // The caption combines the saved title with the periodicity title of the first pair's
            // chart selection.
            string title = string.Format(RibbonOverSpreadScanner.GetMonitorTitleFormat(), data.Title, ChartSelection.GetPeriodicityTitle(selection.Periodicity, selection.Interval));

            // The method is static, so the owning MainRibbonForm is looked up from the control; if
            // none is found the caption stays as it was.
            MainRibbonForm owner = FindOwnerForm(p) as MainRibbonForm;
            if (owner != null)
                owner.SetItemTextOnUi(p, title);
        }

        /// <summary>
        /// Opens a cointegration result and fills it with values.
        /// </summary>
        internal ctlCointegrationResult ResolveResultControl(OverspreadScannerData p)
        {
            if (p == null) return null;

            // Monitor data is loaded into a monitor control instead of creating a new result; it
            // needs a first pair with a non-null chart selection to choose the monitor.
            if (p.isMonitor)
            {
                if (p.pairsList.Count < 1) return null;

                ChartSelection selection = p.pairsList[0].Item1;
                if (ctlSidebarAlerts.AreEqual<ChartSelection, ChartSelection>(selection, null, 732, 749)) return null;

                // The cast yields null if the control found or created is not a
                // ctlCointegrationMonitor, and the caller then skips the calculation.
                ctlCointegrationMonitor monitor = FindOrCreateMonitor(selection.Periodicity, selection.Interval, p.Title) as ctlCointegrationMonitor;
                if (monitor == null) return null;

                ctlCointegrationResult monitorResult = monitor;
                frmAbout.ApplyFilters<ctlCointegrationResult, Filters>(monitor, p.filters, false, 'Ψ', 'Ί');
                monitorResult.ID = p.ID;
                monitorResult.SetColumnLayout(p.columnLayout);
                CtlSettingsSpeech.SetWindowCaption<string, ctlCointegrationResult>(monitor, p.Title, 578, 'Ɉ');
                // Symbols are loaded before the pairs, and the alert settings are stored so
                // RefreshAlertBindings can apply them after the first calculation.
                monitor.LoadSymbols(p.symbols);
                monitorResult.AlertsSettings = p.alertsSettings;
                monitor.LoadPairs(p.pairsList);
                LanguageSelectorControl.BindCalculateCompleteHandler<ctlCointegrationResult, ctlCointegrationResult.OnCalculateCompleteDelegate>(monitor, new ctlCointegrationResult.OnCalculateCompleteDelegate(RefreshAlertBindings), 'Ċ', 'ĕ');
                return monitor;
            }

            // A plain result is built from the minimum cointegration value and the statistical and
            // score periods stored in the file.
            ctlCointegrationResult cr = new ctlCointegrationResult(p.MinCointegrationValue, p.StatisticalPeriods, p.ScorePeriods);
            RibbonIcebergStrategyComparison.SetDock<Control>(cr, DockStyle.Fill, 'ϛ', 897);

            WireResultEvents(cr);
            frmAbout.ApplyFilters<ctlCointegrationResult, Filters>(cr, p.filters, false, '̖', '̴');
            cr.ID = p.ID;
            cr.symbols = p.symbols;
            cr.SetColumnLayout(p.columnLayout);
            CtlSettingsSpeech.SetWindowCaption<string, ctlCointegrationResult>(cr, p.Title, 761, '˳');
            cr.AlertsSettings = p.alertsSettings;
            LanguageSelectorControl.BindCalculateCompleteHandler<ctlCointegrationResult, ctlCointegrationResult.OnCalculateCompleteDelegate>(cr, new ctlCointegrationResult.OnCalculateCompleteDelegate(RefreshAlertBindings), '̵', '̪');

            // The first dock container whose id equals SessionId receives the control and takes
            // its title; the search stops there.
            foreach (DockContainerItem cItem in LoadDockContainers())
            {
                if (cItem == null) continue;

                beeDockContainerItem dockItem = cItem as beeDockContainerItem;
                if (dockItem == null) continue;

                if (!frmCalcoliRapidiCommissioni.AreEqualIds(FormGlobalLayout.GetContainerId<beeDockContainerItem>(dockItem, 'ψ', 960), SessionId, 246, 239))
                    continue;

                AttachControlToContainer(cr, dockItem);
                cItem.Text = cr.Title;
                return cr;
            }

            // When no container matches, a new OverSpread dock container is created under the
            // result's ID.
            CreateDockContainer(cr, cr.Title, ChartDisplayMode.OverSpread, cr.ID);
            return cr;
        }

        /// <summary>
        /// recreates alert notification blocks
        /// </summary>
        private void RefreshAlertBindings(ctlCointegrationResult p)
        {
            // The context holds this form and the result so the delayed UI-thread work can reach
            // both.
            AlertContext context = new AlertContext();
            context.OwnerForm = this;
            context.Result = p;
            if (context.Result == null) return;

            // The handler unbinds itself first, so the alert settings are applied after the first
            // completed calculation only.
            ctlSidebarAlerts.UnbindCalculateCompleteHandler<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(context.Result, new ctlCointegrationResult.OnCalculateCompleteDelegate(RefreshAlertBindings), '̛', 832);
            if (context.Result.AlertsSettings == null) return;

            // Each entry maps a pair key to its alert actions; entries with null actions and keys
            // that match no cointegration pair are skipped.
            foreach (KeyValuePair<string, AssetsActionsData> item in context.Result.AlertsSettings)
            {
                if (item.Value == null)
                    continue;

                object toSymbol = WatchlistSettingsPanel.FindCointegrationPair<string, ctlCointegrationResult>(context.Result, item.Key, 692, 646);
                if (toSymbol is CointegrationPair)
                    RibbonIcebergOptionsEvaluator2D.ApplyAlertsSettings<AssetsActionsData, AssetsActionsData>(
                        frmConnectDataFeed.GetActionsData<AssetsActionsClass>(chartStrategy.GetAssetsActions<CointegrationPair>((CointegrationPair)toSymbol, 'Ĩ', 'į'), 766, 714),
                        item.Value, 72, 25);
            }

            // Clearing the settings means a later binding or calculation finds nothing left to
            // apply.
            context.Result.AlertsSettings = null;
            // The UI-thread work from the context is queued with the same 500 delay used after
            // loading.
            DelayedActions.AddAction(500, new Action(context.RunOnUiThread));
        }
        #endregion
    }
}
