// Missing members of ConditionTreeForm, written from their callers.
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlertEditor
{
    partial class ConditionTreeForm
    {
        // what the clipboard held before a temporary value: its data object and each format's data
        internal sealed class DragPayload
        {
            internal Dictionary<string, object> Data;
            internal IDataObject Transfer;
        }

        // the embedded resources this hook resolved are not in the source
        internal static void HookResourceResolve()
        {
        }

        internal static void SetRichText<T0, T1>(T1 box, T0 rtf, char key, int check) where T0 : class where T1 : RichTextBox => box.Rtf = (string)(object)rtf;
    }
}
