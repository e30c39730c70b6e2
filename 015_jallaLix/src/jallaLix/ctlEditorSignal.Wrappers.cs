// Proxy wrappers the obfuscated files call on ctlEditorSignal: not in the source, written from their calls
// (the trailing char/int arguments are obfuscation and are ignored).
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace jallaLix
{
    public partial class ctlEditorSignal
    {
        internal static bool AreNotEqual<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class => !string.Equals(first as string, second as string);

        internal static Keys GetKeyData<T0>(T0 e, char key1, int key2) where T0 : KeyEventArgs => e.KeyData;

        internal static ElementStyle GetMouseDownStyle<T0>(T0 panel, char key1, char key2) where T0 : PanelControl => panel.StyleMouseDown;

        internal static void SetControlSize<T0>(T0 control, Size size, int key1, int key2) where T0 : Control => control.Size = size;
    }
}
