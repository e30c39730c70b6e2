using System;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.OpenInterest.Views;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;
using Xunit;

namespace Tests.PayoffChartsOpenInterestPage
{
    /// <summary>052: the payoff charts compound opens on a form with a strategy; its open interest page builds the view on
    /// demand and reports which of that view's charts is shown.</summary>
    public class ChartsCompoundTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void TheOpenInterestPageBuildsItsViewAndReportsTheViewShown()
        {
            string ticker = "COMPOUNDTEST" + Guid.NewGuid().ToString("N");
            var symbol = new SymbolSelection { ImportTicker = ticker, Symbol = ticker, TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime near = DateTime.UtcNow.Date.AddDays(30);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (near, 90.0, OptionSeries.CALL, 100.0, 0.0), (near, 90.0, OptionSeries.PUT, 200.0, 0.0));
                underlying.Last = 100.0;
                underlying.Name = "Compound Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var compound = new ctlChartsCompound { Dock = DockStyle.Fill };
                    form.Controls.Add(compound);
                    form.Show();
                    compound.Strategy = strategy;
                    Assert.Equal(ctlChartsCompound.CurrentViewEnum.Payoff, compound.CurrentView);
                    var views = Field(compound, "ChartControls");
                    Assert.Null(Field(views, "OpenInterestView"));
                    // The pager's fifth page is open interest: turning to it builds the view and redraws it.
                    ((SuperTabControl)Field(views, "MainTabControl")).SelectedTabIndex = 4;
                    Application.DoEvents();
                    var view = (CtlViewOpenInterest)Field(views, "OpenInterestView");
                    Assert.NotNull(view);
                    Assert.Same(strategy, view.Strategy);
                    Assert.Equal(ctlChartsCompound.CurrentViewEnum.OpenInterestStrikes, compound.CurrentView);
                    // The view's own sixth tab is the distribution chart; the compound reports it on its next redraw.
                    ((SuperTabControl)Field(Field(view, "state"), "TabHost")).SelectedTabIndex = 5;
                    compound.FullRedraw();
                    Application.DoEvents();
                    Assert.Equal(ctlChartsCompound.CurrentViewEnum.OpenInterestDistribution, compound.CurrentView);
                    compound.Strategy = null;
                    compound.Dispose();
                }
            });
        }
    }
}
