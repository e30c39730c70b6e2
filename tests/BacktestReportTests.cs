using System;
using System.Collections.Generic;
using System.Linq;
using beeAnalyzer;
using DataFeed;
using fenviLin;
using fenviLin.TradingObjects;
using Xunit;

namespace Tests.BacktestReport
{
    // Backtest report (003_beeAnalyzer): a backtest of a simple rule on bars made here
    // (004's BackTester) is turned into the report by Tools.CreateStrategyPerformanceReport,
    // as the analyzer does for every result it opens.
    public class BacktestReportTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2);

        private static BackTestResults Backtest(double[] closes)
        {
            var bars = new SortedList<DateTime, Bar>();
            for (int i = 0; i < closes.Length; i++)
                bars.Add(T0.AddDays(i), new Bar(T0.AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000));
            var serie = new Serie("S", "S", "EURUSD", bars, TimeFrame.d_1_days);
            // rule: buy 10 after two rising closes, sell at the first falling close
            var orders = new List<Order>();
            bool inMarket = false;
            for (int i = 2; i < closes.Length; i++)
            {
                if (!inMarket && closes[i] > closes[i - 1] && closes[i - 1] > closes[i - 2]) { orders.Add(MakeOrder(SignalType.ST_Buy, i, closes[i], 10)); inMarket = true; }
                else if (inMarket && closes[i] < closes[i - 1]) { orders.Add(MakeOrder(SignalType.ST_Sell, i, closes[i], -10)); inMarket = false; }
            }
            var bt = new BackTester("bt", 10000, 1, new List<Serie> { serie }, orders, new List<beeScripts.Param>(), 0.5);
            return bt.Calcola("TS", "EURUSD", TimeFrame.d_1_days, ItaretionMethod.ByExecutedOrders, Guid.NewGuid(),
                BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste);
        }

        private static Order MakeOrder(SignalType type, int bar, double price, double qty)
            => new Order("TS", TimeFrame.d_1_days, 0, type, T0.AddDays(bar), T0.AddDays(bar), "EURUSD", price, price, price, price, qty, 1, 1, 1, bar, null);

        [Fact]
        public void Report_OfBacktest_GivesTradesAndSummary()
        {
            double[] closes = { 100, 101, 102, 104, 103, 102, 103, 105, 107, 104 };
            var r = Backtest(closes);

            var report = beeAnalyzer.Tools.CreateStrategyPerformanceReport(r);

            // the report shows the backtest's trades and orders
            Assert.Equal(new[] { 10.0, -10.0 }, report._Trades.Select(t => t.Profit));
            Assert.Equal(4, report.Orders.Count);
            // its settings come from the backtester and the bars
            Assert.Equal(10000.0, report.SettingsInitialCapital);
            Assert.Equal(0.5, report.SettingsSplippage);
            Assert.Equal(TimeFrame.d_1_days, report.SettingsCompression);
            Assert.Equal(T0, report.SettingsStartDate);
            Assert.Equal(T0.AddDays(9), report.SettingsEndDate);
            Assert.Equal(10, report.SettingsNumberOfBar);
            // the cursor starts on the last value: the summary of the whole run
            Assert.Equal(-4.0, report.AtCursorIndex_Summary_AllTrades_TotalNetProfit, 6);
            Assert.Equal(r._001_1_TotalNetProfit.Last(), report.AtCursorIndex_Summary_AllTrades_TotalNetProfit);
            Assert.Equal(r._500_1_NumberWinningTrade.Last(), report.AtCursorIndex_Summary_AllTrades_NumberWinningTrades);
            Assert.Equal(r._200_001_LT_TotalNetProfit.Last(), report.AtCursorIndex_Summary_LongTrades_TotalNetProfit);
        }

        [Fact]
        public void Report_CursorSelectsRunPointAndNoneGivesFallback()
        {
            var r = Backtest(new double[] { 100, 101, 102, 104, 103, 102, 103, 105, 107, 104 });
            var report = beeAnalyzer.Tools.CreateStrategyPerformanceReport(r);

            report.CursorIndexProperty = 0;
            Assert.Equal(r._001_1_TotalNetProfit[0], report.AtCursorIndex_Summary_AllTrades_TotalNetProfit);
            // -1: no run point selected
            report.CursorIndexProperty = -1;
            Assert.Equal(0.0, report.AtCursorIndex_Summary_Piramiding_AvgNumBarsInLosers);
        }
    }
}
