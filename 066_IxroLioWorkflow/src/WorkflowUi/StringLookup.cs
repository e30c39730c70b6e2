using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace WorkflowUi
{
    /// <summary>
    /// String decoder and resource proxies the resource classes of this part call: not in the source. Its string table
    /// is not in the source, so DecodeString returns no text. The trailing char/int arguments are obfuscation.
    /// </summary>
    internal static class StringLookup
    {
        internal static string DecodeString(long index, int key, int length) => string.Empty;

        internal static string GetResourceString<T0, T1, T2>(T0 manager, T1 name, T2 culture, char key, int salt) where T0 : ResourceManager where T2 : CultureInfo
            => manager.GetString((string)(object)name, culture);
    }

    internal static class AssemblyLoader
    {
        internal static Assembly GetTypeAssembly<T0>(T0 type, int key, int salt) where T0 : Type => type.Assembly;
    }
}
