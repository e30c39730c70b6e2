/*
 * Ribbon handlers on the main form that open, toggle or refresh panels and dialogs. The twitter
 * and trading room handlers work as toggles: the first looks for a docked twitter control, and the
 * second uses the chart button's Checked state as the open flag, copies it to the room's
 * CurrentlyVisible, and clears both when the window closes. InitializeAnalyzer fills an
 * AnalyzerContext with charts from the main forms, then starts its ShowReport on a new thread.
 * ApplyPriceDistributionOptions and UpdateTpoChartState share the isBusy flag, so ribbon updates
 * are skipped while a price step is being written to the active TPO chart.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using garraTra;
using beeAnalyzer;
using fenviLin;
using calneVo;
using beeChart;
using velroLio;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using TradingRoom;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Event Handler

        /// <summary>
        /// Closes an open twitter panel, or opens a new one when none is docked
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event data</param>
        public void OpenTwitterPanels(object sender, EventArgs e)
        {
            // Takes the first dock container whose control is a ctlTwitter, detaches it and
            // returns, so one click removes at most one panel and creates none; other items and
            // controls are skipped.
            using (var enumerator = GetDockItems().GetEnumerator())
            {
                while (true)
                {
                    if (!enumerator.MoveNext())
                        break;
                    if (enumerator.Current is DockContainerItem current)
                    {
                        if (!(FindDockContainerControl(current) is ctlTwitter thisCtlTwitter)) continue;
                        DetachControl(thisCtlTwitter);
                        return;
                    }
                }
            }
            // Reached only when no twitter control was found, including when there are no dock
            // items at all; the new control fills its container and is docked with Guid.Empty.
            var px = new ctlTwitter { Dock = DockStyle.Fill };
            CreateDockContainer(px, brameDor.Resources.Forms.frmMain.LocalizedText55(), PanelKind.Twitter, Guid.Empty);
        }

        /// <summary>
        /// Runs on every close of the window, including one by the user, so the ribbon button and
        /// the visibility flag never stay set after the window is gone.
        /// </summary>
        private void OnTradingRoomClosed(object sender, EventArgs e)
        {
            ChartPanel3.ChartButton.Checked = false;
            TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = false;
        }

        public void ShowTradingRoom(object sender, EventArgs e)
        {
            // A checked button means the window is open, so this click closes the GInstance
            // window, unchecks the button and lets swapper set CurrentlyVisible to false.
            if (ChartPanel3.ChartButton.Checked)
            {
                frmTradingRoom.GInstance.Close();
                ChartPanel3.ChartButton.Checked = false;
                swapper();
                return;
            }
            // With no rooms there is nothing to show: a task dialog is displayed and the button
            // stays unchecked.
            if (TradingRoom.TradingRoom.tradingRoom.Rooms.Count < 1)
            {
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(
                    brameDor.Resources.Forms.frmMain.LocalizedText18(),
                    brameDor.Resources.Forms.frmMain.LocalizedText16(),
                    true, null, 'ː', '˸');
                return;
            }

            // Set before the window is constructed, so the room code can reach this form during
            // construction.
            TradingRoom.TradingRoom.mainForm = this;
            ChartPanel3.ChartButton.Checked = true;

            var w = new frmTradingRoom(TradingRoom.TradingRoom.tradingRoom);
            // The channel is chosen after the window exists but before it is shown.
            TradingRoom.TradingRoom.tradingRoom.SelectMostUnreadChannel();
            // Subscribed before Show so that any later close resets the button through
            // OnTradingRoomClosed.
            w.FormClosed += OnTradingRoomClosed;
            w.Show();
            swapper();

            #region Local functions

            // Copies the button state, so CurrentlyVisible is true after opening and false after
            // closing.
            void swapper()
            {
                TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = ChartPanel3.ChartButton.Checked;
            }

            #endregion //Local functions
        }

        /// <summary>
        /// Opens the analyzer and shows a report for the charts of all open windows
        /// </summary>
        /// <param name="p">The event sender</param>
        /// <param name="as">The event parameter</param>
        internal void InitializeAnalyzer(object p, EventArgs @as)
        {
            // Declared as object; every use below casts it back with as.
            object by;

            try
            {
                by = new AnalyzerContext();
                // The default report name is replaced by Label unless the check reports Label as
                // empty.
                string reportName = frmAbout.ResolveCharPairText('ȧ', 'ȳ');
                if (!RibbonIcebergStrategyComparison.IsStringEmpty(Label, 860, 799))
                    reportName = Label;
                (by as AnalyzerContext).Analyzer = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder,
                                        brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder,
                                        GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                brameDor.Resources.UserControls.ctlWeb.SetLingua((by as AnalyzerContext).Analyzer, beeAnalyzer.Lingua.ENG, 'ʩ', 644);
                brameDor.Resources.Forms.Common.AssignDialogManager((by as AnalyzerContext).Analyzer, AppStartup.AnalyzerDialogManager, 376, 373);
                (by as AnalyzerContext).Analyzer.Cursor = Cursors.WaitCursor;
                (by as AnalyzerContext).Analyzer.Show();
                // The report starts with an empty results list; ShowReport later works with it and
                // the chart lists filled below.
                var thisBackTestResults = new CompleteReport(new List<BackTestResults>());
                brameDor.frmConnectDataFeed.SetReportName(thisBackTestResults, reportName, 'ƚ', 455);
                (by as AnalyzerContext).Report = thisBackTestResults;

                (by as AnalyzerContext).SecondaryCharts = new List<ctlChart2>();
                (by as AnalyzerContext).PrimaryCharts = new List<miraFen.ctlChart>();

                // Collects charts from every MainRibbonForm among the InstanceCounts keys, not
                // just this form; forms for which IsControlReady returns true are skipped.
                foreach (var current in InstanceCounts.Keys)
                {
                    if (!(current is MainRibbonForm))
                        continue;
                    if (TradingSettingsPanel.IsControlReady(current, 377, 356))
                        continue;

                    // Each dock item is tested against both chart types separately, so it can be
                    // added to either list.
                    foreach (var enumerator in current.GetDockItems())
                    {
                        var f = FindDockContainerControl(enumerator) as ctlChart2;
                        if (f is ctlChart2)
                            (by as AnalyzerContext).SecondaryCharts.Add(f);
                        var d = FindDockContainerControl(enumerator) as miraFen.ctlChart;
                        if (!(d is miraFen.ctlChart))
                            continue;
                        (by as AnalyzerContext).PrimaryCharts.Add(d);
                    }
                }

                // ShowReport starts only after both lists are filled; this method does not wait
                // for the thread, which then shares the context's lists.
                new Thread((by as AnalyzerContext).ShowReport) { Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 18, 1925663178, 1) }.Start();
                return;
            }
            catch (Exception @in)
            {
                // Any exception during setup is logged and the method returns normally; the
                // analyzer window may already be showing by then.
                zalneBex.Logger.Main.Error(@in);
                return;
            }
        }

        private void OnAppExit(object p, EventArgs @as)
        {
            // Brings up the data feed grid form, either by activating an existing one or by
            // creating it.
            DataFeedGridForm.ActivateOrCreate();
        }


        internal void OpenChartSelector(object sender, EventArgs e)
        {
            // The builder is created and owned by this form before the permission check; without
            // Charting permission the method returns before any dialog opens.
            var dialogParam = new ChartBuilder();
            dialogParam.Owner = this;
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Charting, 923, 'η'))
                return;

            // The dialog opens with 5000 bars of 5-minute data and no symbol; the periodicity and
            // interval controls are hidden below, so the user cannot change those two values.
            using (var frmSelectChart = new DataFeed.FrmSelectChart(
                       new DataFeed.ChartSelection
                       {
                           BarsCount = 5000,
                           Periodicity = DataFeed.Periodicity.Minutely,
                           Interval = 5,
                           SymbolSelection = null
                       },
                       null))
            {
                RibbonOverSpreadScanner.DisableChartOrderSelection(frmSelectChart, 385, 445);
                frmSelectChart.lblPeriodicity.Visible = false;
                frmSelectChart.lblInterval.Visible = false;
                frmSelectChart.cboPeriodicity.Visible = false;
                frmSelectChart.numInterval.Visible = false;
                if (frmSelectChart.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // BuildChart is posted to this form's message queue, so it runs after the
                        // dialog has closed, and it is skipped if the form is already disposed;
                        // errors while reading the selection are logged.
                        dialogParam.Selection = brameDor.frmAccountsDetails.GetChartSelection(frmSelectChart, 826, 844);
                        if (!IsDisposed)
                            BeginInvoke(new MethodInvoker(dialogParam.BuildChart));
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Main.Error(ex);
                    }
                }
            }
        }



        /// <summary>
        /// Applies the price step of the ribbon to the active TPO chart
        /// </summary>
        private void ApplyPriceDistributionOptions()
        {
            // Nothing happens unless the active control is a TPOChart with options.
            var chart = ResolveActiveControl() as TPOChart;
            if (chart == null)
                return;
            if (chart.Options == null)
                return;

            // In automatic mode the chart is left unchanged: the minimum step comes from its
            // options, is rounded to the symbol's tick when a symbol is selected, and is only
            // shown in the input.
            if (WelcomePanel.GetAutomaticPriceStep(chart.Options, '̖', 772))
            {
                var step = RibbonIcebergStrategyHedgingCharts.GetMinPriceStep(chart.Options, 674, 652);
                var chartSelection = global::App.Ribbon.SettingsPanel.GetChartSelection(chart, 'ǅ', 439);
                if (chartSelection != null && chartSelection.SymbolSelection != null)
                    step = RibbonIcebergStrategy3DAnalysis.GetRoundedTick(chartSelection.SymbolSelection, step, 'Ͼ', 976);
                AlertDock.PriceStepInput.Value = step;
                RibbonIcebergStrategyCharts.ApplyDisplayFormat(AlertDock.PriceStepInput, 681, 685);
                return;
            }

            // In manual mode the input is applied only if it is finite, at least double.Epsilon,
            // and different from the current step; for example, 0.25 against a current 0.25
            // returns, while 0.5 is written and the template reapplied.
            var priceStep = AlertDock.PriceStepInput.Value;
            if (double.IsNaN(priceStep) || double.IsInfinity(priceStep))
                return;
            if (priceStep < double.Epsilon)
                return;
            if (Math.Abs(priceStep - chart.Options.MinPriceStep) < double.Epsilon)
                return;

            // isBusy stays true during the write and ApplyTemplate, so UpdateTpoChartState ignores
            // calls made in between.
            isBusy = true;
            chart.Options.MinPriceStep = priceStep;
            chart.ApplyTemplate();
            isBusy = false;
        }



        /// <summary>
        /// Shows the options of the active TPO chart in the ribbon
        /// </summary>
        /// <param name="p">The event sender</param>
        /// <param name="as">The event parameter</param>
        private void UpdateTpoChartState(object p, EventArgs @as)
        {
            // Skipped while a price step is being applied, so the ribbon is not refilled from a
            // chart that is being changed.
            if (isBusy)
                return;
            object by = ResolveActiveControl() as TPOChart;
            if (by is TPOChart && (by as TPOChart).Options != null)
            {
                AlertDock.ApplyChartOptions(by as TPOChart);
            }
        }

        private void OnRefreshRequested(object p, EventArgs @as)
        {
            // Passes the sender and arguments on to AttachChildForm unchanged.
            AttachChildForm(p, @as);
        }

        private void OnLayoutRefresh(object p, EventArgs @as)
        {
            // Ignores the event data and only refreshes the dock items.
            RefreshDockItems();
        }

        private void OpenGlobalLayout(object p, EventArgs @as)
        {
            // The layout dialog is modal and disposed when it closes; its result is not used.
            using (var by = new brameDor.FormGlobalLayout())
            {
                by.ShowDialog();
            }
        }

        #endregion //Event Handler
    }
}
