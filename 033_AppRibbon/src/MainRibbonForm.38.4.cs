/*
 * Loads and saves cointegration scanner setups for the main ribbon form. Loading takes a file from
 * an open dialog, deserializes it, stops if its data feeds are not all connected, then builds
 * either a monitor or a docked result control and starts its calculation. Alert settings read from
 * the file wait on the control until its first calculation completes; ResetAlertSettings then
 * copies them into the pair modules and clears them. Saving takes a monitor's current scanner
 * data, names it after the chosen file, and writes the title and periodicity of the first pair
 * into the monitor's dock item text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using calneVo;
using TradingRoom;
using beeSettings;
using DevComponents.DotNetBar;
using lorriTix;
using IxroLio.Chart;
using Nevron.UI;
using IxroLio.Portfolio;
using IB;
using DataFeed;
using galdaLio;
using Integration;
using IxroLio.Volatility;
using IxroLio.Chain;
using beeAnalyzer;
using IxroLio.Strategy;
using IxroLio;
using beeTheoreticalsUI.forms;
using beeUI;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Cointegration

        private void ApplyScannerSelection()
        {
            string fileName;
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = RibbonOverSpreadWatchlist.FileDialogTitle;
                dialog.InitialDirectory = brameDorFolders.overspreadFolder;
                dialog.Filter = "";
                // Passing this as owner keeps the dialog modal to the ribbon form; cancelling
                // leaves fileName null, which ends the method below.
                fileName = dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }

            if (string.IsNullOrEmpty(fileName)) return;

            OverspreadScannerData data;
            try
            {
                Exception error = null;
                // Exceptions from deserialization, and a result that is not OverspreadScannerData,
                // both end up as null and get the same invalid-file message.
                data = Serializer.Deserialize(fileName, true, ref error) as OverspreadScannerData;
            }
            catch
            {
                data = null;
            }

            if (data == null)
            {
                MessageBox.Show(RibbonOverSpreadWatchlist.InvalidFileMessage, RibbonOverSpreadWatchlist.InvalidFileCaption);
                return;
            }

            // Files with no DataFeeds list skip this check; the warning appends the feed names
            // with no separator between them.
            if (data.DataFeeds != null && !DataFeed.DataManager.CheckAllDataFeedsConnected(data.DataFeeds))
            {
                string message = string.Concat(brameDor.Resources.Forms.Common.DataFeedsNotConnected, string.Join("", data.DataFeeds));
                MessageBox.Show(message, brameDor.Resources.Forms.Common.Warning);
                return;
            }

            lorriTix.ctlCointegrationResult ctlCointegration;
            // Monitor files give a monitor, other files a new result control; null means nothing
            // was created and no calculation runs.
            ctlCointegration = CreateResultControl(data);
            if (ctlCointegration == null) return;

            ctlCointegration.Calculate(ctlCointegration.symbols, data, false);

            DelayedActions.AddAction(500, RefreshSelectedResult);
        }

        private static void RefreshMonitorCharts(ctlCointegrationMonitor monitor)
        {
            if (monitor == null)
                return;

            string fileName;
            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = RibbonOverSpreadWatchlist.FileDialogTitle;
                dialog.InitialDirectory = brameDorFolders.overspreadFolder;
                dialog.Filter = "";
                fileName = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }

            if (string.IsNullOrEmpty(fileName))
                return;

            OverspreadScannerData data = monitor.GetScannerData();
            if (data == null)
                return;

            // Charts are cleared before serializing, so the saved file carries no chart entries,
            // and the title takes the file name without its extension.
            data.charts.Clear();
            data.Title = Path.GetFileNameWithoutExtension(fileName);

            // A failed write stops here, so the dock text is changed only after the file has been
            // saved.
            if (!Serializer.Serialize(data, fileName))
                return;

            if (data.pairsList == null || data.pairsList.Count < 1)
                return;

            var chartSelection = data.pairsList[0].Item1 as DataFeed.ChartSelection;
            if (chartSelection == null)
                return;

            // Only the first pair's selection is used; for example, title "Pairs" gives "Pairs - "
            // followed by the periodicity title for that periodicity and interval.
            string status = string.Format("{0} - {1}", data.Title, DataFeed.ChartSelection.GetPeriodicityTitle(
                chartSelection.Periodicity, chartSelection.Interval));

            // The method is static, so the owning form is looked up from the monitor to update its
            // item text.
            var form = FindOwnerForm(monitor) as MainRibbonForm;
            if (form == null)
                return;

            form.ApplyItemText(monitor, status);
        }

        internal ctlCointegrationResult CreateResultControl(OverspreadScannerData p)
        {
            if (p == null)
                return null;

            if (p.isMonitor)
            {
                if (p.pairsList.Count < 1)
                    return null;

                // This is a direct cast, unlike the as-cast used when saving, so a first item of
                // another type throws rather than returning null.
                var chartSelection = (DataFeed.ChartSelection)p.pairsList[0].Item1;

                if (chartSelection == null)
                    return null;

                // The monitor is matched or created by periodicity, interval and title, then
                // loaded with the file's filters, layout, symbols and pairs.
                var monitor = FindOrCreateMonitor(chartSelection.Periodicity, chartSelection.Interval, p.Title);
                if (monitor == null)
                    return null;

                monitor.SetFilters(p.filters, false);

                monitor.ID = p.ID;
                monitor.SetColumnLayout(p.columnLayout);
                monitor.status = p.Title;

                monitor.LoadSymbols(p.symbols);
                monitor.AlertsSettings = p.alertsSettings;

                monitor.LoadPairs(p.pairsList);
                // The handler is attached after AlertsSettings is set, so the settings survive
                // until the first calculation ends.
                monitor.OnCalculateCompleted += ResetAlertSettings;
                return monitor;
            }

            var cointegration = new ctlCointegrationResult(p.MinCointegrationValue, p.StatisticalPeriods, p.ScorePeriods);
            cointegration.Dock = DockStyle.Fill;

            BindResultEvents(cointegration);
            cointegration.SetFilters(p.filters, false);

            cointegration.ID = p.ID;
            cointegration.symbols = p.symbols;
            cointegration.SetColumnLayout(p.columnLayout);
            cointegration.status = p.Title;

            cointegration.AlertsSettings = p.alertsSettings;

            cointegration.OnCalculateCompleted += ResetAlertSettings;

            // The first dock container whose SessionId equals the current session takes the
            // control and the control's title; otherwise a new document dock item is created with
            // the control's ID.
            foreach (DockContainerItem item in LoadDockContainers())
            {
                var dockItem = item as beeDockContainerItem;
                if (dockItem != null && dockItem.SessionId == GetSessionId())
                {
                    AttachControlToItem(cointegration, dockItem);
                    item.Text = cointegration.Title;
                    return cointegration;
                }
            }

            CreateDockItem(cointegration, cointegration.Title, DockSide.Document, cointegration.ID);

            return cointegration;
        }

        private void ResetAlertSettings(ctlCointegrationResult p)
        {
            if (p == null)
                return;

            // Unsubscribing makes this run only once per control, after its first completed
            // calculation.
            p.OnCalculateCompleted -= ResetAlertSettings;

            #region Assets Actions

            if (p.AlertsSettings != null)
            {
                foreach (var item in p.AlertsSettings)
                {
                    if (item.Value == null)
                        return;

                    var am = p.GetScannerModule(item.Key);
                    // Only modules that are CointegrationPair receive the saved asset actions;
                    // other keys are passed over.
                    if (am is CointegrationPair)
                        ((CointegrationPair)am).AssetsActions.Data.CopyFrom(item.Value);
                }

                // Clearing the settings keeps them from being copied again; notifyAlertsify is
                // then queued through DelayedActions.
                p.AlertsSettings = null;
                DelayedActions.AddAction(500, p.notifyAlertsify);
            }

            #endregion
        }
        #endregion
    }
}
