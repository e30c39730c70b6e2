/*
 * Handles the chart control's sidebar and menu actions: showing or hiding the side panel,
 * switching it to a chosen tab, starting a report on the current backtest, toggling trade tweeting
 * and raising the hosting form. The Select methods follow one pattern. They clear the book view's
 * source, pick a tab, load the options and chart panels only when these have no current name,
 * force the panel visible, then redraw the chart and call NotifyActiveChart. The book view follows
 * backtest.SourceChart only while the panel is open on the book tab and isUpdating2 is set.
 * SelectReport either hands off to a panel's run handler or builds a BackTester from the
 * backtest's orders and passes it to an analyzer window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeAnalyzer;
using fenviLin;
using calneVo;
using beeScripts;
using Charting;
using Order = fenviLin.TradingObjects.Order;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Flips the panel's visibility. Opening may attach the book view to the source chart, and
        /// closing clears its source so the book stops following the chart.
        /// </summary>
        public void OpenCloseSidebar()
        {
            chartPanel.Visible = !chartPanel.Visible;

            if (chartPanel.Visible)
            {
                // The source is attached only when the book tab is selected and isUpdating2 is
                // true; in any other case the book view keeps its current source.
                if (ReferenceEquals(chartHost.TabStrip.SelectedTab, chartHost.BookTab) && isUpdating2)
                    chartHost.BookView.ChartSource = backtest.SourceChart;

                // Panels load lazily: a null or empty current name means nothing is loaded yet, so
                // a panel that already has a name keeps its state.
                if (string.IsNullOrEmpty(chartHost.OptionsPanel.GetCurrentName()))
                    chartHost.OptionsPanel.PopulateParameters();

                if (string.IsNullOrEmpty(chartHost.ChartPanel.GetCurrentName()))
                    chartHost.ChartPanel.ReloadParameterGrid();
            }
            else
            {
                chartHost.BookView.ChartSource = null;
            }

            // The chart is redrawn after the visibility change, before listeners are told which
            // chart is active.
            StockChartX1.Update();
            NotifyActiveChart();
        }

        public void SelectBook()
        {
            chartHost.TabStrip.SelectedTab = chartHost.BookTab;

            // The tab is set first, so the toggle below sees the book tab and can attach the
            // source chart. If the panel is already open, nothing else changes.
            if (!chartPanel.Visible)
                OpenCloseSidebar();
        }

        public void SelectStrategy()
        {
            // Clears the book source because the book tab is being left. Unlike OpenCloseSidebar,
            // Visible is set to true rather than flipped, so a repeated call keeps the panel open.
            chartHost.BookView.ChartSource = null;
            chartHost.TabStrip.SelectedTab = chartHost.GridTab;

            if (string.IsNullOrEmpty(chartHost.OptionsPanel.GetCurrentName()))
                chartHost.OptionsPanel.PopulateParameters();

            if (string.IsNullOrEmpty(chartHost.ChartPanel.GetCurrentName()))
                chartHost.ChartPanel.ReloadParameterGrid();

            chartPanel.Visible = true;
            StockChartX1.Update();
            NotifyActiveChart();
        }

        public void SelectBacktest()
        {
            chartHost.BookView.ChartSource = null;
            chartHost.TabStrip.SelectedTab = chartHost.OverviewTab;

            if (string.IsNullOrEmpty(chartHost.OptionsPanel.GetCurrentName()))
                chartHost.OptionsPanel.PopulateParameters();

            if (string.IsNullOrEmpty(chartHost.ChartPanel.GetCurrentName()))
                chartHost.ChartPanel.ReloadParameterGrid();

            chartPanel.Visible = true;
            StockChartX1.Update();
            NotifyActiveChart();
        }

        public void SelectAlert()
        {
            chartHost.BookView.ChartSource = null;
            chartHost.TabStrip.SelectedTab = chartHost.OptionsTab;

            if (string.IsNullOrEmpty(chartHost.OptionsPanel.GetCurrentName()))
                chartHost.OptionsPanel.PopulateParameters();

            if (string.IsNullOrEmpty(chartHost.ChartPanel.GetCurrentName()))
                chartHost.ChartPanel.ReloadParameterGrid();

            chartPanel.Visible = true;
            StockChartX1.Update();
            NotifyActiveChart();
        }

        public void SelectExpert()
        {
            chartHost.BookView.ChartSource = null;
            chartHost.TabStrip.SelectedTab = chartHost.ChartTab;

            if (string.IsNullOrEmpty(chartHost.OptionsPanel.GetCurrentName()))
                chartHost.OptionsPanel.PopulateParameters();

            if (string.IsNullOrEmpty(chartHost.ChartPanel.GetCurrentName()))
                chartHost.ChartPanel.ReloadParameterGrid();

            chartPanel.Visible = true;
            StockChartX1.Update();
            NotifyActiveChart();
        }

        public void SelectReport()
        {
            // Stops when the control is disposed or closing, or when no backtest chart exists.
            if (IsDisposed || Disposing || Closing.Value)
                return;

            if (backtest.SourceChart == null)
                return;

            // A named options panel takes priority over the chart panel. Only one run handler
            // fires, and the report path below runs only when both names are empty.
            if (!string.IsNullOrEmpty(chartHost.OptionsPanel.GetCurrentName()))
            {
                chartHost.OptionsPanel.OnRunClicked(null, null);
                return;
            }

            if (!string.IsNullOrEmpty(chartHost.ChartPanel.GetCurrentName()))
            {
                chartHost.ChartPanel.OnRunClicked(null, null);
                return;
            }

            var timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(backtest.SourceChart.GetTimeFrame());

            // With no orders, a dialog naming this chart's Title is shown and no report is built.
            if (backtest.Orders.Count < 1)
            {
                ProgressPanel.ShowTaskDialog(Resources.ctlChart.LocalizedText59(),
                    string.Format(Resources.ctlChart.LocalizedText58(), Title), true, (IWin32Window)null, 483, 384);
                return;
            }

            var strategyOrders = new List<Order>();
            // Orders are sorted by EntryTime, earliest first, and each is passed through the Order
            // constructor into the list the BackTester receives.
            foreach (var kvp in backtest.Orders.OrderBy(t => t.Value.EntryTime))
            {
                var currentOrder = new Order(kvp.Value);
                strategyOrders.Add(currentOrder);
            }

            // The tester gets exactly one series, built from the backtest's series and its source
            // chart.
            var paramList = new List<Serie>
                {
                    ChartExtensions.BuildSerieFromSource(backtest.Series, backtest.SourceChart)
                };

            var tester =
                new BackTester(Resources.frmOrderCancelOrder.DecodeCachedString(13, 5L, 1442577053, 7), 0, 1, paramList,
                    strategyOrders, new List<Param>(),
                    0);

            // Every report folder argument is reportFolder and every template folder argument is
            // templateFolder.
            var lao = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder,
                brameDorFolders.reportFolder, false,
                brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder,
                brameDorFolders.templateFolder,
                brameDorFolders.templateFolder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);

            // Another version's names, pointed at this version's members of the same meaning (the template mode
            // as BacktestChartPanel's report and 009's twin pass it): Holder -> LoadFromDefaultFile,
            // Lingua.English -> ENG, SetDialogManager -> myIDialogManager.
            OptimizationEstimateControl.SetLingua(lao, Lingua.ENG, 446, 439);

            // The dialog manager is assigned before Show, so the window has it from the start.
            lao.myIDialogManager = AnalyzerDialogManager;
            lao.Show();
            try
            {
                // The flags ask the run to send mails, save the report and close once it
                // terminates.
                lao.myUiController.Calcola_Apri_Load_AssegnaReportAForm_Asynk(tester,
                    Resources.frmOrderCancelOrder.DecodeCachedString(0, 10L, 1442577055, 5),
                    backtest.SourceChart.GetChartSymbolKey(), timeFrame,
                    ItaretionMethod.OnMarketDepthClick, backtest.SessionId,
                    BeckTestEngineOptions.SendMails | BeckTestEngineOptions.SaveReport | BeckTestEngineOptions.CloseAfterTermination,
                    GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null handler gives a null status and the method returns. True flips TweetTrades; false
        /// shows a dialog, and only a result of 100 raises refreshRequested.
        /// </summary>
        public static void SetTweetTrades(ctlChart2 c)
        {
            if (c == null) 
                return;
            var stat = twitterStatusHandler == null ? default(bool?) : twitterStatusHandler();

            if (!stat.HasValue) return;

            if (stat.Value)
             c.TweetTrades = !c.TweetTrades;
            else
            {
                if (Resources.DataManager.ShowTaskDialog(Resources.ctlChart.LocalizedText73(), Resources.ctlChart.LocalizedText71(),
                                                         new[] { Resources.ctlChart.LocalizedText74(), Resources.ctlChart.LocalizedText72() },
                                                         (IWin32Window)null,
                                                         Resources.frmEditData.DecodeString(typeof(ChartResourceKeys), 1554630098, 4),
                                                         Resources.frmEditData.DecodeString(typeof(Resources.frmOrderCancelOrder), 1554630098, 4),
                                                         false,
                                                         Resources.frmEditData.DecodeString(typeof(OrderContext2), 1554630098, 4),
                                                         'ƽ', 499) == 100)
                {
                    // Without subscribers, nothing happens after the dialog.
                    if (refreshRequested != null)
                        refreshRequested(null, null);
                }
            }
        }

        /// <summary>
        /// Brings the window that hosts the chart to the front.
        /// </summary>
        internal static void ShowChartWindow(ctlChart2 chart)
        {
            // Returns for a null chart or one not placed on a form. Show runs before Activate so a
            // hidden form is visible before it takes focus.
            Form window = chart?.FindForm();
            if (window == null)
                return;
            window.Show();
            window.Activate();
        }
    }
}
