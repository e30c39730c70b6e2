// Proxy wrappers the obfuscated files call on ConditionData: not in the source, written from their calls (the
// trailing char/int arguments are obfuscation and are ignored, except where they pick the operation).
using System;
using System.IO;
using System.Windows.Forms;

namespace beeExpertGenerator
{
    public partial class ConditionData
    {
        internal static void ShowErrorDialog<T0, T1, T2>(T1 title, T2 message, bool modal, T0 owner, int key1, int key2) where T0 : IWin32Window where T1 : class where T2 : class
            => beeUI.beeDialogs.ShowTaskError(title as string, message as string, modal, owner);

        internal static bool ReadFlag<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader => reader.ReadBoolean();

        // (key1 XOR key2) 97 adds the handler, 98 removes it (the event accessors that call this).
        internal static Delegate ModifyDelegate<T0, T1>(T0 source, T1 value, char key1, char key2) where T0 : Delegate where T1 : Delegate
            => (key1 ^ key2) == 97 ? Delegate.Combine(source, value) : Delegate.Remove(source, value);

        internal static void DockControl<T0>(T0 control, DockStyle dock, char key1, int key2) where T0 : Control => control.Dock = dock;

        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control => control.Controls;

        internal static void SetControlTag<T0, T1>(T0 control, T1 tag, char key1, char key2) where T0 : Control where T1 : class => control.Tag = tag;

        internal static int IndexOfText<T0, T1>(T0 text, T1 value, int key1, int key2) where T0 : class where T1 : class
            => ((string)(object)text).IndexOf((string)(object)value, StringComparison.Ordinal);
    }
}
