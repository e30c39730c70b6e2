// Missing classes of this part, written from their callers: the rename dialog, string decoders (their tables are not in the source) and proxy wrappers.
using System;

namespace RichTextEditing
{
    // the dialog that renames a condition (InputText), and the string decoder and proxy wrappers
    internal sealed class ExpertDialog : System.Windows.Forms.Form
    {
        private readonly System.Windows.Forms.TextBox inputBox = new System.Windows.Forms.TextBox();

        public string InputText => inputBox.Text;

        public ExpertDialog(string text)
        {
            var okButton = new System.Windows.Forms.Button { DialogResult = System.Windows.Forms.DialogResult.OK, Location = new System.Drawing.Point(128, 40), Text = "OK" };
            var cancelButton = new System.Windows.Forms.Button { DialogResult = System.Windows.Forms.DialogResult.Cancel, Location = new System.Drawing.Point(208, 40), Text = "Cancel" };
            inputBox.Text = text;
            inputBox.SetBounds(8, 8, 276, 22);
            Controls.AddRange(new System.Windows.Forms.Control[] { inputBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(292, 72);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }

        internal static string ResolveString(int id, int a, int b) => "";

        internal static string ResolveDataSource(int key, int check) => calneVo.UserFolders.AppData;

        internal static void SetAlertScript<T0, T1>(T1 editor, T0 script, int key, int check) where T0 : beeScripts.ScriptBase where T1 : jallaLix.ctlEditorAlert => editor.SetScript(script);

        internal static double PowerOf(double x, double y, int key, char check) => Math.Pow(x, y);

        internal static string SubstringOf<T>(T text, int start, int length, char key, int check) where T : class => ((string)(object)text).Substring(start, length);
    }

    // the grid of underlyings that GeneratorPanel shows (its list: ChartSelectionGridControl.cs), with proxy wrappers
    internal partial class ChartSelectionGridControl : System.Windows.Forms.UserControl
    {
        internal enum ColumnId { }

        internal static void WriteBool<T>(T writer, bool value, char key, char check) where T : class => ((System.IO.BinaryWriter)(object)writer).Write(value);

        internal static bool AreStringsEqual<T0, T1>(T0 left, T1 right, int key, char check) where T0 : class where T1 : class => (string)(object)left == (string)(object)right;
    }

    internal sealed class NameTable { }

    internal sealed class RichTextEditor
    {
        internal sealed class ClipboardSnapshot { }

        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T0 title, T1 text, string[] buttons, T3 owner, T4 footer, T5 icon, bool dontShowAgain, string footerSymbol, char key, char check)
            => beeUI.beeDialogs.ShowTaskDialog((string)(object)title, (string)(object)text, buttons, (System.Windows.Forms.IWin32Window)owner, (string)(object)footer, (string)(object)icon, dontShowAgain, footerSymbol);

        internal static string GetAlertText<T>(T editor, int key, char check) where T : jallaLix.ctlEditorAlert => CountInputForm.FindScriptBox(editor)?.Text;

        internal static void SetTabAlignment<T>(T tabControl, DevComponents.DotNetBar.eTabStripAlignment alignment, int key, int check) where T : class
            => ((DevComponents.DotNetBar.SuperTabControl)(object)tabControl).TabAlignment = alignment;

        internal static void SetControlCursor<T0, T1>(T0 control, T1 cursor, int key, int check) where T0 : class where T1 : class
            => ((System.Windows.Forms.Control)(object)control).Cursor = (System.Windows.Forms.Cursor)(object)cursor;

        internal static object GetTabFromPoint2<T>(T tabControl, System.Drawing.Point point, int key, int check) where T : class
            => ((DevComponents.DotNetBar.SuperTabControl)(object)tabControl).GetTabFromPoint(point);

        internal static string GetResourceString<T0, T1, T2>(T2 manager, T0 name, T1 culture, int key, char check) where T0 : class where T1 : class where T2 : class
            => ((System.Resources.ResourceManager)(object)manager).GetString((string)(object)name, (System.Globalization.CultureInfo)(object)culture);
    }
}

namespace AlertEditor
{
    internal static class ChartSelectionGrid
    {
        // the decoder's table is not in the source
        internal static string DecodeString(int id, object owner, int a, int b) => "";

        internal static object LoadImage<T>(T path, char key, int check) where T : class => System.Drawing.Image.FromFile((string)(object)path);
    }

    internal static class ConditionTabsControl
    {
        // the decoder's table is not in the source
        internal static string DecodeString(int a, int id, long b) => "";
    }
}

namespace RichTextEditing
{
    internal static class EmbeddedAssemblyLoader
    {
        internal sealed class ExplicitSizeMarker { }

        internal sealed class GridResourceOwner { }

        internal static bool IsNullOrEmptyString<T>(T text, char key, int check) where T : class => string.IsNullOrEmpty((string)(object)text);

        internal static void ClearTextStyle<T>(T textBox, FastColoredTextBoxNS.StyleIndex styles, char key, int check) where T : FastColoredTextBoxNS.FastColoredTextBox => textBox.ClearStyle(styles);

        internal static System.Drawing.Color CreateColor(int red, int green, int blue, int key, char check) => System.Drawing.Color.FromArgb(red, green, blue);
    }
}
