/*
 * Declares two nested value types that group fields: one holds a stream, three strings, a text
 * buffer and a row count, and the other holds a component container, a label, a picture box and a
 * check box.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Security.Permissions;
using System.Text;
using System.Web.Hosting;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OrderEntry
{
    internal sealed partial class SymbolSelectionPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Auto layout lets the runtime reorder fields, so this struct cannot be marshaled to
        /// unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ExportState
        {
            internal Stream OutputStream;
            internal string FileName;
            internal string Title;
            internal string Footer;
            internal StringBuilder Buffer;
            /// <summary>
            /// Starts at zero in a new struct; copies of the struct each keep their own count but
            /// share the same Buffer and OutputStream objects.
            /// </summary>
            internal int RowCount;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct PanelControls
        {
            internal IContainer Components;
            internal Label StatusLabel;
            internal PictureBox Logo;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
        }
    }
}
