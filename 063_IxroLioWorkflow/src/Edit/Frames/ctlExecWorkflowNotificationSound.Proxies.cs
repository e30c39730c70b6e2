using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Workflow.Edit.Frames
{
    // Proxy wrappers the workflow files call on this class.
    public partial class ctlExecWorkflowNotificationSound
    {
        internal static bool GetIsDisposed<C>(C control, int a, int b) where C : Control
        {
            return control.IsDisposed;
        }

        internal static void SetEnabled<C>(C control, bool value, int a, char b) where C : Control
        {
            control.Enabled = value;
        }

        internal static string GetText<C>(C control, int a, int b) where C : Control
        {
            return control.Text;
        }

        internal static int ReadInt32<R>(R br, char a, char b) where R : BinaryReader
        {
            return br.ReadInt32();
        }

        internal static void SetAlignment<S>(S style, StringAlignment alignment, int a, char b) where S : ItemStyle
        {
            style.Alignment = alignment;
        }

        internal static void SetColumnCount<T>(T panel, int columns, char a, int b) where T : TableLayoutPanel
        {
            panel.ColumnCount = columns;
        }

        internal static void SetFormattedValue<V, E>(E e, V value, int a, int b) where E : GridGetCellFormattedValueEventArgs
        {
            e.FormattedValue = value as string;
        }

        internal static void SetCanvasColor<P>(P panel, Color color, char a, int b) where P : PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static void SetColor1<B>(B background, Color color, int a, char b) where B : Background
        {
            background.Color1 = color;
        }
    }
}
