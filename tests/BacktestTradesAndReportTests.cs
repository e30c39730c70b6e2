using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFeed;
using fenviLin;
using fenviLin.TradingObjects;
using Xunit;

namespace Tests.BacktestTradesAndReport
{
    // Backtester (004_fenviLin): orders on bars made here go through BackTester.Calcola as the
    // charts hand them in, and the results through CompleteReport as the report saves them.
    public class BacktestTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2);

        private static Serie MakeSerie(params double[] closes)
        {
            var bars = new SortedList<DateTime, Bar>();
            for (int i = 0; i < closes.Length; i++)
                bars.Add(T0.AddDays(i), new Bar(T0.AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000));
            return new Serie("S", "S", "EURUSD", bars, TimeFrame.d_1_days);
        }

        private static Order MakeOrder(SignalType type, int bar, double price, double qty, double commission)
            => new Order("TS", TimeFrame.d_1_days, 0, type, T0.AddDays(bar), T0.AddDays(bar), "EURUSD", price, price, price, price, qty, 1, commission, 1, bar, null);

        private static BackTestResults Run(List<Order> orders, params double[] closes)
        {
            var bt = new BackTester("bt", 10000, 1, new List<Serie> { MakeSerie(closes) }, orders, new List<beeScripts.Param>(), 0);
            return bt.Calcola("TS", "EURUSD", TimeFrame.d_1_days, ItaretionMethod.ByExecutedOrders, Guid.NewGuid(),
                BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste);
        }

        private static readonly double[] Flat = { 100, 101, 102, 103, 104, 105, 104, 103, 102, 101 };

        [Fact]
        public void Backtest_OfSimpleRule_GivesTradesAndReport()
        {
            // rule: buy 10 after two rising closes, sell at the first falling close
            double[] closes = { 100, 101, 102, 104, 103, 102, 103, 105, 107, 104 };
            var orders = new List<Order>();
            bool inMarket = false;
            for (int i = 2; i < closes.Length; i++)
            {
                if (!inMarket && closes[i] > closes[i - 1] && closes[i - 1] > closes[i - 2]) { orders.Add(MakeOrder(SignalType.ST_Buy, i, closes[i], 10, 1)); inMarket = true; }
                else if (inMarket && closes[i] < closes[i - 1]) { orders.Add(MakeOrder(SignalType.ST_Sell, i, closes[i], -10, 1)); inMarket = false; }
            }
            var r = Run(orders, closes);

            Assert.Equal(new[] { 10.0, -10.0 }, r._Trades.Select(t => t.Profit));
            Assert.Equal(new[] { T0.AddDays(2), T0.AddDays(7) }, r._Trades.Select(t => t.StartDate));
            Assert.Equal(-4.0, r._001_1_TotalNetProfit.Last(), 6);

            // the report saves and reads back the results with their trades
            var ms = new MemoryStream();
            new CompleteReport(new List<BackTestResults> { r }).SaveBinaryWriter(new BinaryWriter(ms));
            ms.Position = 0;
            var back = CompleteReport.ReadBinaryReader(new BinaryReader(ms));
            Assert.Equal(new[] { 10.0, -10.0 }, back.MyBackTestResultCollection.Single()._Trades.Select(t => t.Profit));
            Assert.Equal(new[] { 8.0, -4.0 }, back.MyBackTestResultCollection.Single()._Trades.Select(t => t.CumProfit));
        }

        [Fact]
        public void Rules_ProfitCommissionAndEquity()
        {
            // long: 10 bought at 102, sold at 105, 2 commission per order
            var r = Run(new List<Order> { MakeOrder(SignalType.ST_Buy, 2, 102, 10, 2), MakeOrder(SignalType.ST_Sell, 5, 105, -10, 2) }, Flat);
            Assert.Equal(30.0, r._Trades.Single().Profit, 6);
            Assert.Equal(26.0, r._Trades.Single().CumProfit, 6);
            Assert.Equal(10026.0, r._001_2_EquityLine.Last(), 6);
            Assert.True(r._Trades.Single().IsLongTrade);

            // short: 5 sold at 101, bought back at 98, 1 commission per order
            r = Run(new List<Order> { MakeOrder(SignalType.ST_Short, 1, 101, -5, 1), MakeOrder(SignalType.ST_ExitShort, 8, 98, 5, 1) }, Flat);
            Assert.Equal(15.0, r._Trades.Single().Profit, 6);
            Assert.Equal(13.0, r._Trades.Single().CumProfit, 6);
            Assert.False(r._Trades.Single().IsLongTrade);
        }

        // The report's figures: the adjusted gross profit takes the square root of the wins off their count,
        // buy and hold is the change in percent, net profit is set against the drawdown's size, and a short's
        // drawdown runs from the bar high.
        [Fact]
        public void Rules_ReportFigures()
        {
            Assert.Equal((10 - Math.Sqrt(10)) * 100, fenviLin.Func.FUNCTs.fn_045_1_AdjustedGrossProfit(10, 100), 6);
            Assert.Equal(10.0, fenviLin.Func.FUNCTs.fn_039_1_BuyHoldReturn(100, 110), 6);
            Assert.Equal(2.0, fenviLin.Func.FUNCTs.fn_064_1_NetProfit_on_MaxDrowDown(500, -250), 6);
            Assert.Equal(-10.0, fenviLin.Func.FUNCTs.fn_201_032_ST_MaxIntradayDrowdown(95, 105, 100, -2, 1, 0, SignalType.ST_Sell, 0), 6);
        }

        [Fact]
        public void Rules_StopLossExitCountsAsLosingTrade()
        {
            var r = Run(new List<Order> { MakeOrder(SignalType.ST_Buy, 4, 104, 10, 0), MakeOrder(SignalType.ST_StopLoss, 7, 102, -10, 0) }, Flat);
            Assert.Equal(-20.0, r._Trades.Single().Profit, 6);
            Assert.Equal(1.0, r._551_2_NumberLosingTrade.Last());
            Assert.Equal(0.0, r._551_1_NumberWinningTrade.Last());
        }

        [Fact]
        public void Rules_ReversalIsSplitIntoCloseAndOpen()
        {
            // long 3, then one sell of 5 closes the 3 and opens a short of 2; its commission of 10
            // is shared 6 / 4
            var r = Run(new List<Order> {
                MakeOrder(SignalType.ST_Buy, 1, 100, 3, 0),
                MakeOrder(SignalType.ST_Sell, 4, 104, -5, 10),
                MakeOrder(SignalType.ST_ExitShort, 8, 101, 2, 0) }, Flat);
            Assert.Equal(new[] { 12.0, 6.0 }, r._Trades.Select(t => t.Profit));
            Assert.Equal(new[] { 6.0, 8.0 }, r._Trades.Select(t => t.CumProfit));
        }
    }
}
