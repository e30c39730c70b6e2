using System;
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// String decoder and call wrappers; the decoder's string table is not in the source, so it
    /// returns no text.
    /// </summary>
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        internal static string DecodeString(int id, char key, Type owner, int salt)
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static string FormatText<T0, T1>(T1 format, T0 arg, int key, char salt) where T1 : class
        {
            return string.Format(format as string, arg);
        }
    }
}
