using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class AssemblyResolver
    {
        internal static double RoundToBlockSize(double value, double size) => size > 0 ? Math.Round(value / size) * size : value;
        internal static double RoundToStep(double value, double step) => step > 0 ? Math.Round(value / step) * step : value;
        internal static string DecodeString(int a0, int a1, int a2, string a3) => "";
        internal static string GetString(int a0, int a1, int a2, string a3) => "";
        internal static string ResolveFormat(int a0, int a1, int a2, string a3) => "";
        internal static string ResolveText(int a0, int a1, int a2, string a3) => "";
        internal static string Ⴈ(int a0, int a1, int a2, string a3) => "";
    }
}
