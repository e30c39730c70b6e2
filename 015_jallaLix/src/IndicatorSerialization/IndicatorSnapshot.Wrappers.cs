// Proxy wrappers the obfuscated files call on IndicatorSnapshot: not in the source, written from their
// calls (the trailing char/int arguments are obfuscation and are ignored).
using beeDictionary;
using beeScripts;
using DevComponents.DotNetBar;

namespace IndicatorSerialization
{
    internal sealed partial class IndicatorSnapshot
    {
        internal static string GetScript(IndicatorScript script, int key1, int key2) => script.Script;

        internal static void SetIndicatorType(IndicatorScript script, IndicatorScript.TIndicatorType type, char key1, int key2) => script.IndicatorType = type;

        internal static void SetBorderBottomWidth<T0>(T0 style, int width, int key1, char key2) where T0 : ElementStyle => style.BorderBottomWidth = width;

        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, int key2) where T0 : ItemStyle => style.GradientAngle = angle;

        internal static void SetDoubleClickMode<T0>(T0 ui, ObjDoubleClickMODE mode, int key1, char key2) where T0 : beeDictionaryUI => ui.DoubleClickMode = mode;
    }
}
