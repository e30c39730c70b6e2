// ScriptArgumentParser splits one parameter declaration of a script into its arguments; it and the proxy
// wrappers the obfuscated files call on it are not in the source, written from their calls (the trailing
// char/int arguments of the wrappers are obfuscation and are ignored).
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using beeScripts;
using DevComponents.DotNetBar;

namespace IndicatorSerialization
{
    internal class ScriptArgumentParser
    {
        /// <summary>The declaration's arguments in order (name, value, then the optional ones), trimmed.</summary>
        internal readonly List<string> Arguments = new List<string>();

        /// <summary>Empty when the declaration parsed; else what is wrong with it.</summary>
        internal readonly string ErrorMessage = string.Empty;

        /// <summary>Splits at commas outside double quotes; quotes are removed.</summary>
        internal ScriptArgumentParser(string definition)
        {
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in definition ?? string.Empty)
            {
                if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { Arguments.Add(current.ToString().Trim()); current.Clear(); }
                else current.Append(c);
            }
            Arguments.Add(current.ToString().Trim());
            if (quoted) ErrorMessage = "Unclosed quote in: " + definition;
        }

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
