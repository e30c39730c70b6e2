// Proxy wrappers the obfuscated files call on ctlEditorAlert: not in the source, written from their calls
// (the trailing char/int arguments are obfuscation and are ignored).
using System.IO;
using beeUserFunctionManager;
using DevComponents.DotNetBar;

namespace jallaLix
{
    public partial class ctlEditorAlert
    {
        public static UserFunctionManager GetUserFunctionManager(char key1, int key2) => UserFunctionManager.Instance;

        internal static int ReadInt32<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader => reader.ReadInt32();

        /// <summary>The user functions a script is run with.</summary>
        internal static UserFunctionManager DecodeString(char key1, int key2) => UserFunctionManager.Instance;

        internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, int key1, int key2) where T0 : ElementStyle => style.TextAlignment = alignment;
    }
}
