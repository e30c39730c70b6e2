using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Forms;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using Xunit;

namespace Tests.PortfolioQuickAlerts
{
    /// <summary>Job of 053: the portfolio's quick-alerts window lists the quick alerts of every strategy of the portfolio.</summary>
    public class PortfolioQuickAlertsTests
    {
        // start -> decision (the condition) -> (yes) action (a text-and-sound alert): the shape a quick alert has.
        private static void AddQuickAlert(StrategyContext strategy, Security security, WorkflowOperator op, double level, string text, int repeat)
        {
            WorkflowManager manager = ((WorkflowExtension)strategy.FindExtension(typeof(WorkflowExtension))).Manager;
            var item = new WorkflowItem(ref manager) { Name = text, Active = true };
            var start = new StartNode(new Rectangle(0, 0, 80, 40));
            var decision = new RhomboidNode(new Point(150, 0), new Size(120, 80));
            var action = new RectangleNode(new Rectangle(350, 0, 160, 80));
            item.Document.AddElement(start);
            item.Document.AddElement(decision);
            item.Document.AddElement(action);
            item.Document.AddLink(start.Connectors[2], decision.Connectors[3]);
            item.Document.LinkType = LinkType.Yes;
            item.Document.AddLink(decision.Connectors[2], action.Connectors[3]);
            var condition = new WorkflowCondition(ref item) { Operator = op };
            condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
            condition.Operand1.SourceSecurityID = security.ID;
            condition.Operand2.SetFromProperty(new WorkflowOperandProperty(level));
            decision.Tag = condition;
            action.Tag = new ExecWorkflowTextAndSound(ref item) { Text = text, RepeatCount = repeat };
            manager.QuickAlerts.TryAdd(item.ID, item);
        }

        [Fact]
        public void EveryStrategysQuickAlertIsListedUnderItsStrategyName()
        {
            // A portfolio of two strategies, each one stock trade: MSFT 10 @100 (named "Tech"), AAPL 5 @200 (no name, key " AAPL ").
            WorkflowExtension.Initialize();
            var portfolio = new PortfolioData();
            foreach (var t in new[] { Tuple.Create("MSFT", "Tech", 10, 100.0, " MSFT "), Tuple.Create("AAPL", "", 5, 200.0, " AAPL ") })
            {
                var strategy = new StrategyContext { Name = t.Item2 };
                var stock = new UnderlyingStock(null, new DataFeed.SymbolSelection { Symbol = t.Item1 });
                Assert.True(strategy.AddSecurity(stock));
                stock.Last = t.Item4;
                Assert.NotNull(stock.AddTrade(t.Item3, TradeLimitPrice.USER_DEFINED_PRICE, t.Item4));
                strategy.Calculate(DateTime.Today);
                if (t.Item1 == "MSFT")
                    AddQuickAlert(strategy, stock, WorkflowOperator.GreaterEqual, 110, "msft up", 3);
                else
                    AddQuickAlert(strategy, stock, WorkflowOperator.Different, 190, "aapl moved", 1);
                portfolio.Strategies[t.Item5] = strategy;
            }

            var form = FrmPortfolioAllStrategiesQuickAlerts.Create(portfolio);
            try
            {
                // One window per portfolio.
                Assert.Same(form, FrmPortfolioAllStrategiesQuickAlerts.Create(portfolio));
                form.Show();
                Application.DoEvents();

                var grid = (beeUI.beeSuperGrid)typeof(FrmPortfolioAllStrategiesQuickAlerts)
                    .GetField("ssList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var rows = grid.PrimaryGrid.Rows.Cast<GridRow>().ToList();
                Assert.Equal(2, rows.Count);
                string[] Shown(GridRow r) => r.Cells.Cast<GridCell>().Select(c => c.FormattedValue).ToArray();
                var tech = Shown(rows.Single(r => (string)r.Cells[0].Value == "Tech"));
                var aapl = Shown(rows.Single(r => (string)r.Cells[0].Value == "AAPL"));

                // operand 1, the operator as its symbol, operand 2, the alert text, the repeat count, the active flag.
                Assert.Equal(new[] { "MSFT.Last", ">=", "110", "msft up", "3", "True" }, tech.Skip(1).ToArray());
                Assert.Equal(new[] { "AAPL.Last", "<>", "190", "aapl moved", "1", "True" }, aapl.Skip(1).ToArray());
            }
            finally
            {
                FrmPortfolioAllStrategiesQuickAlerts.CloseByPortfolio(portfolio);
            }
            // Closed, the window is gone: the next Create builds a new one.
            Assert.True(form.IsDisposed);
            using (var again = FrmPortfolioAllStrategiesQuickAlerts.Create(portfolio))
                Assert.NotSame(form, again);
        }
    }
}
