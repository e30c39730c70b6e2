using System.Drawing;
using System.Windows.Forms;
using beeUI;
using galdaLio.Strategies;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using Xunit;

namespace Tests.WorkflowConditionDialogs
{
    // 064_IxroLio: the strategy alert dialog shows the condition it is given and writes the edit back on OK.
    public class AlertDialogTests
    {
        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        [Fact]
        public void TheAlertDialogWritesTheEditedOperandIntoTheCondition()
        {
            WorkflowExtension.Initialize();
            var strategy = new StrategyContext();
            WorkflowManager manager = ((WorkflowExtension)strategy.FindExtension(typeof(WorkflowExtension))).Manager;
            var item = new WorkflowItem(ref manager) { Name = "alert" };
            var condition = new WorkflowCondition(ref item);
            condition.Operand1.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand1.Property = 5.0;
            condition.Operator = WorkflowOperator.Greater;
            condition.Operand2.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand2.Property = 3.0;

            Cursor.Position = new Point(0, 0);
            using (var dialog = new frmEditStrategyAlert { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
            {
                dialog.Condition = condition;
                dialog.Executor = new ExecWorkflowTextAndSound(ref item);
                dialog.Show();
                Application.DoEvents();

                var first = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<beeDoubleInput>(All(dialog)), d => d.Value == 5.0);
                first.Value = 7.0;
                // The OK button is the one in the dialog's button row (column 3 of the outer table).
                var ok = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<DevComponents.DotNetBar.ButtonX>(All(dialog)),
                    b => b.Parent is TableLayoutPanel t && t.GetColumn(b) == 3 && t.GetRow(b) == 9);
                ok.PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(7.0, condition.Operand1.Property);
                Assert.Equal(WorkflowOperator.Greater, condition.Operator);
                Assert.Equal(3.0, condition.Operand2.Property);
            }
        }
    }

    // 064_IxroLio: selecting a decision node in the workflow designer opens the condition editor on the node's
    // WorkflowCondition; applying the edit writes it back into that condition and the node's label.
    public class ConditionEditorTests
    {
        [Fact]
        public void TheConditionEditorReadsAndWritesTheNodesCondition()
        {
            WorkflowExtension.Initialize();
            var strategy = new StrategyContext();
            WorkflowManager manager = ((WorkflowExtension)strategy.FindExtension(typeof(WorkflowExtension))).Manager;
            var item = new WorkflowItem(ref manager) { Name = "two" };
            var decision = new RhomboidNode(new Point(200, 20), new Size(120, 80));
            var condition = new WorkflowCondition(ref item);
            condition.Operand1.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand1.Property = 5.0;
            condition.Operator = WorkflowOperator.Greater;
            condition.Operand2.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand2.Property = 3.0;
            decision.Tag = condition;
            item.Document.AddElement(decision);

            // Mono sends its own mouse-enter message (WM_USER + 1) to the control under the pointer: keep it off the form.
            Cursor.Position = new Point(0, 0);
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(1000, 650) })
            {
                var designer = new ctlFlowChartDesigner { Dock = DockStyle.Fill };
                form.Controls.Add(designer);
                form.Show();
                designer.Workflow = item;
                item.Document.SelectElement(decision);
                Application.DoEvents();

                // The editor shows the condition's two operands in its value inputs.
                var first = (beeDoubleInput)designer.Controls.Find("tb_valid_minutes", true)[0];
                var second = (beeDoubleInput)designer.Controls.Find("ctl_valid_seconds", true)[0];
                Assert.Equal(5.0, first.Value);
                Assert.Equal(3.0, second.Value);

                first.Value = 7.0;
                ((DevComponents.DotNetBar.ButtonX)designer.Controls.Find("buttonX1", true)[0]).PerformClick();
                Application.DoEvents();

                Assert.Same(condition, decision.Tag);
                Assert.Equal(7.0, condition.Operand1.Property);
                Assert.Equal(WorkflowOperator.Greater, condition.Operator);
                Assert.Equal(3.0, condition.Operand2.Property);
                Assert.Equal(condition.ToString(), decision.Text);
            }
        }
    }
}
