// Proxy wrappers the obfuscated files call on frmScriptPassword: not in the source, written from their
// calls (the trailing char/int arguments are obfuscation and are ignored).
using System;
using beeScripts;

namespace jallaLix
{
    public partial class frmScriptPassword
    {
        internal static string ToTrimmedString<T0>(T0 text, int key1, int key2) where T0 : class => (text as string).Trim();

        internal static void SetScriptText(IndicatorScript script, string text, int key1, int key2) => script.Script = text;

        internal static bool GetOverlay(IndicatorScript script, int key1, char key2) => script.Overlay;

        private static string GetDomainDirectory(AppDomain domain) => domain.BaseDirectory;
    }
}
