// Proxy wrappers the obfuscated files call on brameDor.SerializationSupport: not in the source, written
// from their calls (the trailing char/int arguments are obfuscation and are ignored).
using System.IO;
using beeDictionary;
using beeScriptEditor;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;

namespace brameDor
{
    public static partial class SerializationSupport
    {
        internal static FastColoredTextBox GetEditorTextBox<T0>(T0 editor, int key1, int key2) where T0 : torleDexScriptEditor => editor.fct;

        internal static string GetSubstring<T0>(T0 text, int start, int key1, char key2) where T0 : class => (text as string).Substring(start);

        internal static bool IsNullOrEmptyString<T0>(T0 text, char key1, int key2) where T0 : class => string.IsNullOrEmpty(text as string);

        internal static bool ReadBooleanValue<T0>(T0 reader, char key1, char key2) where T0 : BinaryReader => reader.ReadBoolean();

        internal static void SetTextLineAlignment<T0>(T0 style, eStyleTextAlignment alignment, int key1, int key2) where T0 : ElementStyle => style.TextLineAlignment = alignment;

        internal static void SubscribeSnippetRequested<T0, T1>(T1 ui, beeDictionaryUI.beeSnippetRequestedEventHandler handler, char key1, char key2) where T1 : beeDictionaryUI
            => ui.beeSnippetRequested += handler;

        internal static string GetUserFunctionDescription(beeOptimizerUserFunction function, int key1, char key2) => function.Description;
    }
}
