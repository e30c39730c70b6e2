using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Volatility.Controls.Charts;
using Xunit;

namespace Tests
{
    /// <summary>061: the real-time implied volatility view, opened on a form for an underlying with a minute price
    /// history, draws the prices one point a date and leaves a few empty points after the last date.</summary>
    public class CtlRealTimeImpliedVolatilityTests
    {
        [Fact]
        public void TheEmptyPointsFollowTheLastDate()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "RTIV", OptionsData = new OptionsSymbol { Style = OptionClass.EUROPEAN, Method = OptionCalcMethod.BLACKSCHOLES } }) { Last = 100 };
            Assert.True(strategy.AddSecurity(stock));
            strategy.Calculate(DateTime.Today);
            // Prices near 100 a minute apart, for half an hour before now and for half an hour from ten minutes on; the
            // view draws the dates its window keeps.
            DateTime now = DateTime.Now;
            for (int i = 0; i < 30; i++)
            {
                stock.LastPriceHistory.ProcessItem(now.AddMinutes(i - 30), 100 + i * 0.1);
                stock.LastPriceHistory.ProcessItem(now.AddMinutes(i + 10), 100 + i * 0.1);
            }

            using (var form = new Form { Width = 900, Height = 600 })
            {
                var view = new CtlRealTimeImpliedVolatility { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                view.FullRedraw();
                view.FastRedraw();
                Application.DoEvents();

                var chart = (Chart)typeof(CtlRealTimeImpliedVolatility).GetField("volatilityChart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Series prices = chart.Series[0];
                int dates = prices.Points.Count(p => !p.IsEmpty);
                Assert.InRange(dates, 25, 35);
                // The dates take x 0 to dates - 1; the empty points (dates x 20 / 250, rounded, at least one) take the next
                // x values.
                int padding = Math.Max((int)Math.Round(dates * 20d / 250), 1);
                Assert.Equal(Enumerable.Range(0, dates + padding).Select(x => (double)x), prices.Points.Select(p => p.XValue));
                Assert.All(prices.Points.Skip(dates), p => Assert.True(p.IsEmpty));
            }
        }
    }
}
