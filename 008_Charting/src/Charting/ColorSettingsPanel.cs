using System;

namespace Charting
{
    /// <summary>
    /// String decoder callers name in this class (the class was not in the source); its table is
    /// not in the source, so it returns no text.
    /// </summary>
    internal sealed partial class ColorSettingsPanel
    {
        internal static string ResolveString(object key, Type keyType, int id, int salt)
        {
            return string.Empty;
        }
    }
}
