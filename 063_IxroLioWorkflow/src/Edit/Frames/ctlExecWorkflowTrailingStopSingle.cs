// Stand-in: the editor frame of ExecWorkflowTrailingStopSingle is not in the source. It is the plain base frame,
// plus the proxy wrappers the workflow files call on it. The string decoder's table is not in the source: ႥႠ gives no text.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowTrailingStopSingle : ctlWorkflowItemBaseEditor
    {
        public ctlExecWorkflowTrailingStopSingle(WorkflowExecutor executor)
            : base(executor)
        {
        }

        internal static string ႥႠ(long a, int b, int c, Type d)
        {
            return "";
        }

        internal static int GetManagedThreadId<T>(T thread, int a, char b)
        {
            return (thread as Thread).ManagedThreadId;
        }

        internal static void Write<W>(W bw, int value, int a, char b) where W : BinaryWriter
        {
            bw.Write(value);
        }

        internal static Background GetBackground<S>(S style, int a, int b) where S : VisualStyle
        {
            return style.Background;
        }

        internal static bool ႰႨ(DateTime x, DateTime y, int a, int b)
        {
            return x == y;
        }

        internal static System.Drawing.Font GetFont<C>(C control, int a, int b) where C : Control
        {
            return control.Font;
        }

        internal static object ႰႳ<C, D>(C control, D method, int a, char b) where C : Control where D : Delegate
        {
            return control.Invoke(method);
        }

        internal static ItemStyle ႰႷ<P>(P panel, int a, int b) where P : PanelEx
        {
            return panel.Style;
        }
    }
}
