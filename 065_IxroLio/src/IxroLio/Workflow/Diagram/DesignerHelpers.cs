using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxroLio.Workflow.Diagram
{
    /// <summary>
    /// Proxy helpers the diagram's files call on Designer: not in the source. The trailing char/int arguments are
    /// obfuscation and are ignored. The string table DecodeString reads is not in the source, so it returns no text.
    /// </summary>
    public partial class Designer : UserControl
    {
        internal static string DecodeString(Type owner, int index, int key) => string.Empty;

        internal static Color GetColorFromStringRepresentation(string name) => Color.FromName(name);

        /// <summary>Its colour table is not in the source: a neutral grey.</summary>
        internal static Color GetNamedColor(int key, int salt) => Color.Gray;

        internal static string GetTypeName(Type type, int key, int salt) => type.FullName;

        internal static byte[] ReadByteArray(BinaryReader br, int count, int key, char salt) => br.ReadBytes(count);
    }
}
