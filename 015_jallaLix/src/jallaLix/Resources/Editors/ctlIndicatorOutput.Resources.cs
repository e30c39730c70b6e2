// The ctlIndicatorOutput resource class and the proxy wrappers the obfuscated files call on it: not in
// the source, written from their calls (trailing char/int arguments are obfuscation and are ignored).
// The string table of DecodeString and of the text getters is not in the source: they return no text.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace jallaLix.Resources.Editors
{
    internal sealed class ctlIndicatorOutput
    {
        internal static string DecodeString(int length, object unused1, int key, object unused2) => "";

        internal static string GetText() => "";

        internal static string GetLabelText() => "";

        internal static bool CompareStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
            => string.Equals(first as string, second as string);

        internal static void SetExpandButtonType(GridPanel panel, ExpandButtonType type, int key1, int key2) => panel.ExpandButtonType = type;

        internal static bool QueryControlState(Control control, int key1, char key2) => control.IsHandleCreated;

        internal static void AddKeyUpHandler<T0, T1>(T0 control, KeyEventHandler handler, char key1, int key2) where T0 : Control => control.KeyUp += handler;
    }
}
