// The ctlEditorFunction resource class and the proxy wrappers the obfuscated files call on it: not in
// the source, written from their calls (trailing char/int arguments are obfuscation and are ignored).
// The string table of the text getters is not in the source: they return no text.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using beeScriptEditor;
using beeScripts;
using DevComponents.DotNetBar;

namespace jallaLix.Resources.Editors
{
    internal sealed class ctlEditorFunction
    {
        internal static string GetTooltipText() => "";
        internal static string GetMessageText() => "";
        internal static string GetLabelText() => "";
        internal static string GetFooterText() => "";
        internal static string GetErrorText() => "";
        internal static string GetPromptText() => "";
        internal static string GetNameText() => "";
        internal static string GetDescriptionText() => "";
        internal static string GetWarningText() => "";
        internal static string GetSummaryText() => "";
        internal static string GetHintText() => "";
        internal static string GetOutputLabel() => "";

        internal static Control.ControlCollection GetControlCollection<T0>(T0 control, int key1, int key2) where T0 : Control => control.Controls;

        internal static void SetToolTipInterval<T0>(T0 editor, int interval, char key1, char key2) where T0 : torleDexScriptEditor => editor.ToolTipInterval = interval;

        internal static string ConcatReplaceText<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
            => string.Concat(first as string, second as string, third as string);

        internal static bool IsLetterOrDigit(char c, char key1, int key2) => char.IsLetterOrDigit(c);

        internal static bool TryParseNumber<T0, T1>(T1 text, NumberStyles styles, T0 provider, ref double result, int key1, int key2) where T0 : IFormatProvider where T1 : class
            => double.TryParse(text as string, styles, provider, out result);

        /// <summary>The selected item's background (first key pair) or a normal item's.</summary>
        internal static Brush GetBackgroundBrush(int key1, char key2) => ((key1 ^ key2) - 61 == 0) ? SystemBrushes.Highlight : SystemBrushes.Window;

        internal static ColorEx GetBackColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => style.BackColor;

        internal static string GetScriptText<T0>(T0 script, int key1, char key2) where T0 : UfnScript => script.O_LoadFrom;
    }
}
