using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using IxroLio.Workflow.Diagram;
using Xunit;

namespace Tests.WorkflowNodeTags
{
    // 065_IxroLio: a workflow's condition and action ride in the Tag of its decision and rectangle nodes and are saved
    // with the document through the handlers the workflow engine (063) registers.
    public class WorkflowTagTests
    {
        [Fact]
        public void TheConditionAndActionOfATwoNodeWorkflowAreSavedWithItsDocument()
        {
            var doc = new Document();
            var start = new StartNode(new Rectangle(0, 0, 80, 40));
            var decision = new RhomboidNode(new Point(150, 0), new Size(120, 80));
            var action = new RectangleNode(new Rectangle(350, 0, 160, 80));
            doc.AddElement(start);
            doc.AddElement(decision);
            doc.AddElement(action);
            doc.AddLink(start.Connectors[2], decision.Connectors[3]);
            decision.Tag = "Last > 100";
            action.Tag = "send message";

            var saveHandler = BaseElement.OnSerializeTag;
            var loadHandler = BaseElement.OnDeserializeTag;
            try
            {
                BaseElement.OnSerializeTag = t => new List<byte>(Encoding.UTF8.GetBytes((string)t));
                BaseElement.OnDeserializeTag = d => Encoding.UTF8.GetString(d.ToArray());
                var loaded = Document.LoadFromStream(doc.SaveToStream());

                Assert.NotNull(loaded);
                Assert.Equal("Last > 100", loaded.Elements.OfType<RhomboidNode>().Single().Tag);
                Assert.Equal("send message", loaded.Elements.OfType<RectangleNode>().Single().Tag);
                Assert.Null(loaded.GetStartNode().Tag);
                // the flow still reaches the decision after the tags' bytes
                Assert.Equal(decision.ID, loaded.Descend(loaded.GetStartNode()).Single().ID);

                // with no handlers registered the tags are left out, and the document still loads
                BaseElement.OnSerializeTag = null;
                var bare = Document.LoadFromStream(doc.SaveToStream());
                Assert.Null(bare.Elements.OfType<RhomboidNode>().Single().Tag);
                Assert.Equal(3, bare.Elements.OfType<NodeElement>().Count());
            }
            finally
            {
                BaseElement.OnSerializeTag = saveHandler;
                BaseElement.OnDeserializeTag = loadHandler;
            }
        }
    }
}
