// Proxy wrappers and a decoder the obfuscated files call on ChartIndicator: not in the source, written from their
// calls (the trailing char/int arguments are obfuscation and are ignored); the decoder's table is not in the source.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace beeExpertGenerator
{
    public partial class ChartIndicator
    {
        internal static string FolderWithApplicationStatesFiles => calneVo.UserFolders.AppData;

        internal static bool IsModifierPressed<T0>(T0 e, int key1, char key2) where T0 : KeyEventArgs => e.Control;

        internal static Keys GetKeyCode<T0>(T0 e, int key1, int key2) where T0 : KeyEventArgs => e.KeyCode;

        internal static Point GetMouseLocation<T0>(T0 e, int key1, char key2) where T0 : MouseEventArgs => e.Location;

        internal static AppDomain GetAppDomain(int key1, int key2) => AppDomain.CurrentDomain;

        internal static bool Ⴓ(IntPtr first, IntPtr second, char key1, char key2) => first != second;

        internal static beeScripts.AlertScript ReadAlert<T0>(T0 reader, char key1, int key2) where T0 : System.IO.BinaryReader => beeScripts.SerializationSupport.ReadAlertScript(reader);

        internal static string Ⴄ(object owner, Type marker, int id, int key) => "";
    }
}
