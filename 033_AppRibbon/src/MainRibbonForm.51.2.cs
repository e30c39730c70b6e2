/*
 * Loads saved spread-scanner data into cointegration views hosted in this ribbon form, and keeps
 * the hosting dock item's or monitor's label in step with that data. OpenRibbonPage reads a file,
 * rejects data that cannot be loaded or whose data feeds are not all connected, and passes the
 * rest to EnsureResultControl. EnsureResultControl either configures a monitor chosen by
 * periodicity, interval and title, or builds a new result control and places it in a dock item.
 * Both paths attach OnCalculateComplete, which detaches itself, applies the stored alert settings
 * once, and then clears them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Nevron.UI.WinForm.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal MainRibbonForm.ChartPanel3 ChartTab;

        internal MainRibbonForm.ChartPanel4 HomeTab;

        internal MainRibbonForm.AlertsPanel3 AlertsPanel;

        internal MainRibbonForm.OptionsPanel2 OptionsPanel;

        internal MainRibbonForm.AlertsPanel2 ChartPanel;

        private MainRibbonForm.SettingsPanel settingsPanel;

        internal MainRibbonForm.StatusPanel2 statusPanel2;

        internal MainRibbonForm.AlertSettings AlertConfig;

        internal MainRibbonForm.ButtonSave ContainerHost;

        private static string DefaultTitle;

        internal MainRibbonForm.ActivePanelSlot ActivePanel;

        internal MainRibbonForm.AlertControls AlertPanel;

        internal MainRibbonForm.NewsPanel CurrentState;

        internal MainRibbonForm.AccountTabSection WatchlistPanel;

        internal MainRibbonForm.AccountPanel statusBar;

        private bool isLoaded2;

        private DockContainerItem dockItem;

        private long lastUpdateTicks;

        private NCalculatorDropDown calculatorDropDown;

        private ComboItem selectedComboItem;

        private ComboItem secondComboItem;

        private ChartTimers.BarManagerHost ribbonControl;

        /// <summary>
        /// Runs in a fixed order: get the path, load the data, check the feeds, get the control,
        /// start calculation, then schedule a refresh. Any failed step ends the method before
        /// calculation starts.
        /// </summary>
        private void OpenRibbonPage()
        {
            string fileName = brameDor.frmCalcoliRapidi.ႷႭ<string, string, string>(RibbonOverSpreadView.Ⴓ<string, object>(ResourceLookup.ႷႥ('J', 144714146, null, 0), RibbonOverSpreadWatchlist.ႰႷ(), 476, 'ƹ'), brameDorFolders.overspreadFolder, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 12, 0), 'û', '²') as string;
            // A missing or empty path returns quietly, with no error form shown.
            if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 405, 'ǔ'))
            {
                return;
            }

            object loaded;
            Exception loadError = null;
            // A loader exception is swallowed and leaves loaded null, so it reaches the same error
            // form as data of the wrong type. loadError is passed by ref but is never read here.
            try
            {
                loaded = RibbonIcebergStrategyVolatilitySkew.ႳႭ<string>(fileName, true, ref loadError, 859, 798);
            }
            catch
            {
                loaded = null;
            }

            OverspreadScannerData data = loaded as OverspreadScannerData;
            // Data with no DataFeeds list is rejected, because the connection check below needs
            // that list.
            if (data == null || data.DataFeeds == null)
            {
                global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(RibbonOverSpreadWatchlist.ႭႼ(), RibbonOverSpreadWatchlist.ႭႷ(), false, null, 'D', 95);
                return;
            }

            // Every listed feed must be connected. Otherwise the feed names are joined into one
            // message, so the user sees which feeds the file depends on.
            if (!DataManager.CheckAllDataFeedsConnected(data.DataFeeds))
            {
                string message = SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.Forms.Common.ႼႣ(), string.Join(RibbonIcebergPortfolio.Ⴐ(45597029, null, 2), (IEnumerable<string>)data.DataFeeds), RibbonIcebergStrategyFinderResults.Ⴀ(331, 292), 'ʩ', 711) as string;
                global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(brameDor.Resources.Forms.Common.ႼႠ(), message, true, null, 'ʙ', 642);
                return;
            }

            // A null result can come from null data, or from monitor data with no usable first
            // pair.
            ctlCointegrationResult result = EnsureResultControl(data);
            if (result == null)
            {
                return;
            }

            // For a new control, result.symbols was copied from data.symbols during setup. For a
            // monitor, the symbols came from LoadSymbols.
            result.Calculate(result.symbols, data, false);
            // The refresh is queued 500 ms later rather than run inline, so it happens after this
            // call returns.
            DelayedActions.AddAction(500, new Action(RefreshSpreadView));
        }

        /// <summary>
        /// Static, so it works only through the monitor and the form that owns it. Each missing
        /// piece (path, data, first pair, owner) ends it without changing the label.
        /// </summary>
        private static void ApplyMonitorTitle(ctlCointegrationMonitor monitor)
        {
            if (monitor == null)
            {
                return;
            }

            string fileName = brameDor.Properties.Resources.Ⴀ<string, string, string>(RibbonOverSpreadView.Ⴓ<string, object>(ResourceLookup.ႷႥ('ó', 144714147, null, 1), RibbonOverSpreadWatchlist.ႰႷ(), 172, 'É'), brameDorFolders.overspreadFolder, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112270, 9, 3), 958, 1009) as string;
            if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 386, 'ǃ'))
            {
                return;
            }

            OverspreadScannerData data = ResourceLookup.ႥႤ<ctlCointegrationResult>(monitor, 86, 24) as OverspreadScannerData;
            if (data == null)
            {
                return;
            }

            // Charts are cleared, and the title is taken from the file name, before the data and
            // path go to the helper below. Both changes stay on the data even if that helper
            // returns false.
            data.charts.Clear();
            data.Title = global::App.Ribbon.SettingsPanel.GetStrategyName<string>(fileName, 605, 548);
            if (!RibbonNewsReader.ႷႰ<OverspreadScannerData, string>(data, fileName, '\u008F', 176))
            {
                return;
            }

            if (data.pairsList == null || data.pairsList.Count < 1)
            {
                return;
            }

            // Only the first pair's Item1 is read. It supplies the periodicity and interval that
            // appear in the label.
            ChartSelection selection = data.pairsList[0].Item1 as ChartSelection;
            if (TextBuilder.ႠႣ<ChartSelection, ChartSelection>(selection, null, 769, 814))
            {
                return;
            }

            // The label combines the data title with a periodicity description. For example, a
            // "Pairs" title with a daily selection gives the title plus that daily text, in the
            // resource format.
            string title = string.Format(RibbonOverSpreadScanner.ႷႷႠ(), data.Title, ChartSelection.GetPeriodicityTitle(selection.Periodicity, selection.Interval));
            MainRibbonForm owner = (MainRibbonForm)FindOwnerForm(monitor);
            if (owner == null)
            {
                return;
            }

            owner.SetItemLabel(monitor, title);
        }

        /// <summary>
        /// Returns null for null data. Otherwise it returns a control that already has its
        /// completion handler attached, so the caller can start Calculate right away.
        /// </summary>
        internal ctlCointegrationResult EnsureResultControl(OverspreadScannerData data)
        {
            if (data == null)
            {
                return null;
            }

            // In monitor mode the control is looked up or created by period, interval and title,
            // rather than built here. A pairs list that is present but empty yields null.
            if (data.isMonitor)
            {
                if (data.pairsList.Count < 1)
                {
                    return null;
                }

                ChartSelection selection = data.pairsList[0].Item1 as ChartSelection;
                if (TextBuilder.ႠႣ<ChartSelection, ChartSelection>(selection, null, 492, 451))
                {
                    return null;
                }

                ctlCointegrationMonitor monitor = GetOrCreateMonitorByPeriod(selection.Periodicity, selection.Interval, data.Title) as ctlCointegrationMonitor;
                if (monitor == null)
                {
                    return null;
                }

                // Filters, ID, layout and title are set before symbols and pairs are loaded. Alert
                // settings are stored for OnCalculateComplete to apply later.
                RibbonChart_it.SetCointegrationFilters<ctlCointegrationResult, lorriTix.Filters>(monitor, data.filters, false, 'Ɋ', 'Ț');
                ((ctlCointegrationResult)monitor).ID = data.ID;
                ((ctlCointegrationResult)monitor).SetColumnLayout(data.columnLayout);
                RibbonIcebergVolatilityFinder_it.SetCointegrationTitle<string, ctlCointegrationResult>(monitor, data.Title, 833, 850);
                monitor.LoadSymbols(data.symbols);
                ((ctlCointegrationResult)monitor).AlertsSettings = data.alertsSettings;
                monitor.LoadPairs(data.pairsList);
                // The handler removes itself on completion, so each call here covers one
                // calculation.
                StartupForm.AttachCalculateHandler<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(monitor, new ctlCointegrationResult.OnCalculateCompleteDelegate(OnCalculateComplete), 649, 747);
                return monitor;
            }

            // The new control is built from the minimum cointegration value and the two period
            // counts in the data.
            ctlCointegrationResult result = new ctlCointegrationResult(data.MinCointegrationValue, data.StatisticalPeriods, data.ScorePeriods);
            brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<Control>(result, DockStyle.Fill, 33, 29);
            WireResultEvents(result);
            RibbonChart_it.SetCointegrationFilters<ctlCointegrationResult, lorriTix.Filters>(result, data.filters, false, '\u0081', 'Ñ');
            result.ID = data.ID;
            result.symbols = data.symbols;
            result.SetColumnLayout(data.columnLayout);
            RibbonIcebergVolatilityFinder_it.SetCointegrationTitle<string, ctlCointegrationResult>(result, data.Title, 18, 1);
            result.AlertsSettings = data.alertsSettings;
            StartupForm.AttachCalculateHandler<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(result, new ctlCointegrationResult.OnCalculateCompleteDelegate(OnCalculateComplete), 627, 529);

            // The first beeDockContainerItem whose key matches this form's id takes the control
            // and shows its title. Items of other types are skipped.
            foreach (DockContainerItem item in GetDockItems())
            {
                beeDockContainerItem dockContainer = item as beeDockContainerItem;
                if (dockContainer == null)
                {
                    continue;
                }

                if (SoundSettingsControl.ႣႷ(RibbonIcebergIVCompare.ႥႷ<beeDockContainerItem>(dockContainer, 345, 370), GetFormId(), 734, 752))
                {
                    SetDockContent(result, dockContainer);
                    item.Text = result.Title;
                    return result;
                }
            }

            // No matching dock item was found, so a new one is created under the control's own ID
            // and title.
            CreateDockItem(result, result.Title, (ViewMode)6, result.ID);
            return result;
        }

        /// <summary>
        /// Detaches itself first, so any later completion does not apply the same alerts again.
        /// </summary>
        private void OnCalculateComplete(ctlCointegrationResult result)
        {
            UiInvokeHelper helper = new UiInvokeHelper();
            helper.Owner = this;
            helper.CointegrationView = result;
            if (helper.CointegrationView == null)
            {
                return;
            }

            RibbonIcebergVolatilityFinder_it.RemoveCalculateCompleteHandler<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(helper.CointegrationView, new ctlCointegrationResult.OnCalculateCompleteDelegate(OnCalculateComplete), 598, 556);
            if (helper.CointegrationView.AlertsSettings == null)
            {
                return;
            }

            // Each key names a pair. Null settings and keys with no matching pair are skipped
            // without error.
            foreach (KeyValuePair<string, AssetsActionsData> entry in helper.CointegrationView.AlertsSettings)
            {
                if (entry.Value == null)
                {
                    continue;
                }

                CointegrationPair pair = RibbonIcebergStrategyVolatilityRealTimeImplied.Ⴍ<string, ctlCointegrationResult>(helper.CointegrationView, entry.Key, 719, '˗') as CointegrationPair;
                if (pair == null)
                {
                    continue;
                }

                // The stored settings for each matched pair go to that pair's asset-actions data
                // through the helper call.
                RibbonNew.ႠႤ<AssetsActionsData, AssetsActionsData>(StringResources.GetAssetsData<AssetsActionsClass>(brameDor.Resources.UserControls.Sidebar.chartBacktest.ႳႷ<CointegrationPair>(pair, 528, 552), 960, 982), entry.Value, 70, 71);
            }

            // Clearing the settings after the loop means a later attach of this handler finds
            // nothing to apply.
            helper.CointegrationView.AlertsSettings = null;
            // The follow-up work is queued 500 ms later through the helper, which holds both this
            // form and the view.
            DelayedActions.AddAction(500, new Action(helper.RunOnUiThread));
        }
    }
}
