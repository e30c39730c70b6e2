using System;
using System.Linq;
using System.Reflection;
using System.Security;

namespace Startup
{
    internal static class ControlSettingsHelper
    {
        internal static class StyleHelpers
        {
            static bool registered;

            /// <summary>Lets resources be found in whichever loaded assembly embeds them (once per run).</summary>
            [SecuritySafeCritical]
            internal static void RegisterResourceResolver()
            {
                if (registered)
                    return;
                registered = true;
                AppDomain.CurrentDomain.ResourceResolve += (sender, args) =>
                    AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(args.Name));
            }
        }

        internal static class StyleApplier
        {
            /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
            internal static class ResourceStrings
            {
                internal static string GetString(int key, object reserved, int length) => "";
            }
        }
    }
}
