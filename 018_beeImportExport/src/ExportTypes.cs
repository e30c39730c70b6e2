namespace beeImportExport
{
    // Holds the obfuscated build's start-up hook and text decoders (DecodeString, ႠႳ); their tables are not in
    // the source, so they return no text.
    // GetFileUserPassword reads the password a script file was saved with (the editor, 015, asks for it).
    public static class Importer
    {
        internal static void Ⴐ()
        {
        }

        internal static string DecodeString(int a, int b, char c) { return ""; }

        internal static string ႠႳ(int a, int b, char c) { return ""; }

        // Unhooks a click handler from a control.
        internal static void ႷႷ<T0, T1>(T0 control, T1 handler, int a, int b) where T0 : System.Windows.Forms.Control where T1 : class
        {
            control.Click -= handler as System.EventHandler;
        }

        // Unhooks an item-notify handler from a tree list.
        internal static void ႰႷ<T0, T1>(object treeList, T1 handler, int a, int b) where T1 : class
        {
            ((Nevron.UI.WinForm.Controls.NTreeList)treeList).ItemNotify -= handler as Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler;
        }

        public static string GetFileUserPassword(string path)
        {
            using (var stream = System.IO.File.OpenRead(path))
            {
                dynamic file = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
                return file.Get_UserPassword_Password();
            }
        }
    }
}

namespace beeImportExport.My
{
    /// <summary>The My.Application of this library, which MyProject hands out, with the proxy wrappers the
    /// Exporter calls (the trailing arguments are obfuscation and are ignored unless they pick the action).</summary>
    internal sealed class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
        // The text of a value.
        internal static string ႠႰ<T>(T value, char a, int b) { return value.ToString(); }

        // The name of a file.
        internal static string GetName<T>(T file, int a, int b) where T : System.IO.FileSystemInfo { return file.Name; }

        // Checks (key 48) or unchecks a node and the nodes under it.
        internal static void ႠႣ<T>(T node, int a, char b) where T : Nevron.UI.WinForm.Controls.NTreeNode
        {
            var listNode = node as Nevron.UI.WinForm.Controls.NTreeListNode;
            if (listNode != null)
                listNode.CheckState = (a ^ b) == 48 ? Nevron.UI.WinForm.Controls.ItemCheckState.Checked : Nevron.UI.WinForm.Controls.ItemCheckState.Unchecked;
            foreach (Nevron.UI.WinForm.Controls.NTreeNode child in node.Nodes)
                ႠႣ(child, a, b);
        }

        // Whether a value is missing or empty.
        internal static bool IsNullOrEmpty<T>(T value, char a, int b) { return string.IsNullOrEmpty(value as string); }

        // The folder for temporary files.
        internal static string GetTempPath(char a, int b) { return System.IO.Path.GetTempPath(); }

        // The obfuscator's check call before loading; it has no work of its own.
        internal static void Ⴈ(int a, char b) { }
    }
}
