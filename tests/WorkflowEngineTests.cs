using System;
using System.Drawing;
using System.Linq;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using Xunit;

namespace Tests.WorkflowEngine
{
    // 063_IxroLioWorkflow: a strategy's workflow (a 065 diagram whose decision node holds a condition and whose action node
    // holds an executor) is saved with the strategy's extension data, loaded back and run by the strategy's extension.
    public class WorkflowEngineTests
    {
        // A strategy on a stock at 100, its workflow extension created as the strategy creates it, and a "target" item.
        private static (StrategyContext strategy, UnderlyingStock stock, WorkflowExtension ext, WorkflowItem target) MakeStrategy()
        {
            WorkflowExtension.Initialize();
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new DataFeed.SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            strategy.Calculate(DateTime.Today);
            var ext = Assert.IsType<WorkflowExtension>(strategy.FindExtension(typeof(WorkflowExtension)));
            WorkflowManager manager = ext.Manager;
            var target = new WorkflowItem(ref manager) { Name = "target" };
            manager.Items.TryAdd(target.ID, target);
            return (strategy, stock, ext, target);
        }

        // start -> decision -> (yes) action, the action's executor made by the caller for the item.
        private static WorkflowItem AddItem(WorkflowManager manager, string name, Func<WorkflowItem, WorkflowCondition> condition, Func<WorkflowItem, WorkflowExecutor> executor)
        {
            var item = new WorkflowItem(ref manager) { Name = name, Active = true };
            item.Filters.VerifyTimeSession = false;
            var doc = item.Document;
            var start = new StartNode(new Rectangle(0, 0, 80, 40));
            var decision = new RhomboidNode(new Point(150, 0), new Size(120, 80));
            var action = new RectangleNode(new Rectangle(350, 0, 160, 80));
            doc.AddElement(start);
            doc.AddElement(decision);
            doc.AddElement(action);
            doc.AddLink(start.Connectors[2], decision.Connectors[3]);
            doc.LinkType = LinkType.Yes;
            doc.AddLink(decision.Connectors[2], action.Connectors[3]);
            decision.Tag = condition(item);
            action.Tag = executor(item);
            manager.Items.TryAdd(item.ID, item);
            return item;
        }

        private static WorkflowCondition LastAbove(WorkflowItem item, Security security, double level)
        {
            var cond = new WorkflowCondition(ref item) { Operator = WorkflowOperator.Greater };
            cond.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
            cond.Operand1.SourceSecurityID = security.ID;
            cond.Operand2.SetFromProperty(new WorkflowOperandProperty(level));
            return cond;
        }

        [Fact]
        public void ASavedWorkflowLoadsBackAndItsActionRunsOnlyWhenItsConditionHolds()
        {
            var (strategy, stock, ext, target) = MakeStrategy();
            AddItem(ext.Manager, "runner", item => LastAbove(item, stock, 90), item => new ExecWorkflowActivate(ref item) { ItemID = target.ID });

            ext.SetExtensionData(ext.GetExtensionData());
            var manager = ext.Manager;
            manager.Enabled = true;
            var runner = manager.GetItemByName("runner");
            var loadedTarget = manager.GetItemByName("target");
            Assert.NotSame(target, loadedTarget);
            Assert.False(loadedTarget.Active);

            stock.Last = 80;
            ext.Exec(DateTime.Now);
            Assert.False(loadedTarget.Active);
            Assert.False(runner.ActionsCompleted);

            stock.Last = 100;
            runner.IntervalSeconds = 1;
            System.Threading.Thread.Sleep(1100);
            ext.Exec(DateTime.Now);
            Assert.True(runner.ActionsCompleted);
            Assert.True(loadedTarget.Active);
        }

        [Fact]
        public void EachCheckLogsOnlyTheConditionsOfThatCheck()
        {
            var (strategy, stock, ext, target) = MakeStrategy();
            WorkflowItem runner = AddItem(ext.Manager, "runner", item => LastAbove(item, stock, 90), item => new ExecWorkflowActivate(ref item) { ItemID = target.ID });
            runner.IntervalSeconds = 1;
            var log = (System.Text.StringBuilder)typeof(WorkflowItem).GetField("m_execLog", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(runner);

            stock.Last = 80;
            runner.Exec(DateTime.Now);
            string first = log.ToString();
            System.Threading.Thread.Sleep(1100);
            runner.Exec(DateTime.Now);
            Assert.NotEmpty(first);
            Assert.Equal(first, log.ToString());
        }

        [Fact]
        public void EachExecutorLoadsBackAsItsOwnKind()
        {
            var (strategy, stock, ext, target) = MakeStrategy();
            AddItem(ext.Manager, "off", item => LastAbove(item, stock, 90), item => new ExecWorkflowDeactivate(ref item) { ItemID = target.ID });
            AddItem(ext.Manager, "sell", item => LastAbove(item, stock, 90), item => new ExecWorkflowSell(ref item));
            AddItem(ext.Manager, "stop", item => LastAbove(item, stock, 90), item => new ExecWorkflowTrailingStopSingle(ref item));

            ext.SetExtensionData(ext.GetExtensionData());

            Assert.IsType<ExecWorkflowDeactivate>(ext.Manager.GetItemByName("off").Document.Elements.OfType<RectangleNode>().Single().Tag);
            Assert.IsType<ExecWorkflowSell>(ext.Manager.GetItemByName("sell").Document.Elements.OfType<RectangleNode>().Single().Tag);
            Assert.IsType<ExecWorkflowTrailingStopSingle>(ext.Manager.GetItemByName("stop").Document.Elements.OfType<RectangleNode>().Single().Tag);
        }
    }
}
