using System;
using System.Globalization;
using System.IO;

namespace AssemblyLoading
{
    /// <summary>
    /// Proxy wrappers that Program calls; the trailing char/int arguments are obfuscation and are ignored.
    /// The string table DecodeString read is not in the source, so it returns no text.
    /// </summary>
    internal static class ResourceDecoder
    {
        internal static string DecodeString(char key, int id, int salt, int seed)
        {
            return string.Empty;
        }

        internal static int GetStringLength<T>(T text, char a, int b) where T : class
        {
            return ((string)(object)text).Length;
        }

        internal static bool ValidatePath<T>(T path, char a, int b) where T : class
        {
            return string.IsNullOrEmpty((string)(object)path);
        }

        internal static bool AreStringsEqual<T0, T1>(T0 left, T1 right, int a, int b) where T0 : class where T1 : class
        {
            return (string)(object)left == (string)(object)right;
        }

        internal static class AssemblyResolver
        {
            internal static char GetCharAt<T>(T text, int index, char a, int b) where T : class
            {
                return ((string)(object)text)[index];
            }

            internal static object ReadFileLines<T>(T path, int a, char b) where T : class
            {
                return File.ReadAllLines((string)(object)path);
            }

            internal static int GetMinimum(int first, int second, char a, char b)
            {
                return Math.Min(first, second);
            }

            internal static IFormatProvider GetInvariantCulture(int a, char b)
            {
                return CultureInfo.InvariantCulture;
            }

            internal static bool AreDatesDifferent(DateTime first, DateTime second, int a, int b)
            {
                return first != second;
            }

            internal static bool TryParseDouble<T0, T1>(T0 text, NumberStyles styles, T1 provider, ref double result, char a, char b) where T0 : class where T1 : IFormatProvider
            {
                return double.TryParse((string)(object)text, styles, provider, out result);
            }
        }

        internal static class ReflectionHelpers
        {
            /// <summary>
            /// The embedded assemblies this resolver served are not in the source; NPOI loads from beside the exe.
            /// </summary>
            internal static void InitializeResolver()
            {
            }

            internal static bool TryParseDate<T0, T1, T2>(T0 text, T2 format, T1 provider, DateTimeStyles styles, ref DateTime result, int a, char b) where T0 : class where T1 : IFormatProvider where T2 : class
            {
                return DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
            }
        }
    }

    /// <summary>
    /// Proxy wrappers that Program calls; the trailing int arguments are obfuscation and are ignored.
    /// </summary>
    internal static class AssemblyResolveHelper
    {
        internal static object SplitText<T>(T text, char[] separators, StringSplitOptions options, int a, int b) where T : class
        {
            return ((string)(object)text).Split(separators, options);
        }

        internal static class TypeAssemblyHelper
        {
            internal static string NormalizeFileName<T>(T text, int a, int b) where T : class
            {
                return ((string)(object)text).Trim();
            }
        }
    }
}
