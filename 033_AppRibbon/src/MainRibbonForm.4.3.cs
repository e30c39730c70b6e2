/*
 * Builds chart controls, either from a selection dialog or from charts returned by
 * ctlChart.RibbonLoadChart, attaches handlers to each and hosts it in a dock container on the
 * form. ShowChartDialog and CreateChart2 check InvokeRequired and, off the UI thread, run a
 * closure object through the synchronous Invoke and read the chart it stored back. The dialog path
 * feeds CreateChart2, which wires events before docking, the same order RefreshChartsOnLoad uses.
 * Exceptions are logged rather than rethrown, so callers get null instead. FindActiveChart
 * searches the dock containers of every open MainRibbonForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using miraFen;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal ctlChart GetActiveChart()
        {
            // The "as" cast yields null when the resolved content is missing or is not a chart.
            return this.ResolveContent() as ctlChart;
        }

        public ctlChart ShowChartDialog(SymbolSelection p = null)
        {
            ctlChart result;
            MainRibbonForm.ChartBarResource chartBarResource = new MainRibbonForm.ChartBarResource();
            chartBarResource.Owner = this;
            chartBarResource.Selection = p;
            // Invoke blocks until FindChart has run on the UI thread, so Chart can be read
            // straight after it; clearing it first means the caller gets null if FindChart stores
            // nothing.
            if (base.InvokeRequired)
            {
                chartBarResource.Chart = null;
                base.Invoke(new MethodInvoker(chartBarResource.FindChart));
                result = chartBarResource.Chart;
            }
            else
            {
                result = null;
                // The result stays null if the dialog is not confirmed with OK or if chart
                // creation throws; the using block disposes the dialog either way.
                using (FrmSelectChart frmSelectChart = new FrmSelectChart(chartBarResource.Selection, (SymbolSelection)null))
                {
                    if (frmSelectChart.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // Guid.Empty is passed as the chart id, so a chart made from this
                            // dialog gets an empty OptionsStrategyLinkID.
                            result = this.CreateChart2(RibbonOpen.GetChartSelection<FrmSelectChart>(frmSelectChart, 523, 'Ȭ'), RibbonOverSpreadWatchlist.GetSymbolSelection<FrmSelectChart>(frmSelectChart, 829, 820), System.Guid.Empty);
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and swallowed, and the caller receives null.
                            ThemeSettingsControl.GetLogger(406, 'Ƅ').Error(ex);
                        }
                    }
                }
            }
            return result;
        }

        public ctlChart CreateChart2(ChartSelection p, SymbolSelection @as, Guid by)
        {
            MainRibbonForm.ChartCreationClosure chartCreationClosure = new MainRibbonForm.ChartCreationClosure();
            chartCreationClosure.Owner = this;
            chartCreationClosure.ChartSelection = p;
            chartCreationClosure.SymbolSelection = @as;
            chartCreationClosure.ChartId = by;
            // The same marshaling as ShowChartDialog: the closure rebuilds this call on the UI
            // thread and its Chart field carries the result back.
            if (base.InvokeRequired)
            {
                chartCreationClosure.Chart = null;
                base.Invoke(new MethodInvoker(chartCreationClosure.CreateChart));
                return chartCreationClosure.Chart;
            }
            // Declared outside the try, so if WireChartEvents or CreateDockContainer throws after
            // the assignment below, the already built chart is still returned, though it may not
            // be docked. A throw before the assignment returns null.
            Control chartControl = null;
            try
            {
                // The description built from the symbol name, periodicity and interval is used
                // only in the log message on the next line.
                string text = RibbonIcebergStrategyComparison.DescribeChart<string>(ScanStatusControl.GetSymbolName<SymbolSelection>(chartCreationClosure.ChartSelection.SymbolSelection, 455, 'Ɲ'), chartCreationClosure.ChartSelection.Periodicity, chartCreationClosure.ChartSelection.Interval, 'Ȗ', 'ɳ') as string;
                WelcomePanel.LogInfo<object, Logger>(ThemeSettingsControl.GetLogger(642, 'ʐ'), RibbonStockScanner.FormatText<object, string>(frmMain.GetChartCreatedText(), text, '\u0097', 152), 748, 647);
                ctlChart chart = new ctlChart(chartCreationClosure.ChartSelection, null);
                chart.Dock = DockStyle.Fill;
                RibbonOpen.ApplySymbolSelection<SymbolSelection, ctlChart>(chart, chartCreationClosure.SymbolSelection, 949, 938);
                // This link id is the value FindActiveChart later passes to CompareIds.
                chart.OptionsStrategyLinkID = chartCreationClosure.ChartId;
                chartControl = chart;
                MainRibbonForm.WireChartEvents(chartControl as ctlChart);
                this.CreateDockContainer(chartControl as ctlChart, ((ctlChart)chartControl).Title, MainRibbonForm.ChartDisplayMode.Chart, ((ctlChart)chartControl).ID);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            return chartControl as ctlChart;
        }

        private static void WireChartEvents(ctlChart p)
        {
            // The chart is held in a BacktestResources instance so that its handler methods can
            // reach it when they fire.
            MainRibbonForm.BacktestResources backtestResources = new MainRibbonForm.BacktestResources();
            backtestResources.Chart = p;
            // A null chart, such as a failed cast from the caller, returns without attaching
            // anything.
            if (backtestResources.Chart == null)
            {
                return;
            }
            chartBacktest.AddChartChangedHandler<EventHandler, ctlChart>(backtestResources.Chart, new EventHandler(backtestResources.OnChartChanged), 354, 381);
            RibbonTPOImages.AddSignalResetHandler<ctlChart, EventHandler>(backtestResources.Chart, new EventHandler(backtestResources.OnChartSignalReset), 'ƭ', 472);
            RibbonFile.AddRefreshHandler<EventHandler, ctlChart>(backtestResources.Chart, new EventHandler(backtestResources.OnChartRefresh), 140, 215);
            // These two are direct event subscriptions. No handlers are removed here.
            backtestResources.Chart.OnAfterHistoryDownload += new EventHandler(backtestResources.OnChartInvoked);
            backtestResources.Chart.OnRequestAddIndicator += new EventHandler<int>(backtestResources.OnChartIndexChanged);
        }

        internal void RefreshChartsOnLoad(object p, EventArgs e)
        {
            // The try wraps the whole loop, so an exception on one chart stops docking of the
            // charts after it.
            try
            {
                System.Collections.Generic.List<ctlChart> list = ctlChart.RibbonLoadChart();
                // A null or empty list docks nothing, and null entries in the list are skipped.
                if (list != null && list.Count >= 1)
                {
                    foreach (ctlChart ctlChart in list)
                    {
                        if (ctlChart != null)
                        {
                            MainRibbonForm.WireChartEvents(ctlChart);
                            this.CreateDockContainer(ctlChart, ctlChart.Title, MainRibbonForm.ChartDisplayMode.Chart, ctlChart.ID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        private void OnChartSettingsClick(object p, EventArgs e)
        {
            ctlChart ctlChart = this.GetActiveChart();
            // Does nothing when no chart is active. Otherwise the active chart and an empty string
            // are passed to MainWindow.ExportChart.
            if (ctlChart != null)
            {
                MainWindow.ExportChart<ctlChart, string>(this.GetActiveChart(), string.Empty, 406, 393);
            }
        }

        /// <summary>
        /// The int argument, -1 by default, is forwarded unchanged to ctlChart.AddIndicator.
        /// </summary>
        public void AddIndicatorToChart(object p, int @as = -1)
        {
            if (this.GetActiveChart() != null)
            {
                using (frmIndicatorSearch frmIndicatorSearch = new frmIndicatorSearch(false))
                {
                    if (frmIndicatorSearch.ShowDialog() == DialogResult.OK)
                    {
                        IConvertible convertible = DataManagerExt.GetSelectedIndicator<frmIndicatorSearch>(frmIndicatorSearch, 554, 635);
                        // The "as" cast turns a non-string selection into null, and only a result
                        // that IsBlank rejects is added to the chart.
                        if (!RibbonIcebergStrategyPlanning.IsBlank<string>(convertible as string, 'ī', 'Ž'))
                        {
                            this.GetActiveChart().AddIndicator((string)convertible, @as);
                        }
                    }
                }
            }
        }

        internal static ctlChart FindActiveChart()
        {
            try
            {
                // Forms that are null, or that the two checks below report as disposed or
                // disposing, are skipped before their dock containers are read.
                foreach (MainRibbonForm form in MainRibbonForm.OpenForms.Keys)
                {
                    if (form == null)
                    {
                        continue;
                    }
                    if (frmMainImages.IsDisposedControl<Control>(form, 713, '˾'))
                    {
                        continue;
                    }
                    if (MainWindowWorkspace.IsDisposingControl<Control>(form, 519, 'ɗ'))
                    {
                        continue;
                    }
                    List<DockContainerItem> items = form.LoadDockContainers();
                    if (items == null)
                    {
                        continue;
                    }
                    foreach (DockContainerItem item in items)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        ctlChart chart = MainRibbonForm.FindDockedControl(item) as ctlChart;
                        // Returns the first docked chart, in form and container order, whose link
                        // id passes CompareIds against Guid.Empty.
                        if (chart != null && RibbonIcebergStrategyHedgingSettings.CompareIds(RibbonTPOImages.GetLinkId<ctlChart>(chart, 880, '͜'), Guid.Empty, 224, 182))
                        {
                            return chart;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method falls through to return null.
                Logger.Main.Error(ex);
            }
            return null;
        }
    }
}
