using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.PortfolioTotalsGrid
{
    /// <summary>Job of 053: the portfolio control's totals grid shows the summed figures of the portfolio's trades.</summary>
    public class PortfolioTotalsGridTests
    {
        // PortfolioCharts.PortfolioGridControl is internal to 053 (ctlIxroLioPortfolio creates it); it is reached by reflection.
        private static readonly Type GridType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PortfolioGridControl", true);

        [Fact]
        public void TotalsRowShowsTheSumOfTheTwoTrades()
        {
            // A portfolio of two strategies, each one stock trade: MSFT 10 bought at 100 (last 110), AAPL 5 bought at 200 (last 190).
            var portfolio = new PortfolioData();
            foreach (var t in new[] { Tuple.Create("MSFT", 10, 100.0, 110.0), Tuple.Create("AAPL", 5, 200.0, 190.0) })
            {
                var strategy = new StrategyContext();
                var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = t.Item1 });
                Assert.True(strategy.AddSecurity(stock));
                stock.Last = t.Item4;
                Assert.NotNull(stock.AddTrade(t.Item2, TradeLimitPrice.USER_DEFINED_PRICE, t.Item3));
                strategy.Calculate(DateTime.Today);
                portfolio.Strategies[t.Item1] = strategy;
            }
            portfolio.Calculate(DateTime.Today);

            using (var form = new Form { Width = 900, Height = 160 })
            {
                var control = (IxroLio.UI.AbstractPartControl)Activator.CreateInstance(GridType, true);
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                GridType.GetProperty("Portfolio").SetValue(control, portfolio);
                form.Show();
                control.FullRedraw();
                Application.DoEvents();

                var grid = (beeUI.beeSuperGrid)GridType.GetField("m_grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                var row = (GridRow)grid.PrimaryGrid.Rows[0];
                object Cell(PortfolioData.Properties p) => row.Cells[grid.GetColumnByID(p)].Value;

                // The default layout is shown, and the totals row holds the two trades' sums: +100 and -50 unrealized, 10 + 5 delta.
                Assert.True(grid.GetColumnByID(PortfolioData.Properties.UnRealized).Visible);
                Assert.Equal(50.0, Convert.ToDouble(Cell(PortfolioData.Properties.UnRealized)), 6);
                Assert.Equal("15", Convert.ToString(Cell(PortfolioData.Properties.Delta)));
                Assert.False(grid.GetColumnByID(PortfolioData.Properties.Notes).Visible);
            }
        }

        /// <summary>A suspended strategy's margin counts in the adjusted margin scaled by its margin multiplier, and in full in the baseline.</summary>
        [Fact]
        public void SuspendedStrategyMarginIsScaledByItsMultiplierInTheAdjustedMargin()
        {
            // The suspended strategy's snapshot: a margin of 1000 at each of the ten points, multiplier 50%.
            var portfolio = new PortfolioData();
            portfolio.SuspendedStrategies["MSFT"] = new SuspendedStrategyData
            {
                MarginMultiplierPercent = 50,
                MarginPoints = Enumerable.Repeat(-1000.0, 10).ToList(),
            };

            portfolio.Calculate(DateTime.Today);

            Assert.Equal(1000.0, portfolio.MarginBaseline, 6);
            Assert.Equal(500.0, portfolio.MarginAdjusted, 6);
        }
    }
}
