// Proxy wrappers the obfuscated files call on frmSignalNotification: not in the source, written from their
// calls (trailing char/int arguments are obfuscation and are ignored, except where a key pair selects
// between two colours, as the other wrappers of these files do).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeScriptEditor;
using beeUI;
using DataFeed;

namespace jallaLix
{
    public partial class frmSignalNotification
    {
        /// <summary>The editors' text colour (key pair 98), else the inherited colour.</summary>
        internal static Color GetForeColor(int key1, int key2) => ((key1 ^ key2) - 98 == 0) ? Color.Black : Color.Empty;

        /// <summary>The brush the line style samples are drawn with.</summary>
        internal static Brush GetBrush(int key1, int key2) => Brushes.Black;

        internal static void ClearSeries(BarSerieInterface bars, int key1, int key2) => bars.Clear();

        internal static void AppendBar(BarSerieInterface bars, DateTime date, double open, double high, double low, double close, long volume, char key1, char key2)
            => bars.Append(date, open, high, low, close, volume);

        internal static void SetDialogResult<T0>(T0 form, DialogResult result, int key1, int key2) where T0 : Form => form.DialogResult = result;

        internal static void SetVisible<T0>(T0 control, bool visible, int key1, char key2) where T0 : Control => control.Visible = visible;

        /// <summary>The name a script file is saved under: its file name without folder and extension.</summary>
        internal static string FormatText<T0>(T0 fileName, int key1, int key2) where T0 : class => Path.GetFileNameWithoutExtension(fileName as string);

        internal static char GetCharAt<T0>(T0 text, int index, int key1, int key2) where T0 : class => (text as string)[index];

        internal static void AddOpenUfnHandler<T0, T1>(T1 editor, torleDexScriptEditor.OpenUfnRequestedEventHandler handler, int key1, char key2) where T1 : torleDexScriptEditor
            => editor.OpenUfnRequested += handler;

        /// <summary>Asks the question with the given buttons; returns the index of the one pressed.</summary>
        internal static int Show(string title, string message, string[] buttons, IWin32Window owner, string footer, string icon, bool dontShowAgain, string footerSymbol)
            => beeDialogs.ShowTaskDialog(title, message, buttons, owner, footer, icon, dontShowAgain, footerSymbol);

        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, string[] buttons, T5 owner, T2 footer, T3 icon, bool dontShowAgain, T4 footerSymbol, char key1, int key2)
            where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class where T5 : IWin32Window
            => beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footer as string, icon as string, dontShowAgain, footerSymbol as string);
    }
}
