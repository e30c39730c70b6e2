using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using OpenInterestCharts;
using galdaLio.Strategies;
using Xunit;

namespace Tests.OpenInterestPerStrikeChart
{
    /// <summary>051: the open interest per strike chart opens on a form and plots, per strike, the unexpired calls' and puts' open interest.</summary>
    public class OpenInterestChartPanelTests
    {
        [Fact]
        public void ThePanelPlotsEachStrikesUnexpiredCallAndPutOpenInterest()
        {
            var symbol = new SymbolSelection { ImportTicker = "OICPTEST" + Guid.NewGuid().ToString("N"), TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime past = DateTime.UtcNow.Date.AddDays(-5), near = DateTime.UtcNow.Date.AddDays(30), far = DateTime.UtcNow.Date.AddDays(60);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (far, 100.0, OptionSeries.CALL, 400.0, 0.0), (far, 100.0, OptionSeries.PUT, 100.0, 0.0),
                    (near, 90.0, OptionSeries.CALL, 150.0, 0.0), (near, 100.0, OptionSeries.CALL, 250.0, 0.0), (near, 90.0, OptionSeries.PUT, 600.0, 0.0),
                    (past, 80.0, OptionSeries.PUT, 5000.0, 0.0));
                underlying.Last = 100.0;
                underlying.Name = "Strike Panel Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var control = new OpenInterestChartPanel { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    control.Strategy = strategy;
                    control.FullRedraw();
                    Application.DoEvents();
                    var view = typeof(OpenInterestChartPanel).GetField("chartView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                    var chart = (Chart)view.GetType().GetField("Chart", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(view);
                    Assert.Equal("Strike Panel Stock", chart.Titles[0].Text);
                    // The expired strike 80 is left out; both expiries of strike 100 add up.
                    Assert.Equal(new[] { 90.0, 100.0 }, chart.Series[0].Points.Select(p => p.XValue));
                    Assert.Equal(new[] { 150.0, 650.0 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                    Assert.Equal(new[] { 600.0, 100.0 }, chart.Series[1].Points.Select(p => p.YValues[0]));
                    control.Dispose();
                }
            });
        }
    }
}
