// Proxy wrappers and the string decoder the obfuscated files call on the ctlEditorIndicator resource
// class: not in the source, written from their calls (trailing char/int arguments are obfuscation and
// are ignored, except where a key pair selects between two members, as the other wrappers here do).
// The decoder's table is not in the source: ResolveCachedString returns no text.
using System.Drawing;
using System.IO;
using beeScripts;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace jallaLix.Resources.Editors
{
    internal sealed partial class ctlEditorIndicator
    {
        internal static string ResolveCachedString(int length, int key1, int key2) => "";

        /// <summary>The transparent background the panels take (key pair 75), else no colour.</summary>
        internal static Color ResolveColor(char key1, int key2) => ((key1 ^ key2) - 75 == 0) ? Color.Transparent : Color.Empty;

        /// <summary>Stores the sell script (key pair 99) or the exit-short script of a strategy.</summary>
        internal static void ApplyScriptExitSettings<T0, T1>(T1 script, T0 text, int key1, char key2) where T0 : class where T1 : StrategyScript
        {
            if ((key1 ^ key2) - 99 == 0)
                script.Script1_Sell = text as string;
            else
                script.Script3_ExitShort = text as string;
        }

        internal static void ApplyScript2ExitLong<T0, T1>(T1 script, T0 text, int key1, int key2) where T0 : class where T1 : StrategyScript => script.Script2_ExitLong = text as string;

        internal static string GetDeclarationName<T0>(T0 param, char key1, char key2) where T0 : Param => param.Name;

        internal static void ApplyColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx => color.ColorSchemePart = part;

        internal static void AddActiveDockContainerChangedHandler(DotNetBarManager manager, ActiveDockContainerChangedEventHandler handler, int key1, int key2) => manager.ActiveDockContainerChanged += handler;

        internal static void ApplyDisabledBackColor<T0>(T0 panel, Color color, int key1, char key2) where T0 : GroupPanel => panel.DisabledBackColor = color;

        internal static string GetScriptSell(ExpertScript script, int key1, int key2) => script.Script_Sell;

        internal static void ReadLoadSaveData<T0, T1>(T1 reader, T0 stream, int key1, char key2) where T0 : MemoryStream where T1 : BinaryReader => LoadSave.Read(reader, stream);
    }
}
