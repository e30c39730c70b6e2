using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using beeAnalyzer;
using DataFeed;
using DockContainerItem = DevComponents.DotNetBar.DockContainerItem;
using fenviLin;
using fenviLin.TradingObjects;
using Xunit;

namespace Tests.StepQ31
{
    // The backtest report window (003_beeAnalyzer, beeAnalyzerUI): made as the program makes it for a finished
    // backtest (its CompleteReport constructor), then a strategy's summary opened through its report node, as
    // MyNTreeNode_RootSignal.Open_Report_Summary does: the report is built from the node's Lazy, docked as a tab of the
    // window's report bar and shows the backtest's StrategyPerformanceReport.
    public class ReportWindowTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2);

        private static BackTestResults Backtest(double[] closes)
        {
            var bars = new SortedList<DateTime, Bar>();
            for (int i = 0; i < closes.Length; i++)
                bars.Add(T0.AddDays(i), new Bar(T0.AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000));
            var serie = new Serie("S", "S", "EURUSD", bars, TimeFrame.d_1_days);
            var orders = new List<Order>
            {
                new Order("TS", TimeFrame.d_1_days, 0, SignalType.ST_Buy, T0.AddDays(2), T0.AddDays(2), "EURUSD", 102, 102, 102, 102, 10, 1, 1, 1, 2, null),
                new Order("TS", TimeFrame.d_1_days, 0, SignalType.ST_Sell, T0.AddDays(4), T0.AddDays(4), "EURUSD", 103, 103, 103, 103, -10, 1, 1, 1, 4, null),
            };
            var bt = new BackTester("bt", 10000, 1, new List<Serie> { serie }, orders, new List<beeScripts.Param>(), 0.5);
            return bt.Calcola("TS", "EURUSD", TimeFrame.d_1_days, ItaretionMethod.ByExecutedOrders, Guid.NewGuid(),
                BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste);
        }

        [Fact]
        public void Window_OpensTheSummaryOfABacktest()
        {
            BackTestResults result = Backtest(new double[] { 100, 101, 102, 104, 103, 102 });
            string folder = Path.Combine(Path.GetTempPath(), "StepQ31_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The window's string decoders give no names (their tables are not in the source), so it looks most
            // images up under the empty name, and it names two the image manager does not load: the shared manager
            // gets an image under each.
            foreach (string name in new[] { "", "Target.png", "Scope16.png" })
                SingletonImagesManager.getInstance().MyImagesCollection[name] = new System.Drawing.Bitmap(16, 16);
            var window = new beeAnalyzerUI(new CompleteReport(new List<BackTestResults> { result }), folder, folder, folder, false,
                folder, folder, folder, folder, folder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
            try
            {
                Assert.Same(result, window.MyReportCompleto.MyBackTestResultCollection.Single());

                StrategyPerformanceReport performance = beeAnalyzer.Tools.CreateStrategyPerformanceReport(result);
                var bar = (DevComponents.DotNetBar.Bar)typeof(beeAnalyzerUI).GetField("ReportsBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                var root = new MyNTreeNode_RootSignal(window, bar, performance) { Text = "TS" };
                var node = new MyNTreeNode_Signal(window, performance, root) { Text = "Summary", myreporttipe = typeof(BackTestReport_Summary) };
                node.Tag = new Lazy<BackTestReport_Summary>(() =>
                {
                    IDynamicHelpViewer viewer = window.myUiController;
                    return new BackTestReport_Summary(node, performance, ref viewer, window._MyImageManager);
                });
                root.Nodes.Add(node);

                BackTestReport_Summary summary = root.Open_Report_Summary();

                Assert.NotNull(summary);
                Assert.Same(performance, summary.MyStrategyPerformanceReport);
                var tab = bar.Items.OfType<DockContainerItem>().Single();
                Assert.Equal("Summary [ TS ]", tab.Text);
                Assert.Same(summary, tab.Control.Controls[0]);
                Assert.Equal(0, bar.SelectedDockTab);
                // opening it again finds the tab already open: no second tab, the same report
                Assert.Same(summary, root.Open_Report_Summary());
                Assert.Single(bar.Items.OfType<DockContainerItem>());
            }
            finally
            {
                window.Dispose();
                Directory.Delete(folder, true);
            }
        }
    }
}
