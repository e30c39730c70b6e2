using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar;
using GammaExposureCharts;
using galdaLio.Strategies;
using IxroLio.GammaExposure.Views;
using Xunit;

namespace Tests.GammaExposureExpiriesTab
{
    /// <summary>048: the gamma exposure view, made as the payoff charts compound makes it, over a strategy whose underlying holds a chain.</summary>
    public class GammaExposureViewTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void TheExpiriesTabBuildsItsChartOnTheViewsStrategyAndShowsTheNetExposureOfEachExpiry()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXTEST" + Guid.NewGuid().ToString("N") };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime near = DateTime.UtcNow.Date.AddDays(10), far = DateTime.UtcNow.Date.AddDays(40);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (near, 100.0, OptionSeries.CALL, 10000.0, 0.02),
                    (near, 100.0, OptionSeries.PUT, 5000.0, 0.01),
                    (far, 90.0, OptionSeries.PUT, 4000.0, 0.05));
                underlying.Last = 100.0;
                underlying.Name = "Gamma View Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var view = new CtlViewGammaExposure { Dock = DockStyle.Fill, TabAlignment = eTabStripAlignment.Left, Strategy = strategy, HasCrosshair = true };
                    form.Controls.Add(view);
                    form.Show();
                    // The view opens on its strikes tab; choosing the expiries tab releases that chart and builds the expiries one on the view's strategy.
                    Assert.NotNull(Field(view, "chartHost2"));
                    var tabs = (SuperTabControl)Field(view, "tabControl");
                    tabs.SelectedTabIndex = 1;
                    Assert.Null(Field(view, "chartHost2"));
                    var expiries = (GammaExposureChartControl)Field(view, "dataLoader");
                    Assert.Same(strategy, expiries.Strategy);
                    var chart = (Chart)Field(expiries, "chart");
                    try
                    {
                        view.FullRedraw();
                        for (var until = DateTime.Now.AddSeconds(5); chart.Series[2].Points.Count < 2 && DateTime.Now < until; Thread.Sleep(10))
                            Application.DoEvents();
                        // Net = (call - put) gamma x open interest x 100 x 100 x 100 x 0.01: near 2.0M - 0.5M, far - 2.0M.
                        Assert.Equal(new[] { 1500000.0, -2000000.0 }, chart.Series[2].Points.Select(p => p.YValues[0]).ToArray());
                        Assert.Equal("Gamma View Stock", chart.Titles[1].Text);
                    }
                    finally
                    {
                        // The expiries chart leaves its calculator's worker running when it is disposed; stop it as a new strategy would.
                        expiries.GetType().GetMethod("DetachGammaWatcher", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(expiries, null);
                    }
                    // The history tab's panel takes the view's strategy as well.
                    tabs.SelectedTabIndex = 2;
                    Assert.Same(strategy, ((IxroLio.UI.AbstractPartControl)Field(view, "calculator")).Strategy);
                }
            });
        }
    }
}
