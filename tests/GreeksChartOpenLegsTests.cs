using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI.Controls;
using Xunit;

namespace Tests.GreeksChartOpenLegs
{
    // 060's greeks chart (IxroLio.UI.Controls.CtlStrategyGreeksChart, the view 052's ctlChartsCompound creates) on a
    // Form under Xvfb with a stock held long 100, a call bought twice and a call bought and sold again (flat): at now it
    // shows a bar per open leg and the strategy's total in the second area; the flat leg gets no bar.
    public class StrategyGreeksChartTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static Series Serie(object chart, string name) => (Series)chart.GetType().GetField(name, Any).GetValue(chart);

        [Fact]
        public void GreeksChartShowsTheOpenLegsAndTheirTotal()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            Assert.NotNull(stock.AddTrade(100, TradeLimitPrice.USER_DEFINED_PRICE, 100));
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(2, TradeLimitPrice.USER_DEFINED_PRICE, 4.5));
            var flat = new OptionBlackScholesCall(null, new SymbolSelection());
            flat.Strike = 110;
            flat.FixedVolatility = 20;
            flat.ExpiryDate = DateTime.Today.AddDays(30);
            flat.Underlying = stock;
            Assert.True(strategy.AddSecurity(flat));
            Assert.NotNull(flat.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 1));
            Assert.NotNull(flat.AddTrade(-1, TradeLimitPrice.USER_DEFINED_PRICE, 1.5));
            strategy.Calculate(DateTime.Today);

            using (var form = new Form { Width = 900, Height = 400 })
            {
                var view = new CtlStrategyGreeksChart { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                view.DisplayType = CtlStrategyGreeksChart.ChartType.ATNOW;
                view.FullRedraw();

                Series delta = Serie(view, "serieDelta");
                Series total = Serie(view, "serieTotalDelta");
                Assert.Equal(2, delta.Points.Count);
                Assert.Single(total.Points);
                Assert.True(call.Delta > 0);
                Assert.Equal(stock.Delta + call.Delta, total.Points[0].YValues[0], 6);
                form.Close();
            }
        }
    }
}
