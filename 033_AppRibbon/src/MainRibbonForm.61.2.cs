/*
 * Opens chart windows for the main ribbon form and keeps the order-filter toggle buttons in step
 * with a watchlist's order manager. Each public chart entry point first checks InvokeRequired. Off
 * the UI thread, it copies its arguments into a small context object, runs that object's method
 * synchronously through Invoke and returns whatever chart the context holds afterwards. On the UI
 * thread, the selection entry points show FrmSelectChart modally and, on OK, pass the chosen
 * selections to CreateChart, which builds the chart, attaches its handlers and docks it.
 * Exceptions raised while the chart is being built are logged, and null or a partly set-up chart
 * is returned in their place.
 */
using miraFen;
using zalneBex;
using brameDor.Resources.Forms.Ribbon;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Windows.Forms;


namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal MainRibbonForm.ChartPanel3 ChartTab;

        internal MainRibbonForm.ChartPanel4 HomeTab;

        internal MainRibbonForm.AddItemButton AddItem;

        internal MainRibbonForm.AlertsPanel3 AlertsPanel;

        internal MainRibbonForm.OptionsPanel3 OptionsTab;

        internal MainRibbonForm.WhatIfPanel StatusPanel;

        internal MainRibbonForm.OptionsPanel2 OptionsPanel;

        internal MainRibbonForm.AlertsPanel2 ChartPanel;

        private MainRibbonForm.SettingsPanel settingsPanel;

        internal MainRibbonForm.StatusPanel2 statusPanel2;

        internal MainRibbonForm.AlertNotifier Tabs;

        private static string DefaultTitle;

        internal MainRibbonForm.AnalysisSetupDialog DisplayTab;

        internal MainRibbonForm.AlertControls AlertPanel;

        internal MainRibbonForm.AccountRibbonBar AccountBar;

        internal MainRibbonForm.AlertsTabPanel AlertsTab;

        internal MainRibbonForm.AccountTabSection WatchlistPanel;

        internal MainRibbonForm.AccountPanel statusBar;

        internal MainRibbonForm.AccountMenuGroup AccountMenu;

        private bool isLoaded2;

        private Nevron.UI.WinForm.Controls.NCalculatorDropDown calculatorDropDown;

        private ComboItem selectedComboItem;

        /// <summary>
        /// Copies the order manager's status filters and legend visibility onto six ribbon buttons,
        /// but only when the sender is the very object CreateRibbonControl returns, compared by
        /// reference.
        /// </summary>
        private void UpdateOrderFilterChecks(object p, EventArgs e)
        {
            if ((object)this.CreateRibbonControl() != p)
            {
                return;
            }
            // The sender must also be a watchlist that yields a base order manager; if either cast
            // fails, the buttons keep their current checked state.
            dalmeRel.ctlWatchlist watchlist = p as dalmeRel.ctlWatchlist;
            if (watchlist == null)
            {
                return;
            }
            object obj = watchlist.CreateOrderManager();
            ctlBaseOrderManager orderManager = obj as ctlBaseOrderManager;
            if (orderManager == null)
            {
                return;
            }
            // Each button reflects one flag, so a manager with only StatusFilterFilled set leaves
            // ApplyAllButton checked and the other four filter buttons unchecked.
            this.AccountMenu.ChartGroupButton.Checked = orderManager.StatusFilterWaiting;
            this.AccountMenu.OrderManagerButton.Checked = orderManager.StatusFilterPartiallyFilled;
            this.AccountMenu.ApplyAllButton.Checked = orderManager.StatusFilterFilled;
            this.AccountMenu.FilterCancelledButton.Checked = orderManager.StatusFilterCancelled;
            this.AccountMenu.FilterRejectedButton.Checked = orderManager.StatusFilterRejected;
            this.AccountMenu.CloseButton.Checked = orderManager.LegendVisible;
        }

        /// <summary>
        /// Returns null both when the dialog is not confirmed with OK and when CreateChart throws;
        /// the dialog starts from the given symbol selection, which may be null.
        /// </summary>
        public ctlChart CreateChartFromSelection(SymbolSelection p = null)
        {
            MainRibbonForm.ChartSelectionContext context = new MainRibbonForm.ChartSelectionContext();
            context.Owner = this;
            context.SymbolSelection = p;
            // Invoke blocks until the UI thread has run the context method, so reading
            // context.Chart right after it returns the result that method left there.
            if (base.InvokeRequired)
            {
                context.Chart = null;
                base.Invoke(new MethodInvoker(context.OpenSymbolChart));
                return context.Chart;
            }
            using (FrmSelectChart frmSelectChart = new FrmSelectChart(context.SymbolSelection, (SymbolSelection)null))
            {
                if (frmSelectChart.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ChartSelection chartSelection = frmSelectChart.ChartSelection;
                        SymbolSelection symbolSelection = frmSelectChart.SymbolSelection;
                        // Guid.Empty means the new chart is not linked to any options strategy.
                        return this.CreateChart(chartSelection, symbolSelection, Guid.Empty);
                    }
                    catch (Exception exception_)
                    {
                        Logger.Main.Error(exception_);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same flow as CreateChartFromSelection, except the given id travels through the context
        /// into CreateChart, where it becomes the chart's OptionsStrategyLinkID.
        /// </summary>
        public ctlChart CreateChartByGuid(Guid p, SymbolSelection sl = null)
        {
            MainRibbonForm.ChartSourceContext context = new MainRibbonForm.ChartSourceContext();
            context.Owner = this;
            context.ChartId = p;
            context.SymbolSelection = sl;
            if (base.InvokeRequired)
            {
                context.Chart = null;
                base.Invoke(new MethodInvoker(context.OpenIdentifiedChart));
                return context.Chart;
            }
            using (FrmSelectChart frmSelectChart = new FrmSelectChart(context.SymbolSelection, (SymbolSelection)null))
            {
                if (frmSelectChart.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ChartSelection chartSelection = frmSelectChart.ChartSelection;
                        SymbolSelection symbolSelection = frmSelectChart.SymbolSelection;
                        return this.CreateChart(chartSelection, symbolSelection, context.ChartId);
                    }
                    catch (Exception exception_)
                    {
                        Logger.Main.Error(exception_);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fire-and-forget version that seeds the dialog with a whole chart selection and discards
        /// the created chart.
        /// </summary>
        public void OpenChartSelection(ChartSelection p)
        {
            MainRibbonForm.ChartEventContext context = new MainRibbonForm.ChartEventContext();
            context.Owner = this;
            context.ChartSelection = p;
            if (base.InvokeRequired)
            {
                // There is no result to hand back, so the worker-thread branch returns as soon as
                // the UI-thread call completes.
                base.Invoke(new MethodInvoker(context.OpenChartSelection));
                return;
            }
            using (FrmSelectChart frmSelectChart = new FrmSelectChart(context.ChartSelection, (SymbolSelection)null))
            {
                if (frmSelectChart.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.CreateChart(frmSelectChart.ChartSelection, frmSelectChart.SymbolSelection, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a chart control from the chart selection and docks it; the separate symbol
        /// selection and id are only stored on the chart.
        /// </summary>
        public ctlChart CreateChart(ChartSelection p, SymbolSelection sl, Guid chartId)
        {
            MainRibbonForm.ChartCreationContext context = new MainRibbonForm.ChartCreationContext();
            context.Owner = this;
            context.ChartSelection = p;
            context.SymbolSelection = sl;
            context.ChartId = chartId;
            if (base.InvokeRequired)
            {
                context.Chart = null;
                base.Invoke(new MethodInvoker(context.OpenChartWithId));
                return context.Chart;
            }
            ctlChart chart = null;
            try
            {
                // Symbol, periodicity and interval are joined with no separator into the text that
                // fills the log message.
                string description = string.Concat(context.ChartSelection.SymbolSelection.Symbol, context.ChartSelection.Periodicity, context.ChartSelection.Interval);
                Logger.Main.Info(string.Format("The chart could not be updated because the options curve data for the symbol '{0}' could not be fetched. Be sure you have market data subscription. You can try to reload the chart anytime from the Options Selection form.", description));
                ctlChart newChart = new ctlChart(context.ChartSelection, null);
                newChart.Dock = DockStyle.Fill;
                newChart.SymbolSelection = context.SymbolSelection;
                newChart.OptionsStrategyLinkID = context.ChartId;
                // The chart is assigned before wiring and docking, so if either of those throws,
                // the caller still gets the created control, possibly not docked; only a failing
                // constructor yields null.
                chart = newChart;
                this.WireChartEvents(chart);
                // The chart's title and ID label the dock item, which is opened in Chart view
                // mode.
                this.CreateDockItem(chart, chart.Title, MainRibbonForm.ViewMode.Chart, chart.ID);
            }
            catch (Exception exception_)
            {
                Logger.Main.Error(exception_);
            }
            return chart;
        }

        /// <summary>
        /// Unlike the other entry points, it shows no dialog, and it returns null for a null source
        /// before any thread marshalling takes place.
        /// </summary>
        public beeChart.ctlChart2 CreateChartFromSource(IChartSource cs)
        {
            MainRibbonForm.ChartSourceHolder context = new MainRibbonForm.ChartSourceHolder();
            context.Owner = this;
            context.ChartSource = cs;
            if (context.ChartSource == null)
            {
                return null;
            }
            if (base.InvokeRequired)
            {
                context.Chart = null;
                base.Invoke(new MethodInvoker(context.OpenChartSource));
                return context.Chart;
            }
            beeChart.ctlChart2 chart = null;
            try
            {
                object value = RibbonChart_it.GetChartSourceTitle(context.ChartSource, 157, 219);
                // The title comes back as object; if it is not a string, the as-cast gives null
                // and string.Format writes an empty value into the message.
                Logger.Main.Info(string.Format("The chart could not be updated because the options curve data for the symbol '{0}' could not be fetched. Be sure you have market data subscription. You can try to reload the chart anytime from the Options Selection form.", value as string));
                beeChart.ctlChart2 newChart = new beeChart.ctlChart2(context.ChartSource);
                newChart.Dock = DockStyle.Fill;
                chart = newChart;
                WireChartEvents(chart);
                this.CreateDockItem(chart, chart.Title, MainRibbonForm.ViewMode.Chart, chart.ID);
            }
            catch (Exception exception_)
            {
                Logger.Main.Error(exception_);
            }
            return chart;
        }

        /// <summary>
        /// Each chart gets its own handler object that holds a reference to it, so the five
        /// subscriptions below can reach that chart from inside their callbacks.
        /// </summary>
        private static void WireChartEvents(beeChart.ctlChart2 p)
        {
            MainRibbonForm.ChartEventHandlers2 handlers = new MainRibbonForm.ChartEventHandlers2();
            handlers.Chart = p;
            // A null chart gets no subscriptions.
            if (handlers.Chart == null)
            {
                return;
            }
            handlers.Chart.OnActivated += new EventHandler(handlers.OnChartActivated);
            handlers.Chart.OnClosed += new EventHandler(handlers.OnChartClosed);
            handlers.Chart.OnSelectionChanged += new EventHandler(handlers.OnChartSelectionChanged);
            handlers.Chart.OnCreateOrderManager += new EventHandler(handlers.OnChartRefresh);
            handlers.Chart.OnAfterHistoryDownload += new EventHandler(handlers.OnChartPanelToggle);
        }
    }
}
