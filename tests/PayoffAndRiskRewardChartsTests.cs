using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Payoff.Controls;
using Xunit;

namespace Tests.PayoffAndRiskRewardCharts
{
    /// <summary>Job of 052: a strategy's payoff opens in its payoff chart (ctlSimplePayoff) and beside the price in the
    /// history risk/reward chart (ctlXHistoryRiskReward).</summary>
    public class PayoffChartsTests
    {
        // A stock at 100 with 30 daily bars and a call spread on it: long the 100 call bought at 5, short the 110 call sold
        // at 2, both expiring in 60 days. Net premium 3: at expiry -3 up to 100, then one per point (+2 at 105), +7 from 110.
        private static StrategyContext MakeSpread()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var bars = new BarSerie();
            for (int i = 0; i < 30; i++)
                bars.Append(DateTime.Today.AddDays(i - 30), 99, 101, 98, 100, 1000);
            stock.SetHistoricalData(bars, null);
            foreach (var (strike, qty, price) in new[] { (100.0, 1.0, 5.0), (110.0, -1.0, 2.0) })
            {
                var call = new OptionBlackScholesCall(null, new SymbolSelection());
                call.Strike = strike;
                call.FixedVolatility = 20;
                call.ExpiryDate = DateTime.Today.AddDays(60);
                call.Underlying = stock;
                Assert.True(strategy.AddSecurity(call));
                Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            }
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        private static object Field(object o, string name)
            => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        private static void WaitForPoints(Series series)
        {
            for (var until = DateTime.Now.AddSeconds(20); series.Points.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void ThePayoffChartDrawsTheSpreadsPayoffAtExpiry()
        {
            var strategy = MakeSpread();
            strategy.PayoffTemplate.ShowAtExpiry = true;
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var payoff = new ctlSimplePayoff { Dock = DockStyle.Fill };
                form.Controls.Add(payoff);
                form.Show();
                payoff.Strategy = strategy;

                // The control's worker posts the drawing to the control; the at-expiry curve is its second series.
                var atExpiry = (Series)Field(Field(payoff, "chartView"), "Series2");
                WaitForPoints(atExpiry);

                Assert.Contains(atExpiry.Points, p => p.XValue < 100);
                Assert.Contains(atExpiry.Points, p => p.XValue > 110);
                foreach (var p in atExpiry.Points)
                    Assert.Equal(Math.Min(7, Math.Max(-3, p.XValue - 103)), p.YValues[0], 6);
            }
        }

        [Fact]
        public void TheRiskRewardChartDrawsTheSpreadsPayoffAtExpiryAgainstThePrice()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var chart = new ctlXHistoryRiskReward { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                chart.ShowNoData = false;
                chart.TimeFrame = new PeriodicityPair(Periodicity.Daily, 1);
                chart.Strategy = MakeSpread();
                // Its host redraws a part after handing it a strategy.
                chart.FullRedraw();

                // The redraw reads the daily history, computes the payoff on a task and sends it back to the control; the
                // at-expiry curve is the payoff area's primary series, P/L on X against the price on Y.
                var atExpiry = (Series)Field(Field(chart, "chartState"), "PrimarySeries");
                WaitForPoints(atExpiry);

                Assert.Contains(atExpiry.Points, p => p.YValues[0] < 100);
                Assert.Contains(atExpiry.Points, p => p.YValues[0] > 110);
                foreach (var p in atExpiry.Points)
                    Assert.Equal(Math.Min(7, Math.Max(-3, p.YValues[0] - 103)), p.XValue, 6);
            }
        }
    }
}
