using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Diagram;
using Xunit;

namespace Tests.StrategyWorkflowList
{
    // 066_IxroLioWorkflow: the strategy's workflow list shows its workflow (start -> decision) in the 064 designer,
    // read-only; editing puts an editable copy in the designer, cancelling ends the edit on the stored workflow.
    public class WorkflowListTests
    {
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T found) return found;
                var inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        private static void AssertTwoNodesAndTheirLink(Document document)
        {
            var elements = document.Elements.Cast<BaseElement>().ToList();
            var start = elements.OfType<StartNode>().Single();
            var decision = elements.OfType<RhomboidNode>().Single();
            var link = elements.OfType<BaseLinkElement>().Single();
            Assert.Same(start, link.Connector1.ParentElement);
            Assert.Same(decision, link.Connector2.ParentElement);
        }

        [Fact]
        public void TheListShowsItsWorkflowInTheDesignerAndEditsACopy()
        {
            WorkflowExtension.Initialize();
            var strategy = new StrategyContext();
            WorkflowManager manager = ((WorkflowExtension)strategy.FindExtension(typeof(WorkflowExtension))).Manager;
            var item = new WorkflowItem(ref manager) { Name = "two" };
            var start = new StartNode(new Rectangle(20, 20, 80, 40));
            var decision = new RhomboidNode(new Point(200, 20), new Size(120, 80));
            item.Document.AddElement(start);
            item.Document.AddElement(decision);
            item.Document.AddLink(start.Connectors[2], decision.Connectors[3]);
            manager.Items.TryAdd(item.ID, item);

            // Mono sends its own mouse-enter message (WM_USER + 1) to the control under the pointer: keep it off the form.
            Cursor.Position = new Point(0, 0);
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(1000, 650) })
            {
                var list = new ctlWorkflowList { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                form.Show();
                list.Strategy = strategy;
                list.FullRedraw();
                Application.DoEvents();

                var designer = Find<ctlFlowChartDesigner>(list);
                Assert.Same(item, designer.Workflow);
                Assert.True(designer.ReadOnly);
                Assert.Same(item.Document, designer.Document);
                AssertTwoNodesAndTheirLink(designer.Document);

                // The user picks the workflow's row, then edits it.
                var row = (DevComponents.DotNetBar.SuperGrid.GridRow)Find<beeUI.beeSuperGrid>(list).PrimaryGrid.Rows[0];
                Assert.Same(item, row.Tag);
                row.IsSelected = true;
                list.EditSelectedWorkflow();
                Application.DoEvents();
                Assert.True(list.Editing);
                Assert.False(designer.ReadOnly);
                Assert.NotSame(item, designer.Workflow);
                Assert.Equal(item.ID, designer.Workflow.ID);
                Assert.NotSame(item.Document, designer.Document);
                AssertTwoNodesAndTheirLink(designer.Document);

                list.CancelChanges();
                Application.DoEvents();
                Assert.False(list.Editing);
                Assert.True(designer.ReadOnly);
                Assert.Same(item, manager.Items[item.ID]);
                Assert.False(item.Editing);
            }
        }
    }
}
