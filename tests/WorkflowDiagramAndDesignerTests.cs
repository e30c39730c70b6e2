using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;
using Xunit;

namespace Tests.OptionAnalyticsAndWorkflow
{
    // 065_IxroLio: the workflow diagram's document (nodes, links, the flow it computes, saving).
    // 063's engine is not in the build yet (see its csproj).
    public class WorkflowDiagramTests
    {
        private static (Document doc, StartNode start, RectangleNode step) TwoNodeFlow()
        {
            var doc = new Document();
            var start = new StartNode(new Rectangle(0, 0, 80, 40));
            var step = new RectangleNode(new Rectangle(200, 0, 160, 80));
            doc.AddElement(start);
            doc.AddElement(step);
            doc.AddLink(start.Connectors[2], step.Connectors[3]);
            return (doc, start, step);
        }

        [Fact]
        public void ASavedTwoNodeWorkflowLoadsBackWithItsFlow()
        {
            var (doc, start, step) = TwoNodeFlow();
            var loaded = Document.LoadFromStream(doc.SaveToStream());

            Assert.NotNull(loaded);
            var nodes = loaded.Elements.OfType<NodeElement>().ToList();
            Assert.Equal(2, nodes.Count);
            var loadedStart = (BaseElement)loaded.GetStartNode();
            Assert.Equal(start.ID, loadedStart.ID);
            // the link comes back joined to the loaded nodes' own connectors
            var next = loaded.Descend(loadedStart);
            Assert.Single(next);
            Assert.Equal(step.ID, next[0].ID);
            Assert.Equal(new Point(200, 0), next[0].Location);
        }

        [Fact]
        public void ALinkBetweenTwoConnectorsOfOneNodeIsRefused()
        {
            var doc = new Document();
            var node = new RectangleNode(new Rectangle(0, 0, 160, 80));
            doc.AddElement(node);

            Assert.Null(doc.AddLink(node.Connectors[0], node.Connectors[1]));
            Assert.Single(doc.Elements.OfType<BaseElement>());
        }

        [Fact]
        public void DeletingANodeDeletesItsLinks()
        {
            var (doc, start, step) = TwoNodeFlow();
            doc.DeleteElement(step);

            Assert.Empty(doc.Elements.OfType<BaseLinkElement>());
            Assert.Empty(start.Connectors[2].Links.OfType<BaseElement>());
            Assert.Empty(doc.Descend(start));
        }

        [Fact]
        public void TheFlowPassesThroughIntermediateNodesAndSplitsOnYesAndNo()
        {
            var doc = new Document();
            var decision = new RhomboidNode(new Rectangle(0, 0, 160, 80));
            var joint = new IntermediateNode(new Rectangle(300, 0, 20, 20));
            var yes = new RectangleNode(new Rectangle(500, 0, 160, 80));
            var no = new RectangleNode(new Rectangle(500, 200, 160, 80));
            foreach (BaseElement e in new BaseElement[] { decision, joint, yes, no })
                doc.AddElement(e);
            doc.LinkType = LinkType.Yes;
            doc.AddLink(decision.Connectors[2], joint.Connectors[3]);
            // a branch keeps its kind through an intermediate node
            doc.AddLink(joint.Connectors[2], yes.Connectors[3]);
            doc.LinkType = LinkType.No;
            doc.AddLink(decision.Connectors[1], no.Connectors[0]);

            Assert.Equal(new BaseElement[] { yes }, doc.DescendYes(decision).ToArray());
            Assert.Equal(new BaseElement[] { no }, doc.DescendNo(decision).ToArray());
            Assert.Empty(doc.Descend(decision));
            Assert.True(doc.HasYesLink(decision));
        }

        [Fact]
        public void DeletingTheLinkIntoAnIntermediateNodeDropsTheBranchAfterIt()
        {
            var doc = new Document();
            var a = new RectangleNode(new Rectangle(0, 0, 160, 80));
            var joint = new IntermediateNode(new Rectangle(300, 0, 20, 20));
            var b = new RectangleNode(new Rectangle(500, 0, 160, 80));
            foreach (BaseElement e in new BaseElement[] { a, joint, b })
                doc.AddElement(e);
            var into = doc.AddLink(a.Connectors[2], joint.Connectors[3]);
            doc.AddLink(joint.Connectors[2], b.Connectors[3]);
            joint.OutputLinkType = typeof(RightAngleLinkElement);

            doc.DeleteLink(into);

            Assert.Empty(doc.Elements.OfType<BaseLinkElement>());
            Assert.Null(joint.OutputLinkType);
        }

        [Fact]
        public void DeletingASelectionThatHoldsALinkBeforeItsNodesDeletesThemAll()
        {
            var (doc, start, step) = TwoNodeFlow();
            doc.SelectElement(doc.Elements.OfType<BaseLinkElement>().Single());
            doc.SelectElement(start);
            doc.SelectElement(step);

            doc.DeleteSelectedElements();

            Assert.Empty(doc.Elements.OfType<BaseElement>());
            Assert.Equal(0, doc.SelectedElements.Count);
        }

