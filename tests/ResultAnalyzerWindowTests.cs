using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;
using fenviLin.TradingObjects;
using beeOptimizer;
using beeScripts;
using Xunit;

namespace Tests.ResultAnalyzerWindow
{
    public class ResultAnalyzerWindowTests
    {
        // Ten-day cycle of closes: down from 100 to 92, back up to 102.
        private static readonly double[] Cycle = { 100, 98, 96, 94, 92, 94, 96, 98, 100, 102 };

        // One combination's back-test as the optimizer sums it (BackTesterOptimizer.Calcola_ByTrade): a long per (entry, exit) bar.
        private static BackTestResultsOptimizzer Backtest(SortedList<DateTime, DataFeed.Bar> bars, params (int entry, int exit)[] trades)
        {
            var bt = new BackTesterOptimizer("T", 10000, 0, new List<Serie> { new Serie("TEST", "TEST", "TEST", bars, TimeFrame.d_1_days) }, "TEST", TimeFrame.d_1_days, 10000, 1);
            var orders = new LinkedList<Order>();
            foreach (var (entry, exit) in trades)
                foreach (var (record, qty, signal) in new[] { (entry, 1d, SignalType.ST_Buy), (exit, -1d, SignalType.ST_ExitLong) })
                {
                    double price = bars.Values[record].Close;
                    orders.AddLast(new Order("T", TimeFrame.d_1_days, 0, signal, bars.Keys[record], bars.Keys[record], "TEST", price, price, price, price, qty, 1, 0, 1, record, null));
                }
            return bt.Calcola_ByTrade("TEST", "T", TimeFrame.d_1_days, Guid.Empty, BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati, orders, false);
        }

        private static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        // Job 11 "optimise parameters": the result analyzer opens over an optimisation's result as 008's
        // OptimizationRunner creates it (5-argument constructor); its grid lists a row per combination and
        // choosing a row raises OptimizationRowSelectionEvent with that row's parameter values.
        [Fact]
        public void ResultWindow_ListsTheCombinations_AndAChosenRowRaisesItsParameters()
        {
            var bars = new SortedList<DateTime, DataFeed.Bar>();
            for (int i = 0; i < 40; i++)
            {
                double c = Cycle[i % Cycle.Length];
                var dt = new DateTime(2024, 1, 1).AddDays(i);
                bars.Add(dt, new DataFeed.Bar(dt, c, c + 0.5, c - 0.5, c, 1000));
            }
            // LEVEL 92: two trades (+20); LEVEL 96: one trade (+4); LEVEL 99: no trade, no result.
            var results = new[] { Backtest(bars, (4, 9), (14, 19)), Backtest(bars, (6, 8)), null };
            for (int k = 0; k < 2; k++) results[k]._NumeroCombinazione = k;
            var result = new OptimizationResult(DateTime.Now, new List<Param> { new Param("LEVEL", 92) }, null, new double[,] { { 92 }, { 96 }, { 99 } }, results, 10000, "TEST", "T");

            string folder = Path.Combine(Path.GetTempPath(), "z5_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            var analyzer = new ResultAnalyzer(result, folder, folder, Optimizer_Chart_Settings.Default_Single_Chart_Settings, folder);
            try
            {
                var raised = new List<ResultAnalyzer.OptimizationRowSelectionArgs>();
                analyzer.OptimizationRowSelectionEvent += (s, e) => raised.Add(e);
                analyzer.Show();
                Application.DoEvents();

                // The result grid loads its rows on demand (virtual rows): one per combination, the one
                // without a result left blank.
                var grid = All(analyzer).OfType<SuperGridControl>().Single(g => g.Name == "ResultGrid");
                var rows = Enumerable.Range(0, grid.PrimaryGrid.VirtualRowCount).Select(i => (GridRow)grid.PrimaryGrid.GetRowFromIndex(i)).ToList();
                Assert.Equal(3, rows.Count);
                // Sorted on the first measure (the combination's number, from one), highest first.
                Assert.Equal(new[] { 1, 0 }, rows.Take(2).Select(r => ((BackTestResultsOptimizzer)r.Tag)._NumeroCombinazione));
                Assert.Null(rows[2].Tag);

                analyzer.selectRow(rows[0]);

                ResultAnalyzer.OptimizationRowSelectionArgs args = Assert.Single(raised);
                Assert.Equal("96", args.parameters["LEVEL"]);
                Assert.Equal(10000, args.initialCapital);
                Assert.Equal(BacktestTrailingMode.None, args.trailingStopMode);
            }
            finally
            {
                analyzer.Close();
                analyzer.Dispose();
                Directory.Delete(folder, true);
            }
        }
    }
}
