// The proxies its constructor and layout call and no file holds,
// in the classes the calls name (ControlHelpers and LegEditorForm no file holds), each the plain step its twin line
// gives in SecuritySelectionForm, the other warning dialog of this part: the icon file's existence (File.Exists), the
// layout and panel suspended (their ResumeLayout stands at the end of the layout), the table's Controls and a
// control's column span. ApplyBackColor sets the BackColor its name gives. LegEditorForm's string decoders read a
// table that is not in the source, so they return no text. The trailing keys are obfuscation and are ignored.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal static partial class ControlHelpers
    {
        internal static bool ႤႰ<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return File.Exists(path as string);
        }

        internal static void Ⴐ<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }

    // The string table of this holder's decoders is not in the source: they give no text.
    internal static partial class LegEditorForm
    {
        internal static void ApplyBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static string DecodeTableString(int id, object unused, int length, int key)
        {
            return string.Empty;
        }

        internal static string DecodeResourceString(object unused, int length, int id, object unused2)
        {
            return string.Empty;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades
    {
        internal static TableLayoutControlCollection ႭႤ<T0>(T0 layout, int key1, int key2) where T0 : TableLayoutPanel
        {
            return layout.Controls as TableLayoutControlCollection;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class FrmFutureOptionWarning_it
    {
        internal static void ႠႰ<T0, T1>(T0 layout, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control
        {
            layout.SetColumnSpan(control, span);
        }
    }
}
