// Stand-in: the editor frame of ExecWorkflowActivate/ExecWorkflowDeactivate is not in the source. It is the plain
// base frame (the base class shows and saves nothing of its own), plus the proxy wrappers the workflow files call on it.
// The string decoder's table is not in the source: ႷႰ gives no text.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowActivateDeactivate : ctlWorkflowItemBaseEditor
    {
        public ctlExecWorkflowActivateDeactivate(WorkflowExecutor executor)
            : base(executor)
        {
        }

        // The text helpers' set-up the static constructors run before any display text is looked up: what it readies is
        // the string table, which is not in the source, so there is nothing to set up.
        internal static void Ⴅ()
        {
        }

        internal static string ႷႰ(int a, char b, int c)
        {
            return "";
        }

        // Perceived brightness (0..255) of a colour.
        internal static int ႷႼ(Color color, char a, int b)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
        }

        internal static void SetColumnSpan<C, T>(T panel, C control, int span, int a, int b) where C : Control where T : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }

        internal static void SetColorSchemePart<T>(T color, eColorSchemePart part, int a, char b) where T : ColorEx
        {
            color.ColorSchemePart = part;
        }
    }
}