        [Fact]
        public void APlainRightAngleLinkCountsAsAGenericLink()
        {
            var (doc, start, step) = TwoNodeFlow();

            Assert.True(doc.HasGenericLink(start));
            Assert.False(doc.HasGenericLink(step));
        }

        [Fact]
        public void FindElementHitsConnectorsFirstAndTheDecisionDiamondOnlyInside()
        {
            var doc = new Document();
            var decision = new RhomboidNode(new Rectangle(100, 20, 160, 80));
            doc.AddElement(decision);

            Assert.Same(decision, doc.FindElement(new Point(180, 60)));
            // the corner of the bounding box lies outside the diamond
            Assert.Null(doc.FindElement(new Point(108, 92)));
            ConnectorElement east = decision.Connectors[2];
            Point c = new Point(east.Location.X + east.Size.Width / 2, east.Location.Y + east.Size.Height / 2);
            Assert.Same(east, doc.FindElement(c));
        }
    }

    // The designer control on a form, driven by the mouse as a user would.
    public class WorkflowDesignerTests
    {
        private sealed class MouseDesigner : Designer
        {
            public void Down(Point p) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            public void DragTo(Point p) => OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
            public void Up(Point p) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        private static Point Centre(BaseElement e) => new Point(e.Location.X + e.Size.Width / 2, e.Location.Y + e.Size.Height / 2);

        [Fact]
        public void ConnectingTwoNodesWithTheMouseAddsTheLink()
        {
            var doc = new Document();
            var start = new StartNode(new Rectangle(40, 60, 80, 40));
            var step = new RectangleNode(new Rectangle(300, 40, 160, 80));
            doc.AddElement(start);
            doc.AddElement(step);
            using (var form = new Form { Width = 600, Height = 300 })
            {
                var designer = new MouseDesigner { Dock = DockStyle.Fill, Document = doc };
                form.Controls.Add(designer);
                form.Show();
                doc.Action = DesignerAction.Connect;

                designer.Down(Centre(start.Connectors[2]));
                designer.DragTo(Centre(step.Connectors[3]));
                designer.Up(Centre(step.Connectors[3]));

                Assert.Equal(new BaseElement[] { step }, doc.Descend(start).ToArray());
                Assert.Single(doc.Elements.OfType<BaseLinkElement>());
            }
        }

        [Fact]
        public void DraggingASelectedNodeMovesItAndItsLink()
        {
            var doc = new Document();
            var start = new StartNode(new Rectangle(40, 60, 80, 40));
            var step = new RectangleNode(new Rectangle(300, 40, 160, 80));
            doc.AddElement(start);
            doc.AddElement(step);
            var link = doc.AddLink(start.Connectors[2], step.Connectors[3]);
            using (var form = new Form { Width = 600, Height = 300 })
            {
                var designer = new MouseDesigner { Dock = DockStyle.Fill, Document = doc };
                form.Controls.Add(designer);
                form.Show();

                Point from = Centre(step);
                designer.Down(from);
                designer.DragTo(new Point(from.X + 40, from.Y + 60));
                designer.Up(new Point(from.X + 40, from.Y + 60));

                Assert.Same(step, doc.SelectedElements[0]);
                Assert.Equal(new Point(340, 100), step.Location);
                Assert.Equal(Centre(step.Connectors[3]), link.Point2);
            }
        }

        [Fact]
        public void ALinkDroppedOnAFreshIntermediateNodeIsAddedAndFixesItsKind()
        {
            var doc = new Document();
            var step = new RectangleNode(new Rectangle(40, 40, 160, 80));
            var joint = new IntermediateNode(new Rectangle(350, 70, 20, 20));
            doc.AddElement(step);
            doc.AddElement(joint);
            using (var form = new Form { Width = 600, Height = 300 })
            {
                var designer = new MouseDesigner { Dock = DockStyle.Fill, Document = doc };
                form.Controls.Add(designer);
                form.Show();
                doc.Action = DesignerAction.Connect;

                designer.Down(Centre(step.Connectors[2]));
                designer.DragTo(Centre(joint.Connectors[3]));
                designer.Up(Centre(joint.Connectors[3]));

                Assert.Equal(typeof(RightAngleLinkElement), joint.OutputLinkType);
                var link = doc.Elements.OfType<BaseLinkElement>().Single();
                Assert.Same(joint, link.Connector2.ParentElement);
            }
        }

        [Fact]
        public void GocToGscUndoesGscToGocWhenZoomedAndScrolled()
        {
            using (var form = new Form { Width = 600, Height = 300 })
            {
                var designer = new MouseDesigner { Dock = DockStyle.Fill };
                form.Controls.Add(designer);
                form.Show();
                designer.Document.Zoom = 2f;
                designer.AutoScrollMinSize = new Size(3000, 3000);
                designer.AutoScrollPosition = new Point(100, 60);
                Assert.Equal(new Point(-100, -60), designer.AutoScrollPosition);

                var onScreen = new Rectangle(50, 40, 60, 20);

                Assert.Equal(new Rectangle(75, 50, 30, 10), designer.Gsc2Goc(onScreen));
                Assert.Equal(onScreen, designer.Goc2Gsc(designer.Gsc2Goc(onScreen)));
            }
        }
    }
}
