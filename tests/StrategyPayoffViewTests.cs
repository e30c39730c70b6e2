using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls.Views;
using galdaLio.Strategies;
using Xunit;

namespace Tests.StrategyPayoffView
{
    /// <summary>056: the payoff view opens on a form with a strategy; its figures strip and its charts follow the same
    /// strategy, its charts' pager sits on the left, and its template and zoom commands run on the charts.</summary>
    public class PayoffViewTests
    {
        [Fact]
        public void TheStripAndTheChartsFollowTheViewsStrategy()
        {
            string ticker = "PAYOFFVIEW" + Guid.NewGuid().ToString("N");
            var symbol = new SymbolSelection { ImportTicker = ticker, Symbol = ticker, TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime near = DateTime.UtcNow.Date.AddDays(30);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (near, 90.0, OptionSeries.CALL, 100.0, 0.0), (near, 90.0, OptionSeries.PUT, 200.0, 0.0));
                underlying.Last = 100.0;
                underlying.Name = "Payoff View Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var view = new ctlPayoff { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    // The constructor moves the pager the designer puts on top to the left.
                    Assert.Equal(eTabStripAlignment.Left, view.compound.PagerAlignment);
                    view.Strategy = strategy;
                    Assert.Same(strategy, view.Strategy);
                    Assert.Same(strategy, view.compound.Strategy);
                    Assert.Same(strategy, view.properties.Strategy);
                    view.HasCrosshair = true;
                    Assert.True(view.compound.HasCrosshair);
                    view.ApplyPayoffTemplate();
                    view.ResetPayoffZoomPan();
                    Application.DoEvents();
                    view.Strategy = null;
                    Assert.Null(view.compound.Strategy);
                    Assert.Null(view.properties.Strategy);
                    view.Dispose();
                    Assert.Null(view.compound);
                }
            });
        }
    }
}
