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

namespace Tests.BacktestReportTree
{
    // The backtest report window (003_beeAnalyzer, beeAnalyzerUI): made as the program makes it for a finished
    // backtest (its CompleteReport constructor), it builds the backtest's report node in its tree and opens its summary
    // and chart; the node's reports open through it as MyNTreeNode_RootSignal.Open_Report_* do: each built once from
    // its node's Lazy, docked as a tab of the window's report bar, showing the backtest's StrategyPerformanceReport.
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
        public void Window_BuildsTheReportTreeOfABacktest()
        {
            BackTestResults result = Backtest(new double[] { 100, 101, 102, 104, 103, 102 });
            string folder = Path.Combine(Path.GetTempPath(), "BacktestReport_" + Guid.NewGuid().ToString("N"));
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

                // the window built the backtest's report node: its 13 report nodes, each with the report its tree opens
                var tree = (Nevron.UI.WinForm.Controls.NTreeViewEx)typeof(beeAnalyzerUI).GetField("nTreeViewEx1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                var root = Assert.IsType<MyNTreeNode_RootSignal>(tree.Nodes.Cast<object>().Single());
                Assert.True(root.Expanded);
                Assert.Equal(new[] { typeof(BackTestReport_Summary), typeof(BackTestReport_WinLoss), typeof(BackTestReport_Trades),
                        typeof(BackTestReport_OrdersStats), typeof(BackTestReport_Analysis), typeof(BackTestReport_Annual),
                        typeof(BackTestReport_Monthly), typeof(BackTestReport_Weekly), typeof(BackTestReport_Daily), null,
                        typeof(BackTestReport_Settings), typeof(BackTestReport_Params), typeof(BackTestReport_ChartDotNet) },
                    root.Nodes.Cast<MyNTreeNode>().Select(n => n.myreporttipe));

                // a single backtest's summary and chart are opened with it, the summary's tab selected
                var bar = (DevComponents.DotNetBar.Bar)typeof(beeAnalyzerUI).GetField("ReportsBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                var tabs = bar.Items.OfType<DockContainerItem>().ToList();
                Assert.Equal(2, tabs.Count);
                Assert.Equal(0, bar.SelectedDockTab);
                var summary = Assert.IsType<BackTestReport_Summary>(tabs[0].Control.Controls[0]);
                Assert.IsType<BackTestReport_ChartDotNet>(tabs[1].Control.Controls[0]);
                Assert.Same(result, summary.MyStrategyPerformanceReport.BackTestResult);
                Assert.Same(window._BackTestResults_StrategyPerformanceReport[result], summary.MyStrategyPerformanceReport);

                // opening the summary again through its node finds its tab: no second tab, the same report
                Assert.Same(summary, root.Open_Report_Summary());
                Assert.Equal(2, bar.Items.OfType<DockContainerItem>().Count());
                Assert.Equal(0, bar.SelectedDockTab);

                // the trades node opens the trades report of the same backtest in a new tab, selected
                BackTestReport_Trades trades = root.Open_Report_Trades();
                Assert.Same(summary.MyStrategyPerformanceReport, trades.MyStrategyPerformanceReport);
                Assert.Same(trades, bar.Items.OfType<DockContainerItem>().Last().Control.Controls[0]);
                Assert.Equal(2, bar.SelectedDockTab);
            }
            finally
            {
                window.Dispose();
                Directory.Delete(folder, true);
                foreach (string name in new[] { "", "Target.png", "Scope16.png" })
                    SingletonImagesManager.getInstance().MyImagesCollection.TryRemove(name, out _);
            }
        }
    }
}
