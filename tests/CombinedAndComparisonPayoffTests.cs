using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Payoff.Controls;
using Xunit;

namespace Tests.CombinedAndComparisonPayoff
{
    /// <summary>Jobs of 052: a portfolio's strategies open together in the combined payoff chart (ctlCombinedPayoff), the
    /// portfolio's payoff view; a strategy and the ones it is compared with open in the comparison payoff chart
    /// (ctlComparisonPayoff).</summary>
    public class PayoffChartsTests
    {
        // A strategy on a stock at 100 holding calls expiring in 60 days, each (strike, quantity, premium).
        private static StrategyContext MakeStrategy(params (double strike, double qty, double price)[] calls)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            foreach (var (strike, qty, price) in calls)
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
            => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void TheCombinedChartHoldsEachStrategysPayoffAtExpiry()
        {
            // A 100/110 call spread for a net 3 and a long 105 call bought at 2.
            var spread = MakeStrategy((100, 1, 5), (110, -1, 2));
            var call = MakeStrategy((105, 1, 2));
            var portfolio = new PortfolioData();
            portfolio.Strategies["spread"] = spread;
            portfolio.Strategies["call"] = call;
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var payoff = new ctlCombinedPayoff { Dock = DockStyle.Fill };
                form.Controls.Add(payoff);
                form.Show();
                payoff.Portfolio = portfolio;
                // Its host redraws a part after handing it a portfolio.
                payoff.FullRedraw();

                // Each strategy has its own series (tagged with it); the control's worker sums the curves and posts them back
                // to the control. X is the move from the price in percent (-20 to +20), so the price is 100 + X.
                var chart = (Chart)Field(Field(payoff, "chartView"), "RiskChart");
                Series Of(StrategyContext s) => chart.Series.Single(x => x.Tag == s);
                for (var until = DateTime.Now.AddSeconds(20); (Of(spread).Points.Count == 0 || Of(call).Points.Count == 0) && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                Assert.Equal(250, Of(spread).Points.Count);
                Assert.Equal(250, Of(call).Points.Count);
                foreach (var p in Of(spread).Points)
                    Assert.Equal(Math.Min(7, Math.Max(-3, 100 + p.XValue - 103)), p.YValues[0], 6);
                foreach (var p in Of(call).Points)
                    Assert.Equal(Math.Max(0, 100 + p.XValue - 105) - 2, p.YValues[0], 6);
            }
        }
    
        [Fact]
        public void TheComparisonChartHoldsTheStrategysAndTheComparedOnesPayoffAtExpiry()
        {
            var spread = MakeStrategy((100, 1, 5), (110, -1, 2));
            var call = MakeStrategy((105, 1, 2));
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var payoff = new ctlComparisonPayoff { Dock = DockStyle.Fill };
                form.Controls.Add(payoff);
                form.Show();
                // The strategy and its four comparison slots (the first holds the long call).
                payoff.WorkingStrategies = new List<StrategyContext> { call, null, null, null };
                payoff.Strategy = spread;
                payoff.FullRedraw();

                // The control's worker computes the curves and posts them back to the control; the strategy's at-expiry curve
                // is its primary series, the first comparison slot's the secondary series.
                var main = (Series)Field(payoff, "primarySeries");
                var compared = (Series)Field(payoff, "secondarySeries");
                for (var until = DateTime.Now.AddSeconds(20); (main.Points.Count == 0 || compared.Points.Count == 0) && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                Assert.Contains(main.Points, p => p.XValue < 100);
                Assert.Contains(main.Points, p => p.XValue > 110);
                foreach (var p in main.Points)
                    Assert.Equal(Math.Min(7, Math.Max(-3, p.XValue - 103)), p.YValues[0], 2);
                Assert.Contains(compared.Points, p => p.XValue > 105);
                foreach (var p in compared.Points)
                    Assert.Equal(Math.Max(0, p.XValue - 105) - 2, p.YValues[0], 2);
            }
        }
    }
}
