using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using beeOptimizer;
using beeScripts;
using fenviLin;
using fenviLin.TradingObjects;
using garraTra;
using Xunit;

namespace Tests.StockScannerAndOptimizerResults
{
    // 002_garraTra: the stock scanner opens (its period menu is titled while it is built) and lists the symbols given to it.
    public class ScannerTests : IDisposable
    {
        // A feed as the scanner sees it: a name, its symbols' identification and its settings (the default bars count of a new row).
        private sealed class FeedProxy : RealProxy
        {
            private readonly DataFeedConfig config = new DataFeedConfig { HistoryDefaultBarsCount = 300 };

            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "TM3Feed"
                    : call.MethodName == "get_CONFIG" ? config
                    : call.MethodName == "GetSymbolIdentification" ? ((DataFeed.SymbolSelection)call.Args[0]).Symbol
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        public void Dispose() => AvailableDataFeeds.DataFeeds.Remove("TM3Feed");

        [Fact]
        public void ScannerOpensAndListsItsSymbolsWithTheChosenPeriod()
        {
            AvailableDataFeeds.DataFeeds["TM3Feed"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            var aaa = new DataFeed.SymbolSelection { Symbol = "AAA", DataFeed = "TM3Feed" };

            using (var scanner = new ctlScanner())
            {
                scanner.AddSymbol(aaa);
                scanner.AddSymbol(aaa); // the same symbol is listed once
                scanner.AddSymbol(new DataFeed.SymbolSelection { Symbol = "BBB", DataFeed = "TM3Feed" });
                scanner.AddSymbol(new DataFeed.SymbolSelection { Symbol = "CCC", DataFeed = "NoSuchFeed" }); // no feed: not listed

                var rows = scanner.GetWorkspaceData().symbols.Selections;
                Assert.Equal(new[] { "AAA", "BBB" }, rows.Select(s => s.SymbolSelection.Symbol));
                Assert.All(rows, s => Assert.Equal((Periodicity.Daily, 1, 300), (s.Periodicity, s.Interval, s.BarsCount)));

                scanner.SetAllTimeframe(Periodicity.Minutely, 5);
                Assert.All(scanner.GetWorkspaceData().symbols.Selections, s => Assert.Equal((Periodicity.Minutely, 5), (s.Periodicity, s.Interval)));
            }
        }
    }
}

namespace Tests.StockScannerAndOptimizerResults
{
    // 022_beeOptimizer: the result analyzer reads each combination's figures (its grid's columns) from the combination's back-test.
    public class ResultAnalyzerTests
    {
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

        [Fact]
        public void EachCombinationsFiguresAreReadFromItsBacktest()
        {
            var bars = new SortedList<DateTime, DataFeed.Bar>();
            for (int i = 0; i < 40; i++)
            {
                double c = Cycle[i % Cycle.Length];
                var dt = new DateTime(2024, 1, 1).AddDays(i);
                bars.Add(dt, new DataFeed.Bar(dt, c, c + 0.5, c - 0.5, c, 1000));
            }
            // LEVEL 92: bought at 92 and sold at 102 twice (+20); LEVEL 96: bought at 96, sold at 100 (+4); LEVEL 99: no trade.
            var results = new[] { Backtest(bars, (4, 9), (14, 19)), Backtest(bars, (6, 8)), null };
            for (int k = 0; k < 2; k++) results[k]._NumeroCombinazione = k;
            var result = new OptimizationResult(DateTime.Now, new List<Param> { new Param("LEVEL", 92) }, null, new double[,] { { 92 }, { 96 }, { 99 } }, results, 10000, "TEST", "T");

            using (var analyzer = new ResultAnalyzer(result))
            {
                Assert.Equal(new[] { 1d, 2 }, new[] { 0, 1 }.Select(k => analyzer.GetMeasureValue(result, k, 0))); // numbered from one
                Assert.Equal(new[] { 20d, 4, 0 }, new[] { 0, 1, 2 }.Select(k => analyzer.GetMeasureValue(result, k, 1))); // net profit; no trades: 0
                Assert.Equal(new[] { 2d, 1 }, new[] { 0, 1 }.Select(k => analyzer.GetMeasureValue(result, k, 2))); // trades
                Assert.Equal(20, analyzer.GetMeasureValue(result, 0, 99)); // an unknown column reads the net profit
                Assert.Equal(10, analyzer.GetMeasureValue(result, 0, 13)); // average winning trade
                Assert.Equal(results[0]._502_2_AveragLoosingTrade[0], analyzer.GetMeasureValue(result, 0, 14)); // average losing trade
            }
        }
    }
}
