using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using OpenInterestCharts;
using galdaLio.Strategies;
using Xunit;

namespace Tests.OpenInterestByExpiryChart
{
    /// <summary>051: the open interest by expiry chart opens on a form and plots, per trading class and expiry, puts' over calls' open interest.</summary>
    public class OpenInterestByExpiryChartTests
    {
        [Fact]
        public void TheChartPlotsEachUnexpiredExpirysPutCallRatioInExpiryOrder()
        {
            var symbol = new SymbolSelection { ImportTicker = "OIETEST" + Guid.NewGuid().ToString("N"), TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime past = DateTime.UtcNow.Date.AddDays(-5), near = DateTime.UtcNow.Date.AddDays(30), far = DateTime.UtcNow.Date.AddDays(60);
                // Near: 400 calls, 600 puts; far: 400 calls, 100 puts; the expired puts are left out.
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (far, 100.0, OptionSeries.CALL, 400.0, 0.0), (far, 100.0, OptionSeries.PUT, 100.0, 0.0),
                    (near, 90.0, OptionSeries.CALL, 150.0, 0.0), (near, 100.0, OptionSeries.CALL, 250.0, 0.0), (near, 90.0, OptionSeries.PUT, 600.0, 0.0),
                    (past, 100.0, OptionSeries.PUT, 5000.0, 0.0));
                underlying.Last = 100.0;
                underlying.Name = "Expiry Test Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var control = new OpenInterestChartPart { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    // As the open interest view's fourth tab does: hand it the strategy, then a full redraw.
                    control.Strategy = strategy;
                    control.FullRedraw();
                    Application.DoEvents();
                    var chart = (Chart)typeof(OpenInterestChartPart).GetField("chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
                    Assert.Equal("Expiry Test Stock", chart.Titles[1].Text);
                    // One point per expiry at sequential X, the near one first: 600 / 400 and 100 / 400.
                    Assert.Equal(new[] { 0.0, 1.0 }, chart.Series[0].Points.Select(p => p.XValue));
                    Assert.Equal(new[] { 1.5, 0.25 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                    Assert.Equal(new[] { near, far }, chart.Series[0].Points.Select(p => ((Tuple<OptionChainTradingClassExpirySelection, double>)p.Tag).Item1.Expiry));
                    control.Dispose();
                }
            });
        }
    }
}
