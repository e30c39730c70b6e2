using System;

namespace IxroLio.UI.Forms.Securities
{
    // String decoders: the table they read is not in the source, so they return no text.
    public partial class frmUnderlyingInfo
    {
        internal static string DecryptString(int id, Type key1, object key2, int key3)
        {
            return "";
        }

        internal static string DecodeString(int id, Type key1, object key2, int key3)
        {
            return "";
        }

        internal static string ႠႤ(int id, Type key1, object key2, int key3)
        {
            return "";
        }
    
        internal static void SetCellSpan(System.Windows.Forms.TableLayoutPanel panel, System.Windows.Forms.Control control, int span, int key1, int key2)
        {
            panel.SetColumnSpan(control, span);
        }

        internal static void SetCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType corner, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerType = corner;
        }
}
}
