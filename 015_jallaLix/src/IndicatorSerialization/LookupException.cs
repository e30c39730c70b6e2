// Proxy wrappers and the string decoder that the obfuscated files call on LookupException: not in the
// source, written from their calls (the trailing char/int arguments are obfuscation and are ignored).
// The decoder's table is not in the source: LookupString returns no text.
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using beeDictionary;
using beeScriptEditor;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IndicatorSerialization
{
    internal static class LookupException
    {
        internal static string LookupString(int id, int key, object unused) => "";

        internal static void WriteBoolean<T0>(T0 writer, bool value, char key1, char key2) where T0 : BinaryWriter => writer.Write(value);

        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int key1, int key2) where T0 : Stream => stream.Seek(offset, origin);

        internal static GridItemsCollection GetGridRows<T0>(T0 container, int key1, char key2) where T0 : GridContainer => container.Rows;

        internal static void CloseForm<T0>(T0 form, char key1, char key2) where T0 : Form => form.Close();

        internal static SettingsBase SynchronizeSettings<T0>(T0 settings, int key1, int key2) where T0 : SettingsBase => SettingsBase.Synchronized(settings);

        internal static void ApplyPanelControlColorScheme<T0>(T0 panel, eDotNetBarStyle style, char key1, char key2) where T0 : PanelControl => panel.ColorSchemeStyle = style;

        internal static void ApplyPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, int key1, char key2) where T0 : PanelEx => panel.ColorSchemeStyle = style;

        internal static void ApplyGradientAndBorder<T0>(T0 style, int angle, int key1, int key2) where T0 : ElementStyle => style.BackColorGradientAngle = angle;

        internal static void SetHorizontalBorders<T0>(T0 style, eStyleBorderType border, int key1, int key2) where T0 : ElementStyle
        {
            style.BorderTop = border;
            style.BorderBottom = border;
        }

        internal static void SetTextColorSchemePart<T0>(T0 style, eColorSchemePart part, char key1, int key2) where T0 : ElementStyle => style.TextColorSchemePart = part;

        internal static void SetColumnName<T0, T1>(T0 column, T1 name, int key1, int key2) where T0 : DataGridViewColumn where T1 : class => column.Name = name as string;

        internal static string GetEditorTitle<T0>(T0 editor, int key1, int key2) where T0 : torleDexScriptEditor => editor.Titolo;

        internal static void InitializeControl(Control control, int key1, int key2) => control.PerformLayout();

        internal static void AddFormClosingHandler(Form form, FormClosingEventHandler handler, int key1, int key2) => form.FormClosing += handler;

        internal static void AddTextInsertionHandler<T0, T1>(T1 ui, beeDictionaryUI.TextInsertionRequestedEventHandler handler, char key1, char key2) where T1 : beeDictionaryUI
            => ui.TextInsertionRequested += handler;
    }
}
