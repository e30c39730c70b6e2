// Proxy wrappers that the obfuscated files call on ScriptArgumentParser: not in the source, written from
// their calls (the trailing char/int arguments are obfuscation and are ignored).
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using beeScripts;
using DevComponents.DotNetBar;

namespace IndicatorSerialization
{
    internal static class ScriptArgumentParser
    {
        internal static string LoadResourceString(ResourceManager manager, string name, CultureInfo culture, char key1, int key2) => manager.GetString(name, culture);

        internal static string LoadResourceString<T0, T1, T2>(T2 manager, T1 name, T0 culture, char key1, int key2) where T0 : CultureInfo where T1 : class where T2 : ResourceManager
            => manager.GetString(name as string, culture);

        internal static TableLayoutControlCollection GetTableControls<T0>(T0 panel, int key1, char key2) where T0 : TableLayoutPanel => panel.Controls;

        internal static void SetCornerType<T0>(T0 style, eCornerType corner, char key1, char key2) where T0 : ElementStyle => style.CornerType = corner;

        internal static ItemStyle GetPanelStyle<T0>(T0 panel, char key1, char key2) where T0 : PanelEx => panel.Style;

        internal static Thread GetCurrentThread(int key1, char key2) => Thread.CurrentThread;

        internal static void SetItemState<T0>(T0 item, bool enabled, int key1, int key2) where T0 : BaseItem => item.Enabled = enabled;

        internal static string GetShortName(IndicatorScript script, int key1, char key2) => script.ShortName;
    }
}
