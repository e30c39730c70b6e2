/*
 * Switches the chart host between its tabs and builds backtest reports from the orders the chart
 * has recorded. SelectAlert and SelectExpert disconnect the book view, select a tab and reset any
 * order or price chart that has no strategy name. SelectReport and CreateReportResults first hand
 * the work to the order chart, then the price chart, if either has a strategy name. Otherwise they
 * feed the stored orders and bar series to a BackTester, either in an analyzer window or by a
 * direct run that adds its results to a report. OnSidebarTabChanged keeps the book view connected
 * only while the first tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Charting;
using fenviLin;
using fenviLin.TradingObjects;
using calneVo;
using lorreRia;
using zalneBex;
using beeScripts;
using DataFeed;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Disconnects the book view before leaving for the third tab, because OnSidebarTabChanged
        /// reconnects it only on the first tab; charts with no strategy name are reset or refreshed
        /// so they don't keep earlier content.
        /// </summary>
        public void SelectAlert()
        {
            chartHost.bookView?.Disconnect();
            chartHost.tabControl.SelectedTab = chartHost.thirdTab;
            if (string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()))
                chartHost.orderChart.ResetStrategy();
            if (string.IsNullOrEmpty(chartHost.priceChart.GetStrategyName()))
                chartHost.priceChart.RefreshChart(false);
            ChartPanel.Visible = true;
            StockChartX1.Update();
            RaiseChartChanged();
        }

        /// <summary>
        /// Does the same steps as SelectAlert but selects the second tab.
        /// </summary>
        public void SelectExpert()
        {
            chartHost.bookView?.Disconnect();
            chartHost.tabControl.SelectedTab = chartHost.secondTab;
            if (string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()))
                chartHost.orderChart.ResetStrategy();
            if (string.IsNullOrEmpty(chartHost.priceChart.GetStrategyName()))
                chartHost.priceChart.RefreshChart(false);
            ChartPanel.Visible = true;
            StockChartX1.Update();
            RaiseChartChanged();
        }

        public void SelectReport()
        {
            // Returns early once the control is disposed, disposing or marked as closing, so no
            // run or window starts during teardown.
            if (IsDisposed || Disposing || Closing.Value)
                return;
            // The order chart's strategy takes precedence over the price chart's; the chart's own
            // orders are reported only when neither chart has a strategy name.
            if (!string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()))
            {
                chartHost.orderChart.OnRunClick(null, null);
                return;
            }
            if (!string.IsNullOrEmpty(chartHost.priceChart.GetStrategyName()))
            {
                chartHost.priceChart.OnRefreshClick(null, null);
                return;
            }
            // With no orders, a message naming the chart Title is shown and no analyzer window is
            // opened.
            if (objectProperties.OrdersById.Count < 1)
            {
                MessageBox.Show(string.Format(Resources.ctlChart.LocalizedText071(), Title), Resources.ctlChart.LocalizedText072());
                return;
            }

            var ordini = new List<Order>();

            // Orders are sorted ascending by Data_Generazione_Segnale, so the backtester receives
            // them in that order, each wrapped in a new Order.
            foreach (var item in objectProperties.OrdersById.OrderBy(s => s.Value.Data_Generazione_Segnale))
            {
                Order data = new Order(item.Value);
                ordini.Add(data);
            }

            var serieCollection = new List<Serie>();
            serieCollection.Add(ChartSelectionExtensions.ToSerie(objectProperties.BarSeries, ChartSelection));

            // The BackTester gets an empty name and an empty parameter list, and its single series
            // comes from the bar series cut to the current ChartSelection.
            BackTester bt2 = new BackTester("", 0.0, 1.0, serieCollection, ordini, new List<Param>(), 0.0);
            var analyzerUI = new beeAnalyzer.beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, beeAnalyzer.GeneralReportTemplateApplicationMode_Enum.TemplateName);
            analyzerUI.SelectedLanguage = beeAnalyzer.Lingua.Italiano;
            analyzerUI.SetDialogManager(AnalyzerDialogManager);
            // The window is shown before the calculation starts; if ChartSelection is null at this
            // point, the window stays open with nothing calculated.
            analyzerUI.Show();
            // Any exception thrown while starting the asynchronous calculation is discarded by the
            // empty catch below.
            try
            {
                var selection = ChartSelection;
                if (selection == null)
                    return;
                // Other versions' enum names, pointed at this version's members of the same meaning: Close_WithBiasCorrection -> ByDataSerie.
                analyzerUI.myUiController.Calcola_Apri_Load_AssegnaReportAForm_Asynk(bt2, "", selection.SymbolSelection.Symbol, ChartSelectionExtensions.ToTimeFrame(selection), ItaretionMethod.ByDataSerie, objectProperties.SessionId, BeckTestEngineOptions.DataFeedMode | BeckTestEngineOptions.MultiThreading | BeckTestEngineOptions.HighPerformance, beeAnalyzer.GeneralReportTemplateApplicationMode_Enum.TemplateName);
            }
            catch { }
        }

        /// <summary>
        /// Toggles c.TweetTrades only when it disagrees with the provider. For example, a provider
        /// answer of true with TweetTrades false turns it on. An answer of false with TweetTrades
        /// true asks for confirmation; OK invokes activeChartChanged and turns it off, Cancel
        /// leaves it on.
        /// </summary>
        public static void SetTweetTrades(ctlChart c)
        {
            if (c == null)
                return;

            // A missing provider yields null through the null-conditional call, which ends the
            // method with no change.
            bool? tweetTrades = TwitterStatusProvider?.Invoke();
            switch (tweetTrades)
            {
                case null:
                    return;
                case true:
                    if (c.TweetTrades)
                        return;
                    break;
                default:
                    if (!c.TweetTrades)
                        return;
                    if (MessageBox.Show(Resources.ctlChart.LocalizedText084(), Resources.ctlChart.LocalizedText086(), MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;
                    activeChartChanged?.Invoke(null, null);
                    break;
            }
            c.TweetTrades = !c.TweetTrades;
        }

        /// <summary>
        /// Strategy delegation comes before the null check on cr, so a strategy's GenerateReport
        /// can receive a null report.
        /// </summary>
        public virtual void CreateReportResults(CompleteReport cr)
        {
            if (!string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()))
            {
                chartHost.orderChart.Controller.GenerateReport(cr);
                return;
            }
            if (!string.IsNullOrEmpty(chartHost.priceChart.GetStrategyName()))
            {
                chartHost.priceChart.Strategy.GenerateReport(cr);
                return;
            }
            if (cr == null)
                return;
            // A fresh ChartSelection built from GetChartSelection supplies both the time frame and
            // the series cut, so they match each other.
            var selection2 = new ChartSelection(GetChartSelection());
            TimeFrame timeFrame = ChartSelectionExtensions.ToTimeFrame(selection2);
            if (objectProperties.OrdersById.Count < 1)
                return;

            try
            {
                    var ordini3 = new List<Order>();
                    foreach (var item in objectProperties.OrdersById.OrderBy(s => s.Value.Data_Generazione_Segnale))
                    {
                        Order data = new Order(item.Value);
                        ordini3.Add(data);
                    }

                    var serieCollection2 = new List<Serie>();
                    serieCollection2.Add(ChartSelectionExtensions.ToSerie(objectProperties.BarSeries, selection2));


                    BackTester bt2 = new BackTester("", 0.0, 1.0, serieCollection2, ordini3, new List<Param>() , 0.0);


                    // Only a result that is a BackTestResults is added to the report; a null or
                    // any other returned type is ignored.
                    object bt = null;

                    try
                    {
                        // A failed run is logged and saved, then leaves bt null, so no result is
                        // added and the outer handler never sees it.
                        // Other versions' enum names, pointed at this version's members of the same meaning: Close_WithBiasCorrection -> ByDataSerie.
                        bt = GoBackTestUtility.RunExpert(bt2, "", EffectiveOrdersSymbol.Symbol, timeFrame, ItaretionMethod.ByDataSerie, objectProperties.SessionId, BeckTestEngineOptions.DataFeedMode | BeckTestEngineOptions.MultiThreading | BeckTestEngineOptions.HighPerformance);
                    }
                    catch (Exception ex)
                    {
                        bt = null;
                        Logger.Main.Error(nameof(CreateReportResults), ex);
                        DataManager.SaveException(ex.ExtendedMessage(-1));
                    }
                    if (bt is BackTestResults)
                        cr.MyBackTestResultCollection.Add(bt as BackTestResults);
                
            }
            catch (Exception ex)
            {
                Logger.Main.Error(nameof(CreateReportResults), ex);
                MessageBox.Show(ex.ExtendedMessage(-1));
            }
        }

        /// <summary>
        /// Handles the sidebar's tab change; a sender that is not a SuperTabControl is ignored.
        /// </summary>
        private void OnSidebarTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            var tabControl = sender as DevComponents.DotNetBar.SuperTabControl;
            if (tabControl == null)
                return;
            if (tabControl.SelectedTab == chartHost.firstTab)
            {
                // Nothing is connected before initialization, when there is no selection, or when
                // the host has no book view.
                if (!isInitialized2)
                    return;
                if (ChartSelection == null)
                    return;
                var book = chartHost.bookView;
                if (book == null)
                    return;
                // Points the book at the effective order symbol and the last price of the bar
                // series.
                book.ChangeChartSelection(EffectiveOrdersSymbol, objectProperties.BarSeries.GetLastPrice(), true);
            }
            else
            {
                // Every tab other than the first disconnects the book view; the null-conditional
                // call allows a host with no book view.
                chartHost.bookView?.Disconnect();
            }
        }
    }
}
