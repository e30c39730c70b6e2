using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using fenviLin;
using fenviLin.TradingObjects;
using Xunit;

namespace Tests.StepT4
{
    // The trade figures the backtest reports read (004_fenviLin Trade.T4.cs), on trades the backtester makes:
    // open/closed and winner as the engine marks them, excursions in points from the trade's bars.
    public class TradeReportFiguresTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2);

        private static Order MakeOrder(SignalType type, int bar, double price, double qty)
            => new Order("TS", TimeFrame.d_1_days, 0, type, T0.AddDays(bar), T0.AddDays(bar), "EURUSD", price, price, price, price, qty, 1, 0, 1, bar, null);

        [Fact]
        public void Backtest_Trades_GiveExcursionsAndOpenFlags()
        {
            // bars: high = close + 1, low = close - 1
            double[] closes = { 100, 101, 102, 106, 100, 103, 104, 105 };
            var bars = new SortedList<DateTime, Bar>();
            for (int i = 0; i < closes.Length; i++)
                bars.Add(T0.AddDays(i), new Bar(T0.AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000));
            var serie = new Serie("S", "S", "EURUSD", bars, TimeFrame.d_1_days);
            var orders = new List<Order>
            {
                MakeOrder(SignalType.ST_Buy, 2, 102, 10),
                MakeOrder(SignalType.ST_Sell, 5, 103, -10),
                MakeOrder(SignalType.ST_Buy, 6, 104, 10),
            };
            var bt = new BackTester("bt", 10000, 1, new List<Serie> { serie }, orders, new List<beeScripts.Param>(), 0);
            var r = bt.Calcola("TS", "EURUSD", TimeFrame.d_1_days, ItaretionMethod.ByExecutedOrders, Guid.NewGuid(),
                BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste);

            Trade closed = r._Trades[0];
            Assert.False(closed.IsOpenTrade);
            Assert.True(closed.IsWinner);
            Assert.Equal(TradeType.LongProfit, closed.Type);
            // entry 102; bars 2..5: highest high 107, lowest low 99
            Assert.Equal(5.0, closed.MFEpips, 6);
            Assert.Equal(3.0, closed.MaePips, 6);
            Assert.Equal(1.0, closed.WinnerPoints, 6);
            Assert.Equal(T0.AddDays(5), closed.ExitDateTime);

            Trade open = r._Trades[1];
            Assert.True(open.IsOpenTrade);
            Assert.Null(open.ExitDateTime);
        }
    }
}
