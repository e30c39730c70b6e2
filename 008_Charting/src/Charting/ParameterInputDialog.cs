using System;

namespace Charting
{
    /// <summary>
    /// String decoder callers name in this class (the class was not in the source); its table is
    /// not in the source, so it returns no text.
    /// </summary>
    internal static partial class ParameterInputDialog
    {
        internal static string ResolveText(int id, Type keyType, int salt)
        {
            return string.Empty;
        }
    }
}
