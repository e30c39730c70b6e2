using System;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Tools;
using Xunit;

namespace Tests.StrategyEvaluatorGridTab
{
    /// <summary>059: the strategy evaluator (ctlStrategyEvaluatorCompound), made as 056's ctlStrategy makes it (its
    /// evaluator view: the strategy, then redraw on), opens on a form with a strategy of one stock. Its analysis grid
    /// shows on the grid tab with the evaluator's strategy and is freed when the tab is left.</summary>
    public class StrategyEvaluatorTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static void Pump()
        {
            for (var until = DateTime.Now.AddMilliseconds(500); DateTime.Now < until; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void TheGridTabShowsTheStrategysGridAndLeavingItFreesTheGrid()
        {
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(new UnderlyingStock(null, new SymbolSelection { ImportTicker = "EVALA" }) { Last = 100.0 }));
            using (var form = new Form { Width = 1100, Height = 700 })
            {
                var evaluator = new ctlStrategyEvaluatorCompound { Dock = DockStyle.Fill };
                form.Controls.Add(evaluator);
                form.Show();
                ((IxroLio.UI.AbstractPartControl)evaluator).Strategy = strategy;
                evaluator.RedrawEnabled = true;
                Pump();
                var tabs = Field<SuperTabControl>(evaluator, "SuperTabControlStrategyView");
                tabs.SelectedTabIndex = 1;
                Pump();
                var grid = Field<Control>(evaluator, "GridControl");
                Assert.NotNull(grid);
                Assert.Same(strategy, ((IxroLio.UI.AbstractPartControl)grid).Strategy);
                Assert.Same(Field<SuperTabControlPanel>(evaluator, "SuperTabControlPanelGrid"), grid.Parent);
                Assert.Equal(ctlStrategyEvaluatorCompound.StrategyAnalysisView.GRID, evaluator.CurrentView);

                tabs.SelectedTabIndex = 0;
                Pump();
                Assert.Null(Field<Control>(evaluator, "GridControl"));
                Assert.True(grid.IsDisposed);
                Assert.Equal(ctlStrategyEvaluatorCompound.StrategyAnalysisView.CHART, evaluator.CurrentView);
            }
        }
    }
}
