/*
 * Event handlers of the main ribbon form that open or surface tool windows and keep ribbon
 * controls in step with them. The ctlTwitter panel is reused if already docked, and the trading
 * room window, its ribbon button and the shared CurrentlyVisible flag are kept consistent through
 * the close event. Analyzer reports collect charts from every live main form and open on a
 * separate thread. The TPO price-step input and chart options are synced both ways, with
 * ribbonControl.IsUpdating suppressing the echo while options are applied.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using garraTra;
using beeAnalyzer;
using fenviLin;
using calneVo;
using velroLio;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public void ToggleTwitterPanel(object sender, EventArgs e)
        {
            // Scans the existing dock items so a second ctlTwitter is not added; a found one is
            // refreshed and the method returns before creating another.
            foreach (DockContainerItem item in GetDockItems())
            {
                if (item == null)
                    continue;

                ctlTwitter twitter = GetDockedContent(item) as ctlTwitter;
                if (twitter != null)
                {
                    RefreshControlOwner(twitter);
                    return;
                }
            }

            // Reached only when no dock item holds a ctlTwitter; Guid.Empty is passed as the Guid
            // argument for the new dock item.
            ctlTwitter newTwitter = new ctlTwitter();
            newTwitter.Dock = DockStyle.Fill;
            CreateDockItem(newTwitter, brameDor.Resources.Forms.frmMain.TwitterTitle(), ViewMode.Twitter, Guid.Empty);
        }

        /// <summary>
        /// Runs whenever the room window closes, including closes that bypass the ribbon button, so
        /// the button and the shared visibility flag are reset either way.
        /// </summary>
        private void OnTradingRoomClosed(object sender, EventArgs e)
        {
            ChartTab.TradingRoomButton.Checked = false;
            TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = false;
        }

        public void ToggleTradingRoom(object sender, EventArgs e)
        {
            // A checked button means the room window is open, so this click closes it.
            if (ChartTab.TradingRoomButton.Checked)
            {
                TradingRoom.frmTradingRoom.GInstance.Close();
                ChartTab.TradingRoomButton.Checked = false;
            }
            else
            {
                // With no rooms there is nothing to show, so an error form is displayed and the
                // method returns before the visibility flag is touched.
                if (TradingRoom.TradingRoom.tradingRoom.Rooms.Count < 1)
                {
                    global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(
                        brameDor.Resources.Forms.frmMain.NoTradingRoomMessage(),
                        brameDor.Resources.Forms.frmMain.TradingRoomTitle(),
                        true, null, '͞', 837);
                    return;
                }

                TradingRoom.TradingRoom.mainForm = this;
                ChartTab.TradingRoomButton.Checked = true;

                TradingRoom.frmTradingRoom roomForm = new TradingRoom.frmTradingRoom(TradingRoom.TradingRoom.tradingRoom);
                TradingRoom.TradingRoom.tradingRoom.SelectMostUnreadChannel();
                // Subscribing before Show means the button is unchecked however the window is
                // later closed.
                roomForm.FormClosed += OnTradingRoomClosed;
                roomForm.Show();
            }

            // Runs after both branches so the shared CurrentlyVisible flag mirrors the button
            // after either opening or closing.
            TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = ChartTab.TradingRoomButton.Checked;
        }

        internal void InitializeAnalyzerReports(object sender, EventArgs e)
        {
            try
            {
                ReportLauncher launcher = new ReportLauncher();

                string reportName = (string)brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DefaultReportName(412, 492);
                // A non-empty Label() overrides the default report name, while null or empty keeps
                // the default.
                if (!string.IsNullOrEmpty(Label()))
                    reportName = Label();

                // The report folder is passed for the first three path arguments and the template
                // folder for the last five.
                launcher.ReportView = new beeAnalyzerUI(
                    brameDorFolders.reportFolder,
                    brameDorFolders.reportFolder,
                    brameDorFolders.reportFolder,
                    false,
                    brameDorFolders.templateFolder,
                    brameDorFolders.templateFolder,
                    brameDorFolders.templateFolder,
                    brameDorFolders.templateFolder,
                    brameDorFolders.templateFolder,
                    (GeneralReportTemplateApplicationMode_Enum)0);
                ColorTableSource.SetLanguage<beeAnalyzerUI>(launcher.ReportView, (Lingua)0, 'ù', '\u0090');
                brameDor.Properties.Resources.SetDialogManager<beeAnalyzerUI, IDialogManager>(launcher.ReportView, SpeechStartup.ChartAnalyzerDialogs, 28, 6);
                launcher.ReportView.Cursor = brameDor.Resources.Forms.frmMainImages.ReportCursor(146, 143);
                DashboardControl.PrepareControl<Control>(launcher.ReportView, '͟', 774);

                // The report starts from an empty results list and receives only its name here.
                CompleteReport report = new CompleteReport(new List<BackTestResults>());
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.SetReportName<string, CompleteReport>(report, reportName, '<', '4');
                launcher.Report = report;

                launcher.Charts = new List<beeChart.ctlChart2>();
                launcher.DxCharts = new List<miraFen.ctlChart>();

                // Charts are gathered from every MainRibbonForm key in InstanceCounts, not just
                // this form, and disposed or disposing forms are skipped because their dock
                // content may already be torn down.
                foreach (MainRibbonForm form in InstanceCounts.Keys)
                {
                    if (form == null || form.IsDisposed || form.Disposing)
                        continue;

                    foreach (DockContainerItem item in form.GetDockItems())
                    {
                        // Each dock item is tested against both chart control types, and an item
                        // matching neither adds nothing.
                        beeChart.ctlChart2 chart = GetDockedContent(item) as beeChart.ctlChart2;
                        if (chart != null)
                            launcher.Charts.Add(chart);

                        miraFen.ctlChart dxChart = GetDockedContent(item) as miraFen.ctlChart;
                        if (dxChart != null)
                            launcher.DxCharts.Add(dxChart);
                    }
                }

                // ShowReport runs on its own thread so the UI thread is not held while the report
                // opens.
                new Thread(launcher.ShowReport) { Name = OrderConfirmationPanel.DecodeString(1955393161, 8, 0L, 15) }.Start();
            }
            catch (Exception ex)
            {
                // Any failure while building the launcher is logged and swallowed, so the form
                // keeps running without a report.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void ShutdownAnalyzer(object sender, EventArgs e)
        {
            ColorTableSource.ShutdownAnalyzer();
        }

        internal void SelectChartSettings(object sender, EventArgs e)
        {
            AccountsDialogState state = new AccountsDialogState();
            state.Owner = this;

            // If the permission check fails, the method returns before any dialog is shown.
            if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission((UserPermissions)69, 'Ξ', 'Ϸ'))
                return;

            // Starts at 5000 bars with interval 5, and because the periodicity and interval
            // controls are hidden below, the user cannot change those two values in the dialog.
            ChartSelection initialSelection = new ChartSelection
            {
                BarsCount = 5000,
                Periodicity = (DataFeed.Periodicity)1,
                Interval = 5,
                SymbolSelection = null
            };

            using (FrmSelectChart form = new FrmSelectChart(initialSelection, (SymbolSelection)null))
            {
                brameDor.Resources.UserControls.Sidebar.frmStrategySettings.PrepareDialog<FrmSelectChart>(form, 582, 541);
                form.lblPeriodicity.Visible = false;
                form.lblInterval.Visible = false;
                form.cboPeriodicity.Visible = false;
                form.numInterval.Visible = false;

                // Any result other than OK leaves nothing built.
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    state.Selection = brameDor.frmAccountsDetails.GetChartSelection<FrmSelectChart>(form, '̻', 'ͫ');
                    // BuildCharts is queued with BeginInvoke, so it runs on the UI thread after
                    // the dialog has closed; the IsDisposed check avoids posting to a form that is
                    // torn down, where BeginInvoke would throw.
                    if (!IsDisposed)
                        BeginInvoke(new MethodInvoker(state.BuildCharts));
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
            }
        }

        /// <summary>
        /// In auto mode the computed step flows from the chart options into the ribbon input;
        /// otherwise the input's value flows into the chart's MinPriceStep.
        /// </summary>
        private void ApplyTpoChartOptions()
        {
            TPOChart chart = CreateRibbonControl() as TPOChart;
            if (chart == null || chart.Options == null)
                return;

            if (brameDor.MethodExtensions.IsAutoPriceStep<TPOOptions>(chart.Options, 967, 'Ͽ'))
            {
                double priceStep = brameDor.SplashScreen.GetPriceStep<TPOOptions>(chart.Options, 491, 'ǹ');
                ChartSelection selection = brameDor.FormGlobalLayout.GetChartSelection<TPOChart>(chart, 'ȩ', 'ȉ');
                // When a symbol is known, the computed step is rounded with RoundToSymbolStep
                // before it is displayed.
                if (selection != null && selection.SymbolSelection != null)
                    priceStep = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.RoundToSymbolStep<SymbolSelection>(selection.SymbolSelection, priceStep, 648, '˛');

                CloseButton.ValueInput.Value = priceStep;
                brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.RefreshInput<beeUI.beeDoubleInput>(CloseButton.ValueInput, 693, 697);
                return;
            }

            double minPriceStep = CloseButton.ValueInput.Value;
            // NaN, infinite, zero or negative input is ignored, and the chart options are left
            // unchanged.
            if (double.IsNaN(minPriceStep) || double.IsInfinity(minPriceStep) || minPriceStep < double.Epsilon)
                return;

            // A value equal to the current MinPriceStep within double.Epsilon returns early so the
            // template is not reapplied for no change.
            if (Math.Abs(minPriceStep - chart.Options.MinPriceStep) < double.Epsilon)
                return;

            // IsUpdating is raised around ApplyTemplate so UpdateTpoChartState, which returns
            // while the flag is set, does not rebind the input mid-change.
            ribbonControl.IsUpdating = true;
            chart.Options.MinPriceStep = minPriceStep;
            chart.ApplyTemplate();
            ribbonControl.IsUpdating = false;
        }

        private void UpdateTpoChartState(object sender, EventArgs e)
        {
            // Returning here while ApplyTpoChartOptions writes to the chart breaks the loop where
            // the input updates the chart and the chart then updates the input.
            if (ribbonControl.IsUpdating)
                return;

            TPOChart chart = CreateRibbonControl() as TPOChart;
            if (chart == null || chart.Options == null)
                return;

            CloseButton.BindTpoOptions(chart);
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            // Forwards the sender and event arguments unchanged to CreateChildWindow.
            CreateChildWindow(sender, e);
        }

        private void RefreshRibbonState(object sender, EventArgs e)
        {
            RefreshDockItems();
        }
    }
}
