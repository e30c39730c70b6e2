using System;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.GammaScalping.Views;
using Xunit;

namespace Tests.GammaScalpingView
{
    /// <summary>049: the gamma scalping view, opened on a form over a strategy, asks its host for the strategy settings.</summary>
    public class GammaScalpingViewTests
    {
        [Fact]
        public void ClickingTheLegsTitleRaisesTheViewsRequestForTheStrategySettings()
        {
            var strategy = new StrategyContext();
            var underlying = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "GSVTEST" });
            underlying.Last = 100.0;
            Assert.True(strategy.AddSecurity(underlying));
            strategy.Calculate(DateTime.Today);
            using (var form = new Form { Width = 900, Height = 700 })
            {
                var view = new CtlGammaScalpingView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                view.FullRedraw();
                // ctlStrategy listens to this event with its properties handler (ctlStrategy.MonteCarloView).
                int requests = 0;
                view.OnRequestOpenStrategySettings += (sender, e) => requests++;

                // The legs grid's moneyness title is the button that asks for the settings.
                var title = (Button)view.Controls.Find("btnExpiry", true)[0];
                title.PerformClick();
                Assert.Equal(1, requests);
                form.Close();
            }
        }
    }
}
