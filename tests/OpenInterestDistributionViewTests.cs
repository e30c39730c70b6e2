using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.OpenInterest.Charts;
using IxroLio.OpenInterest.Views;
using galdaLio.Strategies;
using Xunit;

namespace Tests.OpenInterestDistributionView
{
    /// <summary>051: the open interest view opens on a form; on its distribution tab it charts, per strike, the cumulative share of the unexpired calls' and puts' open interest.</summary>
    public class OpenInterestViewTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void TheDistributionTabChartsCumulativeCallAndPutShares()
        {
            string ticker = "OIVIEWTEST" + Guid.NewGuid().ToString("N");
            // The chart loads a symbol only once: the name it compares starts empty, so the symbol has one.
            var symbol = new SymbolSelection { ImportTicker = ticker, Symbol = ticker, TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime past = DateTime.UtcNow.Date.AddDays(-5), near = DateTime.UtcNow.Date.AddDays(30);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (near, 90.0, OptionSeries.CALL, 100.0, 0.0), (near, 100.0, OptionSeries.CALL, 100.0, 0.0), (near, 110.0, OptionSeries.CALL, 200.0, 0.0),
                    (near, 90.0, OptionSeries.PUT, 200.0, 0.0), (near, 100.0, OptionSeries.PUT, 100.0, 0.0), (near, 110.0, OptionSeries.PUT, 100.0, 0.0),
                    (past, 80.0, OptionSeries.PUT, 5000.0, 0.0));
                underlying.Last = 100.0;
                underlying.Name = "Distribution Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var view = new CtlViewOpenInterest { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    view.Strategy = strategy;
                    Assert.Equal(CtlViewOpenInterest.SelectedViewEnum.Strikes, view.SelectedView);
                    var state = Field(view, "state");
                    ((DevComponents.DotNetBar.SuperTabControl)Field(state, "TabHost")).SelectedTabIndex = 5;
                    Assert.Equal(CtlViewOpenInterest.SelectedViewEnum.Distribution, view.SelectedView);
                    view.FullRedraw();
                    Application.DoEvents();
                    var distribution = (CtlDistribution)Field(Field(view, "state"), "ChartControl");
                    var chart = (Chart)Field(distribution, "chartGex");
                    Assert.Equal("Distribution Stock", chart.Titles[0].Text);
                    // Calls 100/100/200 rise to 25 % and 50 % of their total; puts 200/100/100 fall to 50 % and 25 %.
                    // Strike 110 (calls at 100 %, puts at 0 %) is trimmed, and the expired put at 80 is left out.
                    Assert.Equal(new[] { 90.0, 100.0 }, chart.Series[0].Points.Select(p => p.XValue));
                    Assert.Equal(new[] { 25.0, 50.0 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                    Assert.Equal(new[] { 50.0, 25.0 }, chart.Series[1].Points.Select(p => p.YValues[0]));
                    // Closing the strategy reaches the built chart too, which keeps what it shows.
                    view.Strategy = null;
                    Assert.Null(distribution.Strategy);
                    Assert.Equal("Distribution Stock", chart.Titles[0].Text);
                    view.Dispose();
                }
            });
        }
    }
}
