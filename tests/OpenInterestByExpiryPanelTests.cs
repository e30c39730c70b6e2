using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using OpenInterestCharts;
using galdaLio.Strategies;
using Xunit;

namespace Tests.OpenInterestByExpiryPanel
{
    /// <summary>051: the open interest panel opens on a form and plots, per trading class and expiry, the calls' and the puts' open interest.</summary>
    public class OpenInterestPanelTests
    {
        [Fact]
        public void ThePanelPlotsEachUnexpiredExpirysCallAndPutOpenInterestInExpiryOrder()
        {
            var symbol = new SymbolSelection { ImportTicker = "OIPTEST" + Guid.NewGuid().ToString("N"), TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime past = DateTime.UtcNow.Date.AddDays(-5), near = DateTime.UtcNow.Date.AddDays(30), far = DateTime.UtcNow.Date.AddDays(60);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (far, 100.0, OptionSeries.CALL, 400.0, 0.0), (far, 100.0, OptionSeries.PUT, 100.0, 0.0),
                    (near, 90.0, OptionSeries.CALL, 150.0, 0.0), (near, 100.0, OptionSeries.CALL, 250.0, 0.0), (near, 90.0, OptionSeries.PUT, 600.0, 0.0),
                    (past, 100.0, OptionSeries.PUT, 5000.0, 0.0));
                underlying.Last = 100.0;
                underlying.Name = "Panel Test Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var control = new OpenInterestPanel { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    control.Strategy = strategy;
                    control.FullRedraw();
                    Application.DoEvents();
                    var chart = (Chart)typeof(OpenInterestPanel).GetField("chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
                    Assert.Equal("Panel Test Stock", chart.Titles[1].Text);
                    Assert.Equal(new[] { 0.0, 1.0 }, chart.Series[0].Points.Select(p => p.XValue));
                    Assert.Equal(new[] { 400.0, 400.0 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                    Assert.Equal(new[] { 600.0, 100.0 }, chart.Series[1].Points.Select(p => p.YValues[0]));
                    control.Dispose();
                }
            });
        }
    }
}
