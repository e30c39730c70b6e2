using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Workflow;
using Xunit;

namespace Tests.PortfolioStrategiesManager
{
    /// <summary>Job of 053: the portfolio's strategies manager lists its strategies and switches on the hedging and quotes the user ticks.</summary>
    public class PortfolioStrategiesManagerTests
    {
        // PortfolioCharts.StrategyGridForm is internal to 053 (ctlIxroLioPortfolio opens it); it is reached by reflection.
        private static readonly Type FormType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.StrategyGridForm", true);

        [Fact]
        public void TickedHedgeAndQuotesAreSwitchedOnForTheirStrategyOnly()
        {
            // A portfolio of two strategies, each one stock trade: MSFT 10 @100 (named "Tech"), AAPL 5 @200 (named "Apple").
            WorkflowExtension.Initialize();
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
            var tech = portfolio.Strategies["MSFT"];
            var apple = portfolio.Strategies["AAPL"];
            WorkflowManager Manager(StrategyContext s) => ((WorkflowExtension)s.FindExtension(typeof(WorkflowExtension))).Manager;

            using (var form = (Form)Activator.CreateInstance(FormType, new object[] { new List<StrategyContext>(portfolio.Strategies.Values) }))
            {
                form.Show();
                // The column sizing is queued for 500 ms later; let it run before the form closes.
                var clock = Stopwatch.StartNew();
                while (clock.ElapsedMilliseconds < 700)
                    Application.DoEvents();

                var grid = (beeUI.beeSuperGrid)FormType.GetField("superGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var rows = grid.PrimaryGrid.Rows.Cast<GridRow>().ToList();
                // One row per strategy, sorted by name; both start unticked (neither had hedging or its workflow on when loaded).
                Assert.Equal(new object[] { "Apple", "Tech" }, rows.Select(r => r.Cells[0].Value).ToArray());
                Assert.Equal(new object[] { false, false, false, false }, rows.SelectMany(r => new[] { r.Cells[1].Value, r.Cells[2].Value }).ToArray());

                // The user ticks Hedge for Tech and Quotes for Apple, then OK.
                rows[1].Cells[1].Value = true;
                rows[0].Cells[2].Value = true;
                var ok = (DevComponents.DotNetBar.ButtonX)FormType.GetField("buttonX1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ok.PerformClick();
            }

            Assert.True(tech.Settings.DeltaHedge);
            Assert.True(tech.Settings.GlobalHedgeEnable);
            Assert.False(Manager(tech).Enabled);
            Assert.True(Manager(apple).Enabled);
            Assert.False(apple.Settings.DeltaHedge);
            Assert.False(apple.Settings.GlobalHedgeEnable);
        }
    }

    /// <summary>Job of 053's strategy rename (PortfolioData.RenameStrategy): a strategy file held by several portfolios is renamed in each of them.</summary>
    public class PortfolioStrategyRenameTests
    {
        [Fact]
        public void StrategyHeldByTwoPortfoliosIsRenamedInBoth()
        {
            // One saved strategy file ("Tech") added to two portfolios, then renamed "Renamed".
            string folder = Path.Combine(Path.GetTempPath(), "RenameTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Tech.strategy");
            Assert.True(new StrategyContext { Name = "Tech" }.SaveToFile(file, false));
            var first = new PortfolioData();
            var second = new PortfolioData();
            try
            {
                Assert.True(first.AddStrategy(file));
                Assert.True(second.AddStrategy(file));
                var strategy = first.Strategies[file];
                Assert.Same(strategy, second.Strategies[file]);

                Assert.True(PortfolioData.RenameStrategy(strategy, "Renamed", out string renamed, out string error), error);

                Assert.Equal(Path.Combine(folder, "Renamed.strategy"), renamed);
                Assert.True(File.Exists(renamed));
                Assert.False(File.Exists(file));
                Assert.Equal(new[] { renamed }, first.StrategyNames);
                Assert.Equal(new[] { renamed }, second.StrategyNames);
                Assert.Same(strategy, second.Strategies[renamed]);
            }
            finally
            {
                first.Dispose();
                second.Dispose();
                Directory.Delete(folder, true);
            }
        }
    }
}
