using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Forms;
using Xunit;

namespace Tests.PortfolioSettingsDialog
{
    /// <summary>Job of 053: the portfolio settings dialog (the ribbon opens it on a portfolio) lists the strategies on its margin tab, and its OK applies the value-at-risk level and holding period and keeps the margin the user entered.</summary>
    public class PortfolioSettingsDialogTests
    {
        private static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void OkAppliesTheValueAtRiskLevelToEveryStrategyAndKeepsTheMargin()
        {
            // A portfolio of two strategies, each one stock trade: MSFT 10 @100 (named "Tech"), AAPL 5 @200 (named "Apple").
            var portfolio = new PortfolioData();
            foreach (var t in new[] { Tuple.Create("MSFT", "Tech", 10, 100.0), Tuple.Create("AAPL", "Apple", 5, 200.0) })
            {
                var strategy = new StrategyContext { Name = t.Item2 };
                var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = t.Item1 });
                Assert.True(strategy.AddSecurity(stock));
                stock.Last = t.Item4;
                Assert.NotNull(stock.AddTrade(t.Item3, TradeLimitPrice.USER_DEFINED_PRICE, t.Item4));
                strategy.Calculate(DateTime.Today);
                portfolio.Strategies[t.Item1] = strategy;
            }

            using (var form = new FrmPortfolioSettings(portfolio))
            {
                form.Show();
                // The margin tab sizes its columns 1.5 s after it is filled; let that run before the form closes.
                var clock = Stopwatch.StartNew();
                while (clock.ElapsedMilliseconds < 1800)
                    Application.DoEvents();

                // The margin tab has one row per strategy; the correlation tab is refused (no licence grants it here).
                var margins = Field(form, "grdGreeks");
                var grid = (beeUI.beeSuperGrid)Field(margins, "superGrid");
                Assert.Equal(new[] { "Apple", "Tech" }, grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => (string)r.Cells[0].Value).OrderBy(n => n).ToArray());
                Assert.False(((DevComponents.DotNetBar.SuperTabItem)Field(form, "stiCorrelation")).Visible);

                // The user enters a margin of 250, picks the 97.5% level with a 10-day holding period, then OK.
                ((beeUI.beeDoubleInput)Field(margins, "quoterSpotShockDoubleInput")).Value = 250;
                var netting = Field(form, "grdNetting");
                var controls = Field(netting, "formControls");
                var levels = (DevComponents.DotNetBar.Controls.ComboBoxEx)controls.GetType().GetField("ExpiryCombo").GetValue(controls);
                levels.SelectedIndex = 1;
                ((DevComponents.Editors.IntegerInput)Field(netting, "holdingPeriodInput")).Value = 10;
                ((DevComponents.DotNetBar.ButtonX)Field(form, "BtOk")).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(250, form.TotalMargin);
            }

            Assert.Equal(VARConfidenceLevel.x97dot5, portfolio.ValueAtRiskConfidenceLevel);
            foreach (var strategy in portfolio.Strategies.Values)
            {
                Assert.Equal(VARConfidenceLevel.x97dot5, strategy.Settings.ConfidenceLevel);
                Assert.Equal(10, strategy.Settings.HoldingPeriod);
                // The strategy's value at risk scales by the level's two-sided quantile, not the 99% fallback.
                Assert.Equal(2.2414, StrategySettings.GetVARStandardDeviation(strategy.Settings.ConfidenceLevel));
            }
        }
    }
}
