using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Workflow.Edit.Frames
{
    // Proxy wrappers the workflow files call on this class; the string decoder's table is not in the source: Ⴗ gives no text.
    public partial class ctlWorkflowItemBaseEditor
    {
        internal static string Ⴗ(int a, object b, int c, long d)
        {
            return "";
        }

        // The embedded-assembly resolver's lookup; no assembly is embedded in the source.
        internal static object Ⴗ(int a, int b, long c, string id, object d, long e, ResolveEventArgs args)
        {
            return null;
        }

        internal static StyleType GetStyleType<T>(T e, int a, char b) where T : GridGetCellStyleEventArgs
        {
            return e.StyleType;
        }

        internal static object GetTag<T>(T element, int a, char b) where T : GridElement
        {
            return element.Tag;
        }

        internal static bool GetCheckBox<T>(T checkBox, char a, int b) where T : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            return checkBox.Checked;
        }

        internal static bool ႠႷ(Guid x, Guid y, int a, int b)
        {
            return x != y;
        }

        internal static void SetAccessibleRole<C>(C control, AccessibleRole role, int a, int b) where C : Control
        {
            control.AccessibleRole = role;
        }

        internal static void Seek<S>(S stream, long offset, SeekOrigin origin, int a, int b) where S : Stream
        {
            stream.Seek(offset, origin);
        }

        internal static Color GetBlack(int a, int b)
        {
            return Color.Black;
        }
    }
}
