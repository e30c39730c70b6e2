using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Diagram;
using Xunit;

namespace Tests.WorkflowDesignerDisplay
{
    // 064_IxroLio: the workflow designer shows the workflow it is given (start -> decision).
    public class WorkflowDesignerTests
    {
        private static Control Find<T>(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return c;
                var found = Find<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void TheDesignerShowsTheWorkflowsNodes()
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

            using (var form = new Form { Size = new Size(1000, 650) })
            {
                var designer = new ctlFlowChartDesigner { Dock = DockStyle.Fill };
                form.Controls.Add(designer);
                form.Show();
                designer.Workflow = item;
                Application.DoEvents();

                Assert.Same(item.Document, designer.Document);
                var diagram = Find<Designer>(designer);
                using (var bitmap = new Bitmap(diagram.Width, diagram.Height))
                {
                    diagram.DrawToBitmap(bitmap, new Rectangle(Point.Empty, diagram.Size));
                    // The decision node's centre is painted, unlike the empty canvas below it.
                    Assert.NotEqual(bitmap.GetPixel(260, 300).ToArgb(), bitmap.GetPixel(260, 60).ToArgb());
                }
            }
        }
    }
}
