// Proxy wrappers on the alert editor (jallaLix.ctlEditorAlert) that AlertScriptEditor calls: not in the source, written
// from their calls (the trailing arguments are obfuscation and are ignored). The editor's script text sits in its
// FastColoredTextBox.
using System;
using System.Windows.Forms;

namespace RichTextEditing
{
    internal sealed partial class CountInputForm
    {
        // subscribes to changes of the alert editor's script text
        internal static void ႷႣ<T0, T1>(T0 editor, T1 handler, int key1, int key2) where T0 : jallaLix.ctlEditorAlert where T1 : Delegate
        {
            FastColoredTextBoxNS.FastColoredTextBox box = FindScriptBox(editor);
            if (box != null)
                box.TextChanged += (s, e) => ((EventHandler)(object)handler)(s, EventArgs.Empty);
        }

        internal static FastColoredTextBoxNS.FastColoredTextBox FindScriptBox(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is FastColoredTextBoxNS.FastColoredTextBox box)
                    return box;
                box = FindScriptBox(child);
                if (box != null)
                    return box;
            }
            return null;
        }
    }
}
