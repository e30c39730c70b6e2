using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class PortfolioViewHistoryDataSettings
    {
        internal static string DecodeString(int a0, int a1, int a2, string a3) => "";
        internal static string GetString(int a0, int a1, int a2, string a3) => "";
        internal static string ResolveFormat(int a0, int a1, int a2, string a3) => "";
        internal static string ResolveText(int a0, int a1, int a2, string a3) => "";
        internal static string ႨႰ(int a0, int a1, int a2, string a3) => "";
    }
}
