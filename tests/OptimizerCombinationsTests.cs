using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using calneVo;
using DataFeed;
using DataFeed.ChartSources;
using fenviLin;
using fenviLin.TradingObjects;
using beeOptimizer;
using beeScripts;
using Xunit;

namespace Tests.OptimizerCombinations
{
    public class OptimizerCombinationTests
    {
        private static Param Range(string name, double start, double end, double step)
            => new Param(name, name, start, end, step, true, start, "", typeof(double));

        // Job "optimise a strategy's parameters": before the run the optimizer counts the grid of
        // parameter combinations it will back-test (the chart shows it, OrderQuantityView.CountCombinations).
        [Fact]
        public void CombinationCount_IsTheProductOfEachRangesValues()
        {
            var script = new StrategyScript();
            script.Params.Add(Range("LEN", 10, 50, 5));     // 10,15,...,50: 9 values
            script.Params.Add(Range("MULT", 1, 3, 1));      // 3 values
            script.Params.Add(Range("FIXED", 7, 7, 0));     // no step: one value
            Assert.Equal(27, beeOptimizerBase.GetCombinationCount(script));

            // A range entered backwards with a positive step is turned round on the script itself.
            var back = Range("BACK", 20, 10, 5);
            script.Params.Add(back);
            Assert.Equal(81, beeOptimizerBase.GetCombinationCount(script));
            Assert.Equal(10, back.StartValue);
            Assert.Equal(20, back.EndValue);
        }

        [Fact]
        public void CombinationCount_TooLargeForAnInt_IsRefused()
        {
            var script = new StrategyScript();
            for (int i = 0; i < 4; i++)
                script.Params.Add(Range("P" + i, 0, 999, 1)); // 1000^4 combinations
            Assert.Throws<ArgumentException>(() => beeOptimizerBase.GetCombinationCount(script));
        }
    }
}

namespace Tests.OptimizerCombinations
{
    public class OptimizerRunTests
    {
        // Ten-day cycle of closes: down from 100 to 92, back up to 102.
        private static readonly double[] Cycle = { 100, 98, 96, 94, 92, 94, 96, 98, 100, 102 };

        private static SortedList<DateTime, DataFeed.Bar> MakeBars()
        {
            var bars = new SortedList<DateTime, DataFeed.Bar>();
            for (int i = 0; i < 80; i++)
            {
                double c = Cycle[i % Cycle.Length];
                var dt = new DateTime(2024, 1, 1).AddDays(i);
                bars.Add(dt, new DataFeed.Bar(dt, c, c + 0.5, c - 0.5, c, 1000));
            }
            return bars;
        }

        // Job "optimise a strategy's parameters" (008 OptimizationRunner): Optimize over the chart source
        // writes one set of the four scripts per combination, with the varied parameter's value and the
        // fixed ones' values put in place of their names, and numbers the combinations for the analyzer.
        [Fact]
        public void Optimize_WritesEachCombinationsScripts()
        {
            var script = new StrategyScript { Script0_Buy = "CLOSE < LEVEL", Script2_ExitLong = "CLOSE > TARGET" };
            script.Params.Add(new Param("LEVEL", "LEVEL", 91, 99, 2, true, 95, "", typeof(double)));
            script.Params.Add(new Param("TARGET", "TARGET", 0, 0, 0, false, "101", "", typeof(double)));
            var optimizer = new beeOptimizerBruteForce(script, MakeBars(), 1, 10000, 1, 1, "T", TimeFrame.d_1_days, "TEST", 0, null, new CancellationTokenSource(), new BrokerCosts());
            var settings = new StrategySettings { QuantityAmountMode = QuantityAmountMode.FixedQuantity, QuantityAmount = 1, InitialCapital = 10000 };
            var source = new SingleAsset(new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "TEST" } }, null);
            int count = 0;

            OptimizationResult result = optimizer.Optimize(true, null, n => count = n, source, settings, false, true);

            Assert.Equal(5, count);
            Assert.Equal(5, result.VettoreRisultati.Length);
            Assert.Equal(new[] { 91d, 93, 95, 97, 99 }, Enumerable.Range(0, 5).Select(k => result.MatriceDellecombinazioni[k, 0]));
            Assert.Equal(new[] { "CLOSE < 93", "", "CLOSE > 101", "" }, result.ListaScriptCompilati[1]);
            Assert.Equal("TEST", result._NomeSottostante);
            Assert.Equal("T", result._SignalName);
        }

        // Each combination's trades become orders that BackTesterOptimizer.Calcola_ByTrade sums into the
        // one-row result the optimizer ranks (net profit, trades, winners).
        [Fact]
        public void CombinationBacktest_SumsItsClosedTrades()
        {
            var bars = MakeBars();
            var bt = new BackTesterOptimizer("T", 10000, 0, new List<Serie> { new Serie("TEST", "TEST", "TEST", bars, TimeFrame.d_1_days) }, "TEST", TimeFrame.d_1_days, 10000, 1);
            var orders = new LinkedList<Order>();
            foreach (var (record, price, qty, signal) in new[] { (54, 92d, 1d, SignalType.ST_Buy), (59, 102d, -1d, SignalType.ST_ExitLong), (64, 96d, 1d, SignalType.ST_Buy), (66, 100d, -1d, SignalType.ST_ExitLong), (74, 92d, 1d, SignalType.ST_Buy), (78, 100d, -1d, SignalType.ST_ExitLong) })
                orders.AddLast(new Order("T", TimeFrame.d_1_days, 0, signal, bars.Keys[record], bars.Keys[record], "TEST", price, price, price, price, qty, 1, 0, 1, record, null));

            BackTestResultsOptimizzer r = bt.Calcola_ByTrade("TEST", "T", TimeFrame.d_1_days, Guid.Empty, BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati, orders, false);

            Assert.Equal(22, r._001_1_TotalNetProfit[0], 6);
            Assert.Equal(3, r._005_1_TotalOpenedTrade[0]);
            Assert.Equal(3, r._500_1_NumberWinningTrade[0]);
        }
    }
}
