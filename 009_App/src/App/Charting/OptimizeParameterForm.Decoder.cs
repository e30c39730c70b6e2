using System;

namespace App.Charting
{
    /// <summary>
    /// The string decoder callers name in App.Charting.OptimizeParameterForm (no file held the
    /// class); its table is not in the source, so it returns no text.
    /// </summary>
    internal static partial class OptimizeParameterForm
    {
        internal static string DecodeText(int offset, int seed, Type owner)
        {
            return string.Empty;
        }
    }
}
