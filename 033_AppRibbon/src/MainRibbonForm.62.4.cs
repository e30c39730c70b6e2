/*
 * Handlers on the main ribbon form that open an analyzer window over all charts docked in the live
 * forms, show a chart selection dialog that queues creation of a TPO chart, and keep the active
 * TPO chart's price step in step with the host's value-area input. The analyzer path builds a job
 * on the UI thread and then hands it to a new thread that runs SaveReports. ApplyTpoOptions and
 * UpdateTpoChartState share the isBusy2 flag, so UpdateTpoChartState does nothing while a new
 * minimum price step is written and the template reapplied. The other handlers forward to layout,
 * refresh, dialog and focus helpers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using brameDor;
using calneVo;
using DevComponents.DotNetBar;
using velroLio;
using beeAnalyzer;
using fenviLin;
using DataFeed;
using wlogger = zalneBex.Logger;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the job on the UI thread: it shows the analyzer window, attaches an empty report
        /// named after the window title, and collects docked charts before saving starts. Any
        /// exception is logged, not rethrown.
        /// </summary>
        internal void LaunchAnalyzerWindow(object sender, EventArgs e)
        {
            try
            {
                AnalysisJob job = new AnalysisJob();
                string reportName = GetWindowTitle();
                // A null title becomes an empty name, so report.Name is never null.
                if (string.IsNullOrEmpty(reportName))
                {
                    reportName = "";
                }

                job.AnalyzerUi = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false,
                    brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder,
                    brameDorFolders.templateFolder, brameDorFolders.templateFolder, default(GeneralReportTemplateApplicationMode_Enum));
                job.AnalyzerUi.Language = default(Lingua);
                job.AnalyzerUi.DialogManager = AppStartup.AnalyzerDialogManager;
                job.AnalyzerUi.Cursor = Cursors.WaitCursor;
                // The window is shown with a wait cursor before the charts are collected and
                // saving begins.
                job.AnalyzerUi.Show();

                CompleteReport report = new CompleteReport(new List<BackTestResults>());
                report.Name = reportName;
                job.Report = report;

                job.ChartList2 = new List<beeChart.ctlChart2>();
                job.ChartList = new List<miraFen.ctlChart>();

                // Null forms and forms that are disposed or being disposed are skipped. Each dock
                // container is tested against both chart types, and matches go into the matching
                // list.
                foreach (MainRibbonForm form in FormRefCounts.Keys)
                {
                    if (form == null || form.IsDisposed || form.Disposing)
                        continue;

                    foreach (DockContainerItem item in form.LoadDockContainers())
                    {
                        beeChart.ctlChart2 chart2 = GetDockedControl(item) as beeChart.ctlChart2;
                        if (chart2 != null)
                            job.ChartList2.Add(chart2);

                        miraFen.ctlChart chart = GetDockedControl(item) as miraFen.ctlChart;
                        if (chart != null)
                            job.ChartList.Add(chart);
                    }
                }

                // The chart lists are complete before the thread starts, so SaveReports sees every
                // collected chart.
                new Thread(new ThreadStart(job.SaveReports)) { Name = "" }.Start();
            }
            catch (Exception ex)
            {
                wlogger.Main.Error(ex);
            }
        }

        private void ResetDockSite(object sender, EventArgs e)
        {
            ControlHelpers.ResetLayout();
        }

        internal void ShowChartSelectionDialog(object sender, EventArgs e)
        {
            DialogContext context = new DialogContext();
            context.Owner = this;

            // Without the ralnetec permission the dialog is never shown.
            if (!UserAccount.HasPermission(UserPermissions.PriceDistribution))
                return;

            // Defaults to 5000 bars at a 5-minute interval. The periodicity and interval controls
            // are hidden below, so the user cannot change these two values in the dialog.
            ChartSelection selection = new ChartSelection()
            {
                BarsCount = 5000,
                Periodicity = Periodicity.Minute,
                Interval = 5,
                SymbolSelection = null
            };

            using (FrmSelectChart dialog = new FrmSelectChart(selection, (SymbolSelection)null))
            {
                dialog.Initialize();
                dialog.lblPeriodicity.Visible = false;
                dialog.lblInterval.Visible = false;
                dialog.cboPeriodicity.Visible = false;
                dialog.numInterval.Visible = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        context.Selection = dialog.ChartSelection;
                        // The form may have been disposed while the modal dialog was open. Chart
                        // creation is queued with BeginInvoke only while the form is alive, and it
                        // runs after this handler returns.
                        if (!IsDisposed)
                        {
                            BeginInvoke(new MethodInvoker(context.CreateTpoChart));
                        }
                    }
                    catch (Exception ex)
                    {
                        wlogger.Main.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs in one of two directions. With an automatic price step, the computed step is
        /// rounded to the symbol's tick size when a symbol is known and then shown in the input.
        /// Otherwise the input value is pushed to the chart.
        /// </summary>
        private void ApplyTpoOptions()
        {
            TPOChart chart = ResolveActiveControl() as TPOChart;
            if (chart == null)
                return;
            if (chart.Options == null)
                return;

            if (chart.Options.AutomaticPriceStep)
            {
                double step = chart.Options.CalculatedPriceStep;
                ChartSelection chartSelection = chart.ChartSelection;
                if (chartSelection != null && chartSelection.SymbolSelection != null)
                {
                    step = chartSelection.SymbolSelection.AdjustToTickSize(step);
                }
                ChartHost.ValueAreaInput.Value = step;
                ChartHost.ValueAreaInput.Refresh();
                return;
            }

            // NaN, infinite, zero and negative inputs are ignored, and so is a value equal to the
            // current MinPriceStep. For example, 0.25 against a MinPriceStep of 0.25 returns here,
            // while 0.5 is stored and the template is reapplied.
            double value = ChartHost.ValueAreaInput.Value;
            if (double.IsNaN(value) || double.IsInfinity(value))
                return;
            if (value < double.Epsilon)
                return;
            if (Math.Abs(value - chart.Options.MinPriceStep) < double.Epsilon)
                return;

            isBusy2 = true;
            chart.Options.MinPriceStep = value;
            chart.ApplyTemplate();
            isBusy2 = false;
        }

        /// <summary>
        /// Copies the active TPO chart's options into the host. This is skipped while
        /// ApplyTpoOptions is writing, and when no TPO chart with options is active.
        /// </summary>
        private void UpdateTpoChartState(object sender, EventArgs e)
        {
            if (isBusy2)
                return;

            TPOChart chart = ResolveActiveControl() as TPOChart;
            if (chart == null)
                return;
            if (chart.Options == null)
                return;

            ChartHost.ApplyChartOptions(chart);
        }

        private void HandleChartSelection(object sender, EventArgs e)
        {
            // Chart selection opens a new child form through the shared handler.
            OnOpenNewChildForm(sender, e);
        }

        private void RefreshState(object sender, EventArgs e)
        {
            RefreshDockContainers();
        }

        private void ShowGlobalLayout(object sender, EventArgs e)
        {
            // The layout dialog is modal and is disposed when it closes.
            using (FormGlobalLayout form = new FormGlobalLayout())
            {
                form.ShowDialog();
            }
        }

        private void FocusSymbolTextBox(object sender, EventArgs e)
        {
            // Focus is set only when the search box is visible, because a hidden control cannot
            // take focus.
            if (searchBox.Visible)
            {
                searchBox.Focus();
            }
        }
    }
}
